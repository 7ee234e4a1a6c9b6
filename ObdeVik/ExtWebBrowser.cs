using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeVik
{
    public static class ExtWebBrowser
    {
        public static string ToCSVString(this WebBrowser wb)
        {
            return (wb.Document == null || wb.Document.Body == null) ? "" : wb.Document.Body.InnerText;
        }

        /// <summary>
        /// Shows the file only when its extension is one of the supported ones, else a blank page.
        /// </summary>
        public static void SecureNavigate(WebBrowser wb, string path, List<string> supportedExtensions)
        {
            if (supportedExtensions != null && supportedExtensions.Contains(FileIO.ExtractExtension(path).ToLower()))
                wb.Navigate(path);
            else
                wb.Navigate("about:blank");
        }
    }
}
