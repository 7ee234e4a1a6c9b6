/*
 * Shows one setting as a label beside a button that edits it as either a font or a colour. The
 * constructor applies the starting value. SettingValue converts between the button's font or
 * background and a string through ExtString. A click hands the button to the matching ExtButton
 * dialog.
 */
namespace ObdeVik {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The mode follows the label: text starting with "Schrift" makes this a font picker, anything
    /// else a colour picker. The label is checked on every access, so relabelling switches the
    /// mode.
    /// </summary>
    public class UCKonfigButton : UserControl {
        private System.ComponentModel.IContainer components;
        private Label L;
        public Button B;

        public string SettingName { get; private set; }

        public string SettingValue {
            get {
                if(L.Text.StartsWith("Schrift"))
                    return ExtString.AsString(B.Font);

                return ExtString.AsString(B.BackColor);
            }
            set {
                if(L.Text.StartsWith("Schrift")) {
                    B.Font = ExtString.ToFont(value);
                    // B.Text is taken from the font as parsed, not from the raw input string.
                    B.Text = ExtString.AsString(B.Font);
                } else B.BackColor = ExtString.AsColor(value);
            }
        }

        public UCKonfigButton(string settingName, string name, string value) {
            // This must run first, because L and B are created in InitializeComponent.
            InitializeComponent();
            SettingName = settingName;

            L.Text = name;
            if(name != null && name.StartsWith("Schrift")) {
                B.Font = ExtString.ToFont(value);
                // A font shows as its own text. A colour button stays blank so its background
                // shows the value.
                B.Text = ExtString.AsString(B.Font);
            } else {
                B.Text = "";
                B.BackColor = ExtString.AsColor(value);
            }
        }
        private void B_Click(object sender, System.EventArgs e) {
            if(L.Text.StartsWith("Schrift"))
                ExtButton.ShowFontDialog(B);
            else {
                // Custom colours are kept in FKonfig.customColor so they carry over between
                // buttons.
                FKonfig.customColor = ExtButton.ShowColorDialog(B, FKonfig.customColor);
            }
        }
        private void L_MouseHover(object sender, System.EventArgs e) { L.Focus(); }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The placeholder texts set here are replaced by the constructor: L.Text always, and
        /// B.Text in both branches.
        /// </summary>
        private void InitializeComponent() {
            L = new Label();
            B = new Button();
            SuspendLayout();
            // L
            L.Dock = DockStyle.Fill;
            L.Location = new Point(0, 0);
            L.Margin = new Padding(4, 0, 4, 0);
            L.Name = "L";
            L.Size = new Size(500, 40);
            L.TabIndex = 0;
            L.Text = "Bezeichnung Langer Text Text Text Text Text";
            L.TextAlign = ContentAlignment.MiddleLeft;
            L.UseCompatibleTextRendering = true;
            L.MouseHover += new System.EventHandler(L_MouseHover);
            // B
            B.BackColor = Color.White;
            B.Dock = DockStyle.Right;
            B.FlatStyle = FlatStyle.Popup;
            B.Location = new Point(300, 0);
            B.Margin = new Padding(4);
            B.Name = "B";
            B.Size = new Size(200, 40);
            B.TabIndex = 1;
            B.Text = "Schrift oder Farbe";
            B.UseVisualStyleBackColor = false;
            B.Click += new System.EventHandler(B_Click);
            // UCKonfigButton
            AutoScaleDimensions = new SizeF(9F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(B);
            Controls.Add(L);
            Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(4);
            Name = "UCKonfigButton";
            Size = new Size(500, 40);
            ResumeLayout(false);
        }
    }
}
