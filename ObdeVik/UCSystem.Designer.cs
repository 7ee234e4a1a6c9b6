namespace ObdeVik
{
    partial class UCSystem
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
            this.P_EvpCurrent = new System.Windows.Forms.Panel();
            this.B_EvpCurrent = new System.Windows.Forms.Button();
            this.P_EvpStatus = new System.Windows.Forms.Panel();
            this.B_EvpStatus = new System.Windows.Forms.Button();
            this.P_EvpId = new System.Windows.Forms.Panel();
            this.TB_EvpId = new System.Windows.Forms.TextBox();
            this.L_EvpId = new System.Windows.Forms.Label();
            this.P_Update = new System.Windows.Forms.Panel();
            this.B_Update = new System.Windows.Forms.Button();
            this.P_File = new System.Windows.Forms.Panel();
            this.TB_File = new System.Windows.Forms.TextBox();
            this.B_ChooseFile = new System.Windows.Forms.Button();
            this.L_File = new System.Windows.Forms.Label();
            this.P_Reboot = new System.Windows.Forms.Panel();
            this.B_Reboot = new System.Windows.Forms.Button();
            this.P_Selftest = new System.Windows.Forms.Panel();
            this.B_Selftest = new System.Windows.Forms.Button();
            this.P_Scope = new System.Windows.Forms.Panel();
            this.TB_Scope = new System.Windows.Forms.TextBox();
            this.L_Scope = new System.Windows.Forms.Label();
            this.P_GetStati = new System.Windows.Forms.Panel();
            this.B_Status = new System.Windows.Forms.Button();
            this.L_Title = new System.Windows.Forms.Label();
            this.P_Body = new System.Windows.Forms.Panel();
            this.L_Answer = new System.Windows.Forms.Label();
            this.TLP_Answer = new System.Windows.Forms.TableLayoutPanel();
            this.TLP_Info = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.P_Head.SuspendLayout();
            this.P_Menu.SuspendLayout();
            this.P_EvpCurrent.SuspendLayout();
            this.P_EvpStatus.SuspendLayout();
            this.P_EvpId.SuspendLayout();
            this.P_Update.SuspendLayout();
            this.P_File.SuspendLayout();
            this.P_Reboot.SuspendLayout();
            this.P_Selftest.SuspendLayout();
            this.P_Scope.SuspendLayout();
            this.P_GetStati.SuspendLayout();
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
            this.P_Menu.Controls.Add(this.P_EvpCurrent);
            this.P_Menu.Controls.Add(this.P_EvpStatus);
            this.P_Menu.Controls.Add(this.P_EvpId);
            this.P_Menu.Controls.Add(this.P_Update);
            this.P_Menu.Controls.Add(this.P_File);
            this.P_Menu.Controls.Add(this.P_Reboot);
            this.P_Menu.Controls.Add(this.P_Selftest);
            this.P_Menu.Controls.Add(this.P_Scope);
            this.P_Menu.Controls.Add(this.P_GetStati);
            this.P_Menu.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.P_Menu.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_Menu.ForeColor = System.Drawing.Color.Black;
            this.P_Menu.Location = new System.Drawing.Point(2, 20);
            this.P_Menu.Name = "P_Menu";
            this.P_Menu.Size = new System.Drawing.Size(1260, 38);
            this.P_Menu.TabIndex = 12;
            // 
            // P_EvpCurrent
            // 
            this.P_EvpCurrent.Controls.Add(this.B_EvpCurrent);
            this.P_EvpCurrent.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_EvpCurrent.Location = new System.Drawing.Point(1000, 0);
            this.P_EvpCurrent.Name = "P_EvpCurrent";
            this.P_EvpCurrent.Padding = new System.Windows.Forms.Padding(5, 15, 0, 0);
            this.P_EvpCurrent.Size = new System.Drawing.Size(105, 38);
            this.P_EvpCurrent.TabIndex = 11;
            // 
            // B_EvpCurrent
            // 
            this.B_EvpCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.B_EvpCurrent.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_EvpCurrent.ForeColor = System.Drawing.Color.Black;
            this.B_EvpCurrent.Name = "B_EvpCurrent";
            this.B_EvpCurrent.TabIndex = 29;
            this.B_EvpCurrent.Text = "EVP Current";
            this.B_EvpCurrent.UseVisualStyleBackColor = true;
            this.B_EvpCurrent.Click += new System.EventHandler(this.B_EvpCurrent_Click);
            // 
            // P_EvpStatus
            // 
            this.P_EvpStatus.Controls.Add(this.B_EvpStatus);
            this.P_EvpStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_EvpStatus.Location = new System.Drawing.Point(895, 0);
            this.P_EvpStatus.Name = "P_EvpStatus";
            this.P_EvpStatus.Padding = new System.Windows.Forms.Padding(5, 15, 0, 0);
            this.P_EvpStatus.Size = new System.Drawing.Size(105, 38);
            this.P_EvpStatus.TabIndex = 10;
            // 
            // B_EvpStatus
            // 
            this.B_EvpStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.B_EvpStatus.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_EvpStatus.ForeColor = System.Drawing.Color.Black;
            this.B_EvpStatus.Name = "B_EvpStatus";
            this.B_EvpStatus.TabIndex = 28;
            this.B_EvpStatus.Text = "EVP Status";
            this.B_EvpStatus.UseVisualStyleBackColor = true;
            this.B_EvpStatus.Click += new System.EventHandler(this.B_EvpStatus_Click);
            // 
            // P_EvpId
            // 
            this.P_EvpId.Controls.Add(this.TB_EvpId);
            this.P_EvpId.Controls.Add(this.L_EvpId);
            this.P_EvpId.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_EvpId.Location = new System.Drawing.Point(745, 0);
            this.P_EvpId.Name = "P_EvpId";
            this.P_EvpId.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.P_EvpId.Size = new System.Drawing.Size(150, 38);
            this.P_EvpId.TabIndex = 9;
            // 
            // TB_EvpId
            // 
            this.TB_EvpId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_EvpId.Name = "TB_EvpId";
            this.TB_EvpId.TabIndex = 27;
            this.TB_EvpId.Tag = "evpid";
            this.TB_EvpId.TextChanged += new System.EventHandler(this.TB_EvpId_TextChanged);
            // 
            // L_EvpId
            // 
            this.L_EvpId.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_EvpId.ForeColor = System.Drawing.Color.White;
            this.L_EvpId.Margin = new System.Windows.Forms.Padding(0);
            this.L_EvpId.Name = "L_EvpId";
            this.L_EvpId.Size = new System.Drawing.Size(130, 15);
            this.L_EvpId.TabIndex = 8;
            this.L_EvpId.Text = "EVP-ID:";
            // 
            // P_Update
            // 
            this.P_Update.Controls.Add(this.B_Update);
            this.P_Update.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Update.Location = new System.Drawing.Point(640, 0);
            this.P_Update.Name = "P_Update";
            this.P_Update.Padding = new System.Windows.Forms.Padding(5, 15, 0, 0);
            this.P_Update.Size = new System.Drawing.Size(105, 38);
            this.P_Update.TabIndex = 8;
            // 
            // B_Update
            // 
            this.B_Update.Dock = System.Windows.Forms.DockStyle.Fill;
            this.B_Update.Enabled = false;
            this.B_Update.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_Update.ForeColor = System.Drawing.Color.Black;
            this.B_Update.Name = "B_Update";
            this.B_Update.TabIndex = 26;
            this.B_Update.Text = "Update";
            this.B_Update.UseVisualStyleBackColor = true;
            this.B_Update.Click += new System.EventHandler(this.B_Update_Click);
            // 
            // P_File
            // 
            this.P_File.Controls.Add(this.TB_File);
            this.P_File.Controls.Add(this.B_ChooseFile);
            this.P_File.Controls.Add(this.L_File);
            this.P_File.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_File.Location = new System.Drawing.Point(410, 0);
            this.P_File.Name = "P_File";
            this.P_File.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.P_File.Size = new System.Drawing.Size(230, 38);
            this.P_File.TabIndex = 7;
            // 
            // TB_File
            // 
            this.TB_File.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_File.Name = "TB_File";
            this.TB_File.TabIndex = 24;
            this.TB_File.TextChanged += new System.EventHandler(this.TB_File_TextChanged);
            // 
            // B_ChooseFile
            // 
            this.B_ChooseFile.Dock = System.Windows.Forms.DockStyle.Right;
            this.B_ChooseFile.ForeColor = System.Drawing.Color.Black;
            this.B_ChooseFile.Name = "B_ChooseFile";
            this.B_ChooseFile.Size = new System.Drawing.Size(25, 23);
            this.B_ChooseFile.TabIndex = 25;
            this.B_ChooseFile.Text = "...";
            this.B_ChooseFile.UseVisualStyleBackColor = true;
            this.B_ChooseFile.Click += new System.EventHandler(this.B_ChooseFile_Click);
            // 
            // L_File
            // 
            this.L_File.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_File.ForeColor = System.Drawing.Color.White;
            this.L_File.Margin = new System.Windows.Forms.Padding(0);
            this.L_File.Name = "L_File";
            this.L_File.Size = new System.Drawing.Size(210, 15);
            this.L_File.TabIndex = 8;
            this.L_File.Text = "FIRMWARE FILE:";
            // 
            // P_Reboot
            // 
            this.P_Reboot.Controls.Add(this.B_Reboot);
            this.P_Reboot.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Reboot.Location = new System.Drawing.Point(305, 0);
            this.P_Reboot.Name = "P_Reboot";
            this.P_Reboot.Padding = new System.Windows.Forms.Padding(5, 15, 0, 0);
            this.P_Reboot.Size = new System.Drawing.Size(105, 38);
            this.P_Reboot.TabIndex = 6;
            // 
            // B_Reboot
            // 
            this.B_Reboot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.B_Reboot.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_Reboot.ForeColor = System.Drawing.Color.Black;
            this.B_Reboot.Name = "B_Reboot";
            this.B_Reboot.TabIndex = 23;
            this.B_Reboot.Text = "Reboot";
            this.B_Reboot.UseVisualStyleBackColor = true;
            this.B_Reboot.Click += new System.EventHandler(this.B_Reboot_Click);
            // 
            // P_Selftest
            // 
            this.P_Selftest.Controls.Add(this.B_Selftest);
            this.P_Selftest.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Selftest.Location = new System.Drawing.Point(200, 0);
            this.P_Selftest.Name = "P_Selftest";
            this.P_Selftest.Padding = new System.Windows.Forms.Padding(5, 15, 0, 0);
            this.P_Selftest.Size = new System.Drawing.Size(105, 38);
            this.P_Selftest.TabIndex = 5;
            // 
            // B_Selftest
            // 
            this.B_Selftest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.B_Selftest.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_Selftest.ForeColor = System.Drawing.Color.Black;
            this.B_Selftest.Name = "B_Selftest";
            this.B_Selftest.TabIndex = 22;
            this.B_Selftest.Text = "Selftest";
            this.B_Selftest.UseVisualStyleBackColor = true;
            this.B_Selftest.Click += new System.EventHandler(this.B_Selftest_Click);
            // 
            // P_Scope
            // 
            this.P_Scope.Controls.Add(this.TB_Scope);
            this.P_Scope.Controls.Add(this.L_Scope);
            this.P_Scope.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Scope.Location = new System.Drawing.Point(100, 0);
            this.P_Scope.Name = "P_Scope";
            this.P_Scope.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.P_Scope.Size = new System.Drawing.Size(100, 38);
            this.P_Scope.TabIndex = 4;
            // 
            // TB_Scope
            // 
            this.TB_Scope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_Scope.Name = "TB_Scope";
            this.TB_Scope.TabIndex = 21;
            this.TB_Scope.Text = "all";
            // 
            // L_Scope
            // 
            this.L_Scope.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_Scope.ForeColor = System.Drawing.Color.White;
            this.L_Scope.Margin = new System.Windows.Forms.Padding(0);
            this.L_Scope.Name = "L_Scope";
            this.L_Scope.Size = new System.Drawing.Size(80, 15);
            this.L_Scope.TabIndex = 8;
            this.L_Scope.Text = "SCOPE:";
            // 
            // P_GetStati
            // 
            this.P_GetStati.Controls.Add(this.B_Status);
            this.P_GetStati.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_GetStati.Location = new System.Drawing.Point(0, 0);
            this.P_GetStati.Name = "P_GetStati";
            this.P_GetStati.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.P_GetStati.Size = new System.Drawing.Size(100, 38);
            this.P_GetStati.TabIndex = 3;
            // 
            // B_Status
            // 
            this.B_Status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.B_Status.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_Status.ForeColor = System.Drawing.Color.Black;
            this.B_Status.Name = "B_Status";
            this.B_Status.TabIndex = 20;
            this.B_Status.Text = "Status";
            this.B_Status.UseVisualStyleBackColor = true;
            this.B_Status.Click += new System.EventHandler(this.B_Status_Click);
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
            this.L_Title.Text = "SYSTEM";
            this.L_Title.UseCompatibleTextRendering = true;
            // 
            // P_Body
            // 
            this.P_Body.AutoScroll = true;
            this.P_Body.BackgroundImage = global::ObdeVik.Properties.Resources.BodyVerlauf;
            this.P_Body.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.P_Body.Controls.Add(this.TLP_Info);
            this.P_Body.Controls.Add(this.L_Answer);
            this.P_Body.Controls.Add(this.TLP_Answer);
            this.P_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Body.Location = new System.Drawing.Point(0, 60);
            this.P_Body.Name = "P_Body";
            this.P_Body.Size = new System.Drawing.Size(1264, 596);
            this.P_Body.TabIndex = 21;
            // 
            // TLP_Info
            // 
            this.TLP_Info.BackColor = System.Drawing.Color.Transparent;
            this.TLP_Info.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.TLP_Info.ColumnCount = 2;
            this.TLP_Info.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37F));
            this.TLP_Info.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 63F));
            this.TLP_Info.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TLP_Info.ForeColor = System.Drawing.Color.Black;
            this.TLP_Info.Location = new System.Drawing.Point(5, 5);
            this.TLP_Info.Name = "TLP_Info";
            this.TLP_Info.RowCount = 1;
            this.TLP_Info.Size = new System.Drawing.Size(400, 30);
            this.TLP_Info.TabIndex = 27;
            this.TLP_Info.Visible = false;
            // 
            // L_Answer
            // 
            this.L_Answer.AutoSize = true;
            this.L_Answer.BackColor = System.Drawing.Color.Transparent;
            this.L_Answer.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Answer.Location = new System.Drawing.Point(420, 5);
            this.L_Answer.Name = "L_Answer";
            this.L_Answer.Size = new System.Drawing.Size(0, 16);
            this.L_Answer.TabIndex = 29;
            this.L_Answer.Visible = false;
            // 
            // TLP_Answer
            // 
            this.TLP_Answer.BackColor = System.Drawing.Color.Transparent;
            this.TLP_Answer.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.TLP_Answer.ColumnCount = 2;
            this.TLP_Answer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.TLP_Answer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.TLP_Answer.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TLP_Answer.ForeColor = System.Drawing.Color.Black;
            this.TLP_Answer.Location = new System.Drawing.Point(420, 25);
            this.TLP_Answer.Name = "TLP_Answer";
            this.TLP_Answer.RowCount = 1;
            this.TLP_Answer.Size = new System.Drawing.Size(560, 30);
            this.TLP_Answer.TabIndex = 28;
            this.TLP_Answer.Visible = false;
            // 
            // UCSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.P_Body);
            this.Controls.Add(this.P_Head);
            this.Name = "UCSystem";
            this.Size = new System.Drawing.Size(1264, 656);
            this.Load += new System.EventHandler(this.UCSystem_Load);
            this.TabIndexChanged += new System.EventHandler(this.UCSystem_TabIndexChanged);
            this.P_Head.ResumeLayout(false);
            this.P_Head.PerformLayout();
            this.P_Menu.ResumeLayout(false);
            this.P_EvpCurrent.ResumeLayout(false);
            this.P_EvpStatus.ResumeLayout(false);
            this.P_EvpId.ResumeLayout(false);
            this.P_EvpId.PerformLayout();
            this.P_Update.ResumeLayout(false);
            this.P_File.ResumeLayout(false);
            this.P_File.PerformLayout();
            this.P_Reboot.ResumeLayout(false);
            this.P_Selftest.ResumeLayout(false);
            this.P_Scope.ResumeLayout(false);
            this.P_Scope.PerformLayout();
            this.P_GetStati.ResumeLayout(false);
            this.P_Body.ResumeLayout(false);
            this.P_Body.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel P_Head;
        private System.Windows.Forms.Label L_Title;
        private System.Windows.Forms.Panel P_Menu;
        private System.Windows.Forms.Panel P_GetStati;
        private System.Windows.Forms.Button B_Status;
        private System.Windows.Forms.Panel P_Scope;
        private System.Windows.Forms.TextBox TB_Scope;
        private System.Windows.Forms.Label L_Scope;
        private System.Windows.Forms.Panel P_Selftest;
        private System.Windows.Forms.Button B_Selftest;
        private System.Windows.Forms.Panel P_Reboot;
        private System.Windows.Forms.Button B_Reboot;
        private System.Windows.Forms.Panel P_File;
        private System.Windows.Forms.TextBox TB_File;
        private System.Windows.Forms.Button B_ChooseFile;
        private System.Windows.Forms.Label L_File;
        private System.Windows.Forms.Panel P_Update;
        private System.Windows.Forms.Button B_Update;
        private System.Windows.Forms.Panel P_EvpId;
        private System.Windows.Forms.TextBox TB_EvpId;
        private System.Windows.Forms.Label L_EvpId;
        private System.Windows.Forms.Panel P_EvpStatus;
        private System.Windows.Forms.Button B_EvpStatus;
        private System.Windows.Forms.Panel P_EvpCurrent;
        private System.Windows.Forms.Button B_EvpCurrent;
        private System.Windows.Forms.Panel P_Body;
        private System.Windows.Forms.TableLayoutPanel TLP_Info;
        private System.Windows.Forms.Label L_Answer;
        private System.Windows.Forms.TableLayoutPanel TLP_Answer;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
