/*
 * A small modal dialog that asks for a number of lines between 1 and 10000. The number is
 * published through numLines only when OK is pressed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObdeVik
{
    /// <summary>
    /// Asks for a number of lines; numLines stays 0 when the dialog is cancelled.
    /// </summary>
    public class FAddLines : Form
    {
        private NumericUpDown NUD;
        private Button B_OK;
        private Button B_Cancel;

        public int numLines { get; private set; }

        public FAddLines(bool topMost)
        {
            NUD = new NumericUpDown();
            B_OK = new Button();
            B_Cancel = new Button();
            NUD.Location = new Point(12, 12);
            // With these bounds, the value read on OK always lies between 1 and 10000.
            NUD.Minimum = 1;
            NUD.Maximum = 10000;
            B_OK.Location = new Point(12, 44);
            B_OK.Text = "OK";
            // Setting a DialogResult on the button closes the dialog when it is shown modally.
            B_OK.DialogResult = DialogResult.OK;
            // Enter also reaches this handler, because AcceptButton clicks B_OK. Cancel and
            // closing the window skip it.
            B_OK.Click += (s, e) => numLines = (int)NUD.Value;
            B_Cancel.Location = new Point(96, 44);
            B_Cancel.Text = "Cancel";
            B_Cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { NUD, B_OK, B_Cancel });
            AcceptButton = B_OK;
            CancelButton = B_Cancel;
            ClientSize = new Size(184, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            TopMost = topMost;
            Text = "Add lines";
        }
    }
}
