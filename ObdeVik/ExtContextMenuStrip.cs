/*
 * Replaces a ContextMenuStrip's items with copies made from another collection, keeping their
 * order; disabled menu items are left out.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace ObdeVik
{
    public static class ExtContextMenuStrip
    {
        public static void ImportFrom(this ContextMenuStrip cms, ToolStripItemCollection import)
        {
            if (cms == null || import == null) return;
            cms.Items.Clear();
            int icount = import.Count;

            for (int i = 0; i < icount; i++)
            {
                // Menu items and separators are copied; other items are skipped.
                if (import[i] is ToolStripMenuItem)
                {
                    var impitem = (ToolStripMenuItem)import[i];
                    if (impitem.Enabled)
                    {
                        ToolStripMenuItem tmi = new ToolStripMenuItem();
                        // Adding 1 to a string appends the character, so a source named "mnuOpen"
                        // gives a copy named "mnuOpen1".
                        tmi.Name = impitem.Name + 1;
                        tmi.Size = impitem.Size;
                        tmi.Text = impitem.Text;
                        tmi.Enabled = impitem.Enabled;
                        tmi.ToolTipText = impitem.ToolTipText;

                        // Component keeps its event handlers in the non-public events field.
                        // Assigning the source's list to the copy makes the copy share the
                        // original's handlers, so clicking it runs the same Click handlers without
                        // re-subscribing.
                        var eventsField = typeof(Component).GetField("events", BindingFlags.NonPublic | BindingFlags.Instance);
                        var value = eventsField.GetValue(impitem);
                        eventsField.SetValue(tmi, value);
                        cms.Items.Add(tmi);
                    }
                }
                else if (import[i] is ToolStripSeparator)
                {
                    var impitem = (ToolStripSeparator)import[i];
                    // Separators are copied whatever their Enabled state, keeping their size and
                    // back colour.
                    ToolStripSeparator sep = new ToolStripSeparator();
                    sep.Name = impitem.Name + 1;
                    sep.Size = impitem.Size;
                    sep.BackColor = impitem.BackColor;
                    cms.Items.Add(sep);
                }
            }
        }
    }
}
