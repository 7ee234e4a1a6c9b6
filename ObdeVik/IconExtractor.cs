using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace ObdeVik
{
	/// <summary>
	/// Provides a helper class to extract an icon from a file.
	/// </summary>
	public static class IconExtractor
	{
		/// <summary>
		/// Returns the icon associated with the specified file path. 
		/// If the file does not exist, then a FileNotFoundException is thrown.
		/// If the file does not have an associated icon, then null is returned.
		/// </summary>
		/// <param name="filePath">The file to return the icon for.</param>
		/// <returns>The icon instance associated with the filePath or null of there is non.</returns>
		public static Icon ExtractAssociatedIcon(string filePath)
		{
			int index = 0;
			if (filePath == null)
			{
				throw new ArgumentException(string.Format("'{0}' is not valid for '{1}'",
																									"null", "filePath"),
																			"filePath");
			}
			Uri uri;
			try
			{
				// A relative or plain path is not a valid absolute URI, so it is made absolute
				// first and parsed again; a malformed path then throws from GetFullPath.
				uri = new Uri(filePath);
			}
			catch (UriFormatException)
			{
				filePath = System.IO.Path.GetFullPath(filePath);
				uri = new Uri(filePath);
			}
			// Only local file URIs reach the shell call; an http or other scheme returns null.
			if (uri.IsFile)
			{
				// A file URI is checked and passed on by its local path.
				filePath = uri.LocalPath;
				if (!System.IO.File.Exists(filePath)) throw new System.IO.FileNotFoundException(filePath);
				// 260 is the classic MAX_PATH; the buffer is passed to native code, which may
				// write the icon source path back into it.
				StringBuilder iconPath = new StringBuilder(260);
				iconPath.Append(filePath);
				// The index is passed by reference, so the native call may change it; it always
				// starts at 0.
				IntPtr handle = SafeNativeMethods.ExtractAssociatedIcon(new HandleRef(null, IntPtr.Zero), iconPath, ref index);
				if (handle != IntPtr.Zero)
				{
					// The icon returned owns a copy of the handle, so the native one is destroyed.
					Icon icon = (Icon)Icon.FromHandle(handle).Clone();
					SafeNativeMethods.DestroyIcon(handle);
					return icon;
				}
			}
			return null;
		}

		[SuppressUnmanagedCodeSecurity]
		internal static class SafeNativeMethods
		{
			[DllImport("shell32.dll", EntryPoint = "ExtractAssociatedIcon", CharSet = CharSet.Auto)]
			internal static extern IntPtr ExtractAssociatedIcon(HandleRef hInst, StringBuilder iconPath, ref int index);

			[DllImport("user32.dll")]
			internal static extern bool DestroyIcon(IntPtr hIcon);
		}
	}
}
