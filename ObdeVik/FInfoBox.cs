/*
 * A resizable dialog that fills its client area with a multiline, monospaced text box above an OK
 * button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObdeVik
{
    /// <summary>
    /// Shows a longer text, e.g. the changelog, in a scrollable box with an OK button.
    /// </summary>
    public class FInfoBox : Form
    {
        private TextBox TB;
        private Button B_OK;

        public FInfoBox(string text, bool readOnly)
        {
            TB = new TextBox();
            B_OK = new Button();
            TB.Dock = DockStyle.Fill;
            TB.Multiline = true;
            TB.ScrollBars = ScrollBars.Both;
            TB.ReadOnly = readOnly;
            TB.Font = new Font(FontFamily.GenericMonospace, 9F);
            // Normalises line breaks to "\r\n" so that the multiline TextBox shows them:
            // "a\nb\r\nc" becomes "a\r\nb\r\nc". Null shows as empty.
            TB.Text = (text ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            B_OK.Dock = DockStyle.Bottom;
            B_OK.Text = "OK";
            B_OK.DialogResult = DialogResult.OK;
            // The fill-docked box is added before the bottom-docked button, so the button keeps
            // its strip at the bottom.
            Controls.Add(TB);
            Controls.Add(B_OK);
            AcceptButton = B_OK;
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Info";
        }
    }
}
