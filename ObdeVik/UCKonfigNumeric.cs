/*
 * Settings row with a right-docked NumericUpDown bounded by the constructor's min and max;
 * SettingValue exchanges the number as a string.
 */
namespace ObdeVik {
	using System.Drawing;
	using System.Windows.Forms;

	public class UCKonfigNumeric : UserControl {
		private System.ComponentModel.IContainer components;
		private Label L;
		private Panel panel1;
		public NumericUpDown NUD;

		public string SettingName { get; private set; }

		public string SettingValue {
			get { return NUD.Value.ToString(); }
			set { NUD.Value = ExtString.AsLong(value); }
		}

		public UCKonfigNumeric(string settingName, string name, string value, int min, int max) {
			InitializeComponent();

			SettingName = settingName;
			L.Text = name;

			// The limits are set before Value because NumericUpDown throws when Value lies outside
			// them; for example, value 150 with max 200 would fail against the default maximum of
			// 100.
			NUD.Minimum = min;
			NUD.Maximum = max;

			NUD.Value = ExtString.AsInt(value);
		}

		private void L_MouseHover(object sender, System.EventArgs e) { L.Focus(); }

		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			L = new Label();
			NUD = new NumericUpDown();
			panel1 = new Panel();
			NUD.BeginInit();
			panel1.SuspendLayout();
			SuspendLayout();
			// L
			L.Dock = DockStyle.Fill;
			L.Location = new Point(0, 0);
			L.Margin = new Padding(4, 0, 4, 0);
			L.Name = "L";
			L.Size = new Size(500, 40);
			L.TabIndex = 1;
			L.Text = "Bezeichnung Langer Text Text Text Text Text";
			L.TextAlign = ContentAlignment.MiddleLeft;
			L.UseCompatibleTextRendering = true;
			L.MouseHover += new System.EventHandler(L_MouseHover);
			// NUD
			NUD.Dock = DockStyle.Fill;
			NUD.Location = new Point(0, 7);
			NUD.Name = "NUD";
			NUD.Size = new Size(200, 26);
			NUD.TabIndex = 2;
			// panel1
			panel1.Controls.Add(NUD);
			panel1.Dock = DockStyle.Right;
			panel1.Location = new Point(300, 0);
			panel1.Name = "panel1";
			panel1.Padding = new Padding(0, 7, 0, 0);
			panel1.Size = new Size(200, 40);
			panel1.TabIndex = 3;
			// UCKonfigNumeric
			AutoScaleDimensions = new SizeF(9F, 18F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panel1);
			Controls.Add(L);
			Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Margin = new Padding(4);
			Name = "UCKonfigNumeric";
			Size = new Size(500, 40);
			NUD.EndInit();
			panel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
