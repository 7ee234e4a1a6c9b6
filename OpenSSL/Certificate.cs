using System;
using System.Text;

namespace OpenSSL
{
	public class Certificate
	{
		IntPtr x509;

		internal Certificate(IntPtr x509)
		{
			this.x509 = x509;
		}

		~Certificate()
		{
			if (x509 != IntPtr.Zero)
				Native.X509_free(x509);
		}

		public string GetDN_CommonName()
		{
			return GetDN(13);
		}

		/// <summary>
		/// The subject's serialNumber attribute ("0" on a certificate that is not a work certificate).
		/// </summary>
		public string GetDN_SerialNumber()
		{
			return GetDN(105);
		}

		string GetDN(int nid)
		{
			if (x509 == IntPtr.Zero)
				return "";
			byte[] buf = new byte[1024];
			int n = Native.X509_NAME_get_text_by_NID(Native.X509_get_subject_name(x509), nid, buf, buf.Length);
			return n > 0 ? Encoding.UTF8.GetString(buf, 0, n) : "";
		}

		/// <summary>
		/// Text dump of the certificate; without full, the public key, extensions and signature are left out.
		/// </summary>
		public string ToString(bool full)
		{
			if (x509 == IntPtr.Zero)
				return "";
			IntPtr bio = Native.NewBio(null);
			Native.X509_print_ex(bio, x509, 0, full ? 0UL : 0x780UL);
			string s = Encoding.UTF8.GetString(Native.ReadBio(bio));
			Native.BIO_free(bio);
			return s;
		}
	}
}
