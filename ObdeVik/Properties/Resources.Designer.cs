using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ObdeVik.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ObdeVik.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Changelog { get { return ResourceManager.GetString("Changelog", resourceCulture); } }
        internal static System.Drawing.Bitmap BodyVerlauf { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BodyVerlauf", resourceCulture); } }
        internal static System.Drawing.Bitmap MenuVerlauf { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MenuVerlauf", resourceCulture); } }
        internal static System.Drawing.Bitmap Telvolorlogo { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Telvolorlogo", resourceCulture); } }
        internal static System.Drawing.Bitmap SMGW_NEU { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SMGW_NEU", resourceCulture); } }
        internal static System.Drawing.Bitmap _break { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("break", resourceCulture); } }
        internal static System.Drawing.Bitmap cross { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cross", resourceCulture); } }
        internal static System.Drawing.Bitmap folder { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder", resourceCulture); } }
        internal static System.Drawing.Bitmap folder2 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder2", resourceCulture); } }
        internal static System.Drawing.Bitmap folder_up2 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder_up2", resourceCulture); } }
    }
}
