/*
 * Toggles a panel between a collapsed height and its earlier height, using the button's Text ("0"
 * or "1") as the state flag and the panel's Tag to store the height to restore.
 */
using System.Windows.Forms;


namespace ObdeVik
{
    /// <summary>
    /// Static class to provide extensions of funtionality for all WinForms panel controls 
    /// </summary>
    public static class ExtPanel
    {
        public static void ResizeClapPanel(this System.Windows.Forms.Panel p, System.Windows.Forms.Button b, bool changeDock = false, int customSize=20)
        {
            if (b == null || p == null) return; // <---
            // Text "1" marks the collapsed state; the height is read back from Tag, which must
            // hold an int stored by an earlier collapse, otherwise the cast throws.
            if (b.Text == "1") {
                System.Diagnostics.Debug.Print("Minimize...");
                p.Size = new System.Drawing.Size(p.Size.Width, (int)p.Tag);
                p.Dock = changeDock ? System.Windows.Forms.DockStyle.Fill : p.Dock;
                b.Text = "0";
            } else {
                System.Diagnostics.Debug.Print("Maximize...");
                // The current height is saved in Tag before the panel shrinks to customSize (20 by
                // default), so the next toggle can restore it.
                p.Tag = p.Size.Height;
                p.Size = new System.Drawing.Size(p.Size.Width, customSize);
                p.Dock = changeDock ?  System.Windows.Forms.DockStyle.Top : p.Dock;
                b.Text = "1";
            }
        }
    }
}
