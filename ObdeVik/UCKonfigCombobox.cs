/*
 * Settings row whose right-docked combobox lets the user pick only from the list passed to the
 * constructor, because the DropDownList style allows no free text. SettingName identifies the
 * setting, and SettingValue is the combobox text.
 */
namespace ObdeVik {
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections.Generic;

	public class UCKonfigCombobox : UserControl {
		private System.ComponentModel.IContainer components;
		private Label L;
		private Panel panel1;
		public ComboBox CB;

		public string SettingName { get; private set; }

		public string SettingValue {
			get { return CB.Text; }
			set { CB.Text = value; }
		}

		public UCKonfigCombobox(string settingName, string name, string value, List<string> lselect) {
			InitializeComponent();

			SettingName = settingName;
			L.Text = name;

			ExtComboBox.AddItemsFromList(CB, lselect);
			// Set after the items are added, because in DropDownList style the text has to match
			// one of the list entries.
			CB.Text = value;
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
			CB = new ComboBox();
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
			// panel1
			panel1.Controls.Add(CB);
			panel1.Dock = DockStyle.Right;
			panel1.Location = new Point(300, 0);
			panel1.Name = "panel1";
			panel1.Padding = new Padding(0, 7, 0, 0);
			panel1.Size = new Size(200, 40);
			panel1.TabIndex = 4;
			// CB
			CB.Dock = DockStyle.Fill;
			CB.DropDownStyle = ComboBoxStyle.DropDownList;
			CB.FormattingEnabled = true;
			CB.Location = new Point(0, 7);
			CB.Name = "CB";
			CB.Size = new Size(200, 26);
			CB.TabIndex = 0;
			// UCKonfigCombobox
			AutoScaleDimensions = new SizeF(9F, 18F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panel1);
			Controls.Add(L);
			Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Margin = new Padding(4);
			Name = "UCKonfigCombobox";
			Size = new Size(500, 40);
			panel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
