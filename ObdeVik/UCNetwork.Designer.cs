namespace ObdeVik
{
    partial class UCNetwork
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
            this.P_Head = new System.Windows.Forms.Panel();
            this.P_Menu = new System.Windows.Forms.Panel();
            this.P_Set = new System.Windows.Forms.Panel();
            this.B_Set = new System.Windows.Forms.Button();
            this.P_Reload = new System.Windows.Forms.Panel();
            this.B_Reload = new System.Windows.Forms.Button();
            this.L_Title = new System.Windows.Forms.Label();
            this.P_Body = new System.Windows.Forms.Panel();
            this.TLP = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.P_Head.SuspendLayout();
            this.P_Menu.SuspendLayout();
            this.P_Set.SuspendLayout();
            this.P_Reload.SuspendLayout();
            this.P_Body.SuspendLayout();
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
            // P_Menu
            // 
            this.P_Menu.BackColor = System.Drawing.Color.Transparent;
            this.P_Menu.Controls.Add(this.P_Set);
            this.P_Menu.Controls.Add(this.P_Reload);
            this.P_Menu.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.P_Menu.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_Menu.ForeColor = System.Drawing.Color.Black;
            this.P_Menu.Location = new System.Drawing.Point(2, 20);
            this.P_Menu.Name = "P_Menu";
            this.P_Menu.Size = new System.Drawing.Size(1260, 38);
            this.P_Menu.TabIndex = 12;
            // 
            // P_Set
            // 
            this.P_Set.Controls.Add(this.B_Set);
            this.P_Set.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Set.Location = new System.Drawing.Point(100, 0);
            this.P_Set.Name = "P_Set";
            this.P_Set.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.P_Set.Size = new System.Drawing.Size(100, 38);
            this.P_Set.TabIndex = 4;
            // 
            // B_Set
            // 
            this.B_Set.Enabled = false;
            this.B_Set.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_Set.ForeColor = System.Drawing.Color.Black;
            this.B_Set.Location = new System.Drawing.Point(0, 14);
            this.B_Set.Name = "B_Set";
            this.B_Set.Size = new System.Drawing.Size(100, 25);
            this.B_Set.TabIndex = 22;
            this.B_Set.Text = "Set";
            this.toolTip1.SetToolTip(this.B_Set, "write the shown profile to the smgw");
            this.B_Set.UseVisualStyleBackColor = true;
            this.B_Set.Click += new System.EventHandler(this.B_Set_Click);
            // 
            // P_Reload
            // 
            this.P_Reload.Controls.Add(this.B_Reload);
            this.P_Reload.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Reload.Location = new System.Drawing.Point(0, 0);
            this.P_Reload.Name = "P_Reload";
            this.P_Reload.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.P_Reload.Size = new System.Drawing.Size(100, 38);
            this.P_Reload.TabIndex = 3;
            // 
            // B_Reload
            // 
            this.B_Reload.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_Reload.ForeColor = System.Drawing.Color.Black;
            this.B_Reload.Location = new System.Drawing.Point(0, 14);
            this.B_Reload.Name = "B_Reload";
            this.B_Reload.Size = new System.Drawing.Size(100, 25);
            this.B_Reload.TabIndex = 21;
            this.B_Reload.Text = "Reload";
            this.toolTip1.SetToolTip(this.B_Reload, "read the profile from the smgw");
            this.B_Reload.UseVisualStyleBackColor = true;
            this.B_Reload.Click += new System.EventHandler(this.B_Reload_Click);
            // 
            // L_Title
            // 
            this.L_Title.AutoSize = true;
            this.L_Title.BackColor = System.Drawing.Color.Transparent;
            this.L_Title.Font = new System.Drawing.Font("Lucida Sans Unicode", 14.25F, System.Drawing.FontStyle.Bold);
            this.L_Title.ForeColor = System.Drawing.Color.AliceBlue;
            this.L_Title.Location = new System.Drawing.Point(2, -2);
            this.L_Title.Name = "L_Title";
            this.L_Title.Size = new System.Drawing.Size(103, 35);
            this.L_Title.TabIndex = 10;
            this.L_Title.Text = "NETWORK";
            this.L_Title.UseCompatibleTextRendering = true;
            // 
            // P_Body
            // 
            this.P_Body.AutoScroll = true;
            this.P_Body.BackgroundImage = global::ObdeVik.Properties.Resources.BodyVerlauf;
            this.P_Body.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.P_Body.Controls.Add(this.TLP);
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
            this.TLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.TLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.TLP.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TLP.ForeColor = System.Drawing.Color.Black;
            this.TLP.Location = new System.Drawing.Point(5, 5);
            this.TLP.Name = "TLP";
            this.TLP.RowCount = 1;
            this.TLP.Size = new System.Drawing.Size(400, 30);
            this.TLP.TabIndex = 27;
            this.TLP.Visible = false;
            // 
            // UCNetwork
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.P_Body);
            this.Controls.Add(this.P_Head);
            this.Name = "UCNetwork";
            this.Size = new System.Drawing.Size(1264, 656);
            this.TabIndexChanged += new System.EventHandler(this.UCNetwork_TabIndexChanged);
            this.P_Head.ResumeLayout(false);
            this.P_Head.PerformLayout();
            this.P_Menu.ResumeLayout(false);
            this.P_Set.ResumeLayout(false);
            this.P_Reload.ResumeLayout(false);
            this.P_Body.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel P_Head;
        private System.Windows.Forms.Label L_Title;
        private System.Windows.Forms.Panel P_Menu;
        private System.Windows.Forms.Panel P_Reload;
        private System.Windows.Forms.Button B_Reload;
        private System.Windows.Forms.Panel P_Set;
        private System.Windows.Forms.Button B_Set;
        private System.Windows.Forms.Panel P_Body;
        private System.Windows.Forms.TableLayoutPanel TLP;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
