/*
 * Extensions for a WinForms TextBox: reading its text as a double, and filling it from a path
 * dragged onto it.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ObdeVik
{
    public static class ExtTextBox
    {
        public static double ToDouble(this TextBox tb)
        {
            // als double für ergebnis
            double result = 0;

            // A null box or unparsable text gives 0, parsed under the current culture.
            if (tb != null)
            {
                // Konvertierung von Text zu Double
                double.TryParse(tb.Text, out result);
            }

            return result;
        }

        public static bool DragDropFilePath(this TextBox tb, DragEventArgs e, out string filename)
        {
            // Only the first dropped path is used. If its last segment contains a dot, the box
            // gets FileIO.ExtractDirPath of it; otherwise it gets the path itself. filename comes
            // from FileIO.ExtractFileName in both cases.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            filename = "";
            if (files.Length > 0)
            {
                string name = files[0];
                if (name.SubstringBackwardFrom("\\", true).Contains("."))
                {
                    tb.Text = FileIO.ExtractDirPath(name);
                }
                else
                {
                    tb.Text = name;
                }
                filename = FileIO.ExtractFileName(name);
                return true;
            }
            return false;
        }
    }
}
