/*
 * Settings row with a label filling the left side and a checkbox in a right-docked panel.
 * SettingValue turns the checked state into "True" or "False" and reads strings back through
 * ExtString.AsBool.
 */
namespace ObdeVik {
	using System.Drawing;
	using System.Windows.Forms;

	public class UCKonfigCheckbox : UserControl {
		private System.ComponentModel.IContainer components;
		private Label L;
		private Panel panel1;
		public CheckBox CHB;

		public string SettingName { get; private set; }
		public string SettingValue {
			get { return CHB.Checked.ToString(); }
			set { CHB.Checked = ExtString.AsBool(value); }
		}

		public UCKonfigCheckbox(string settingName, string name, string value) {
			InitializeComponent();

			SettingName = settingName;
			L.Text = name;
			CHB.Checked = ExtString.AsBool(value);
		}
		/// <summary>
		/// Hovering over the label moves the focus to it.
		/// </summary>
		private void L_MouseHover(object sender, System.EventArgs e) { L.Focus(); }

		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			L = new Label();
			CHB = new CheckBox();
			panel1 = new Panel();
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
			// CHB
			CHB.AutoSize = true;
			CHB.Dock = DockStyle.Fill;
			CHB.Location = new Point(0, 0);
			CHB.Name = "CHB";
			CHB.Size = new Size(200, 40);
			CHB.TabIndex = 2;
			CHB.UseVisualStyleBackColor = true;
			// panel1
			panel1.Controls.Add(CHB);
			panel1.Dock = DockStyle.Right;
			panel1.Location = new Point(300, 0);
			panel1.Name = "panel1";
			panel1.Size = new Size(200, 40);
			panel1.TabIndex = 5;
			// UCKonfigCheckbox
			AutoScaleDimensions = new SizeF(9F, 18F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panel1);
			Controls.Add(L);
			Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Margin = new Padding(4);
			Name = "UCKonfigCheckbox";
			Size = new Size(500, 40);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
