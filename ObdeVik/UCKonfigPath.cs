/*
 * Settings row holding a path in a textbox, with a button beside it; SettingValue is the textbox
 * text. The button opens a file chooser filtered by the extension kept in TB.Tag, or a directory
 * chooser when no extension was given, both through FileIO and passing TB.
 */
namespace ObdeVik {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class UCKonfigPath : UserControl {
		private System.ComponentModel.IContainer components;
		private Label L;
		private Panel panel1;
		public TextBox TB;
		private Button B_ChoosePath;
		private Panel panel2;

		public string SettingName { get; private set; }

		public string SettingValue {
			get { return TB.Text; }
			set { TB.Text = value; }
		}

		public UCKonfigPath(string settingName, string name, string value, string extension) {
			InitializeComponent();

			SettingName = settingName;
			L.Text = name;
			TB.Text = value;
			// Tag stores the extension for B_ChoosePath_Click; null or "" selects directory mode.
			TB.Tag = extension;
		}

		private void B_ChoosePath_Click(object sender, EventArgs e) {
			if (TB.Tag != null && TB.Tag.ToString().Length > 0) {
				FileIO.ChooseFile(TB, TB.Tag.ToString());
			} else {
				FileIO.ChooseDirectory(TB.Text, TB);
			}
		}

		private void L_MouseHover(object sender, System.EventArgs e) { L.Focus(); }

		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			L = new Label();
			panel1 = new Panel();
			TB = new TextBox();
			B_ChoosePath = new Button();
			panel2 = new Panel();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			// L
			L.Dock = DockStyle.Fill;
			L.Location = new Point(0, 0);
			L.Margin = new Padding(0);
			L.Name = "L";
			L.Size = new Size(500, 40);
			L.TabIndex = 2;
			L.Text = "Bezeichnung Langer Text Text Text Text Text";
			L.TextAlign = ContentAlignment.MiddleLeft;
			L.UseCompatibleTextRendering = true;
			L.MouseHover += new EventHandler(L_MouseHover);
			// panel1
			panel1.Controls.Add(TB);
			panel1.Dock = DockStyle.Right;
			panel1.Location = new Point(164, 0);
			panel1.Margin = new Padding(0);
			panel1.Name = "panel1";
			panel1.Padding = new Padding(0, 7, 0, 0);
			panel1.Size = new Size(300, 40);
			panel1.TabIndex = 4;
			// TB
			TB.Dock = DockStyle.Fill;
			TB.Location = new Point(0, 7);
			TB.Margin = new Padding(0);
			TB.Name = "TB";
			TB.Size = new Size(300, 26);
			TB.TabIndex = 2;
			TB.Text = "Textbeispiel";
			// B_ChoosePath
			B_ChoosePath.BackColor = SystemColors.Control;
			B_ChoosePath.BackgroundImageLayout = ImageLayout.Zoom;
			B_ChoosePath.Dock = DockStyle.Fill;
			B_ChoosePath.FlatStyle = FlatStyle.Popup;
			B_ChoosePath.Font = new Font("Wingdings", 12F, FontStyle.Regular, GraphicsUnit.Point, 2);
			B_ChoosePath.Location = new Point(4, 4);
			B_ChoosePath.Name = "B_ChoosePath";
			B_ChoosePath.Size = new Size(32, 32);
			B_ChoosePath.TabIndex = 3;
			B_ChoosePath.Text = "0";
			B_ChoosePath.TextAlign = ContentAlignment.MiddleLeft;
			B_ChoosePath.UseVisualStyleBackColor = false;
			B_ChoosePath.Click += new EventHandler(B_ChoosePath_Click);
			// panel2
			panel2.Controls.Add(B_ChoosePath);
			panel2.Dock = DockStyle.Right;
			panel2.Location = new Point(464, 0);
			panel2.Name = "panel2";
			panel2.Padding = new Padding(4, 4, 0, 4);
			panel2.Size = new Size(36, 40);
			panel2.TabIndex = 3;
			// UCKonfigPath
			AutoScaleDimensions = new SizeF(9F, 18F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panel1);
			Controls.Add(panel2);
			Controls.Add(L);
			Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Margin = new Padding(4);
			Name = "UCKonfigPath";
			Size = new Size(500, 40);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			panel2.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
