namespace ObdeVik
{
    partial class UCMeterStatus
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("configured");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("connected");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("RS485", new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode8});
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("configured");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("connected");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("RF868", new System.Windows.Forms.TreeNode[] {
            treeNode10,
            treeNode11});
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.P_Head = new System.Windows.Forms.Panel();
            this.L_Title = new System.Windows.Forms.Label();
            this.P_Menu = new System.Windows.Forms.Panel();
            this.P_Poll = new System.Windows.Forms.Panel();
            this.DTP_Poll = new System.Windows.Forms.DateTimePicker();
            this.L_Poll = new System.Windows.Forms.Label();
            this.P_GetStati = new System.Windows.Forms.Panel();
            this.B_Refresh = new System.Windows.Forms.Button();
            this.tvMeter = new System.Windows.Forms.TreeView();
            this.P_Body = new System.Windows.Forms.Panel();
            this.TLP = new System.Windows.Forms.TableLayoutPanel();
            this.DGV = new System.Windows.Forms.DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.P_Head.SuspendLayout();
            this.P_Menu.SuspendLayout();
            this.P_Poll.SuspendLayout();
            this.P_GetStati.SuspendLayout();
            this.P_Body.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            this.SuspendLayout();
            // 
            // P_Head
            // 
            this.P_Head.BackColor = System.Drawing.Color.Transparent;
            this.P_Head.BackgroundImage = global::ObdeVik.Properties.Resources.MenuVerlauf;
            this.P_Head.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.P_Head.Controls.Add(this.P_Menu);
            this.P_Head.Controls.Add(this.L_Title);
            this.P_Head.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_Head.Location = new System.Drawing.Point(0, 0);
            this.P_Head.Name = "P_Head";
            this.P_Head.Padding = new System.Windows.Forms.Padding(2);
            this.P_Head.Size = new System.Drawing.Size(1264, 60);
            this.P_Head.TabIndex = 10;
            // 
            // L_Title
            // 
            this.L_Title.AutoSize = true;
            this.L_Title.BackColor = System.Drawing.Color.Transparent;
            this.L_Title.Font = new System.Drawing.Font("Lucida Sans Unicode", 14.25F, System.Drawing.FontStyle.Bold);
            this.L_Title.ForeColor = System.Drawing.Color.AliceBlue;
            this.L_Title.Location = new System.Drawing.Point(2, -2);
            this.L_Title.Name = "L_Title";
            this.L_Title.Size = new System.Drawing.Size(72, 35);
            this.L_Title.TabIndex = 10;
            this.L_Title.Text = "METER";
            this.L_Title.UseCompatibleTextRendering = true;
            // 
            // P_Menu
            // 
            this.P_Menu.BackColor = System.Drawing.Color.Transparent;
            this.P_Menu.Controls.Add(this.P_Poll);
            this.P_Menu.Controls.Add(this.P_GetStati);
            this.P_Menu.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.P_Menu.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_Menu.ForeColor = System.Drawing.Color.Black;
            this.P_Menu.Location = new System.Drawing.Point(2, 20);
            this.P_Menu.Name = "P_Menu";
            this.P_Menu.Size = new System.Drawing.Size(1260, 38);
            this.P_Menu.TabIndex = 12;
            // 
            // P_Poll
            // 
            this.P_Poll.Controls.Add(this.DTP_Poll);
            this.P_Poll.Controls.Add(this.L_Poll);
            this.P_Poll.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Poll.Location = new System.Drawing.Point(100, 0);
            this.P_Poll.Name = "P_Poll";
            this.P_Poll.Size = new System.Drawing.Size(100, 38);
            this.P_Poll.TabIndex = 8;
            // 
            // DTP_Poll
            // 
            this.DTP_Poll.Checked = false;
            this.DTP_Poll.CustomFormat = "ss";
            this.DTP_Poll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DTP_Poll.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTP_Poll.Location = new System.Drawing.Point(0, 15);
            this.DTP_Poll.MaxDate = new System.DateTime(2016, 10, 26, 13, 0, 59, 0);
            this.DTP_Poll.MinDate = new System.DateTime(2016, 10, 26, 13, 0, 1, 0);
            this.DTP_Poll.Name = "DTP_Poll";
            this.DTP_Poll.ShowCheckBox = true;
            this.DTP_Poll.ShowUpDown = true;
            this.DTP_Poll.Size = new System.Drawing.Size(100, 23);
            this.DTP_Poll.TabIndex = 9;
            this.DTP_Poll.Tag = "false";
            this.DTP_Poll.Value = new System.DateTime(2016, 10, 26, 13, 0, 1, 0);
            this.DTP_Poll.ValueChanged += new System.EventHandler(this.DTP_Poll_ValueChanged);
            // 
            // L_Poll
            // 
            this.L_Poll.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_Poll.ForeColor = System.Drawing.Color.White;
            this.L_Poll.Location = new System.Drawing.Point(0, 0);
            this.L_Poll.Margin = new System.Windows.Forms.Padding(0);
            this.L_Poll.Name = "L_Poll";
            this.L_Poll.Size = new System.Drawing.Size(100, 15);
            this.L_Poll.TabIndex = 8;
            this.L_Poll.Text = "POLL VALUES [s]:";
            // 
            // P_GetStati
            // 
            this.P_GetStati.Controls.Add(this.B_Refresh);
            this.P_GetStati.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_GetStati.Location = new System.Drawing.Point(0, 0);
            this.P_GetStati.Name = "P_GetStati";
            this.P_GetStati.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.P_GetStati.Size = new System.Drawing.Size(100, 38);
            this.P_GetStati.TabIndex = 3;
            // 
            // B_Refresh
            // 
            this.B_Refresh.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_Refresh.ForeColor = System.Drawing.Color.Black;
            this.B_Refresh.Location = new System.Drawing.Point(0, 14);
            this.B_Refresh.Name = "B_Refresh";
            this.B_Refresh.Size = new System.Drawing.Size(100, 25);
            this.B_Refresh.TabIndex = 21;
            this.B_Refresh.Text = "Refresh List";
            this.B_Refresh.UseVisualStyleBackColor = true;
            this.B_Refresh.Click += new System.EventHandler(this.B_Refresh_Click);
            // 
            // tvMeter
            // 
            this.tvMeter.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvMeter.Location = new System.Drawing.Point(5, 5);
            this.tvMeter.Name = "tvMeter";
            treeNode7.Name = "Knoten7";
            treeNode7.Text = "configured";
            treeNode8.Name = "Knoten2";
            treeNode8.Text = "connected";
            treeNode9.Name = "Knoten8";
            treeNode9.Text = "RS485";
            treeNode10.Name = "Knoten1";
            treeNode10.Text = "configured";
            treeNode11.Name = "Knoten11";
            treeNode11.Text = "connected";
            treeNode12.Name = "Knoten0";
            treeNode12.Text = "RF868";
            this.tvMeter.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode9,
            treeNode12});
            this.tvMeter.Size = new System.Drawing.Size(300, 266);
            this.tvMeter.TabIndex = 20;
            this.tvMeter.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMeter_AfterSelect);
            // 
            // P_Body
            // 
            this.P_Body.BackgroundImage = global::ObdeVik.Properties.Resources.BodyVerlauf;
            this.P_Body.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.P_Body.Controls.Add(this.tvMeter);
            this.P_Body.Controls.Add(this.TLP);
            this.P_Body.Controls.Add(this.DGV);
            this.P_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Body.Location = new System.Drawing.Point(0, 60);
            this.P_Body.Name = "P_Body";
            this.P_Body.Size = new System.Drawing.Size(1264, 596);
            this.P_Body.TabIndex = 21;
            // 
            // TLP
            // 
            this.TLP.BackColor = System.Drawing.Color.Transparent;
            this.TLP.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.TLP.ColumnCount = 2;
            this.TLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.12374F));
            this.TLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.87626F));
            this.TLP.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TLP.ForeColor = System.Drawing.Color.Black;
            this.TLP.Location = new System.Drawing.Point(5, 275);
            this.TLP.Name = "TLP";
            this.TLP.RowCount = 1;
            this.TLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.TLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.TLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.TLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.TLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.TLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.TLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.TLP.Size = new System.Drawing.Size(300, 30);
            this.TLP.TabIndex = 27;
            this.TLP.Visible = false;
            // 
            // DGV
            // 
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            this.DGV.AllowUserToOrderColumns = true;
            this.DGV.AllowUserToResizeRows = false;
            this.DGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DGV.BackgroundColor = System.Drawing.SystemColors.Control;
            this.DGV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DGV.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGV.DefaultCellStyle = dataGridViewCellStyle3;
            this.DGV.Location = new System.Drawing.Point(311, 5);
            this.DGV.Name = "DGV";
            this.DGV.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.DGV.RowHeadersVisible = false;
            this.DGV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV.ShowEditingIcon = false;
            this.DGV.Size = new System.Drawing.Size(359, 265);
            this.DGV.TabIndex = 28;
            this.DGV.Visible = false;
            // 
            // UCMeterStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.P_Body);
            this.Controls.Add(this.P_Head);
            this.Name = "UCMeterStatus";
            this.Size = new System.Drawing.Size(1264, 656);
            this.TabIndexChanged += new System.EventHandler(this.UCMeter_TabIndexChanged);
            this.Leave += new System.EventHandler(this.UCMeter_Leave);
            this.P_Head.ResumeLayout(false);
            this.P_Head.PerformLayout();
            this.P_Menu.ResumeLayout(false);
            this.P_Poll.ResumeLayout(false);
            this.P_GetStati.ResumeLayout(false);
            this.P_Body.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel P_Head;
        private System.Windows.Forms.Label L_Title;
        private System.Windows.Forms.Panel P_GetStati;
        private System.Windows.Forms.Button B_Refresh;
        private System.Windows.Forms.TreeView tvMeter;
        private System.Windows.Forms.Panel P_Body;
        private System.Windows.Forms.TableLayoutPanel TLP;
        private System.Windows.Forms.DataGridView DGV;
        private System.Windows.Forms.Panel P_Menu;
        private System.Windows.Forms.Panel P_Poll;
        private System.Windows.Forms.DateTimePicker DTP_Poll;
        private System.Windows.Forms.Label L_Poll;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
