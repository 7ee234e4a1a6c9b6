using System.Drawing;
using System.Windows.Forms;

namespace ObdeVik
{
    public partial class UCLogIn
    {
        private System.ComponentModel.IContainer components = null;

        #region Vom Windows Form-Designer generierter Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.P_Body = new System.Windows.Forms.Panel();
            this.P_Login = new System.Windows.Forms.Panel();
            this.P_Connect = new System.Windows.Forms.Panel();
            this.B_Connect = new System.Windows.Forms.Button();
            this.P_SmgwIp = new System.Windows.Forms.Panel();
            this.TB_SMGWPort = new System.Windows.Forms.TextBox();
            this.L_Trenn1 = new System.Windows.Forms.Label();
            this.TB_SMGWIp = new System.Windows.Forms.TextBox();
            this.L_BoxIp = new System.Windows.Forms.Label();
            this.P_UserPass = new System.Windows.Forms.Panel();
            this.TB_UserPass = new System.Windows.Forms.TextBox();
            this.L_UserPass = new System.Windows.Forms.Label();
            this.P_User = new System.Windows.Forms.Panel();
            this.TB_User = new System.Windows.Forms.TextBox();
            this.L_User = new System.Windows.Forms.Label();
            this.P_CertPass = new System.Windows.Forms.Panel();
            this.B_Key = new System.Windows.Forms.Button();
            this.TB_CertPass = new System.Windows.Forms.TextBox();
            this.L_CertPass = new System.Windows.Forms.Label();
            this.P_Cert = new System.Windows.Forms.Panel();
            this.TB_Cert = new System.Windows.Forms.TextBox();
            this.B_Cert = new System.Windows.Forms.Button();
            this.L_Cert = new System.Windows.Forms.Label();
            this.P_Authentication = new System.Windows.Forms.Panel();
            this.RTB_DIGEST = new System.Windows.Forms.RadioButton();
            this.RTB_CERT = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.PB1 = new System.Windows.Forms.PictureBox();
            this.P_Head = new System.Windows.Forms.Panel();
            this.L_Title = new System.Windows.Forms.Label();
            this.P_Body.SuspendLayout();
            this.P_Login.SuspendLayout();
            this.P_Connect.SuspendLayout();
            this.P_SmgwIp.SuspendLayout();
            this.P_UserPass.SuspendLayout();
            this.P_User.SuspendLayout();
            this.P_CertPass.SuspendLayout();
            this.P_Cert.SuspendLayout();
            this.P_Authentication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB1)).BeginInit();
            this.P_Head.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Body
            // 
            this.P_Body.BackgroundImage = global::ObdeVik.Properties.Resources.BodyVerlauf;
            this.P_Body.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.P_Body.Controls.Add(this.P_Login);
            this.P_Body.Controls.Add(this.PB1);
            this.P_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Body.Location = new System.Drawing.Point(0, 60);
            this.P_Body.Name = "P_Body";
            this.P_Body.Size = new System.Drawing.Size(1264, 596);
            this.P_Body.TabIndex = 2;
            // 
            // P_Login
            // 
            this.P_Login.BackColor = System.Drawing.Color.Transparent;
            this.P_Login.Controls.Add(this.P_Connect);
            this.P_Login.Controls.Add(this.P_SmgwIp);
            this.P_Login.Controls.Add(this.P_UserPass);
            this.P_Login.Controls.Add(this.P_User);
            this.P_Login.Controls.Add(this.P_CertPass);
            this.P_Login.Controls.Add(this.P_Cert);
            this.P_Login.Controls.Add(this.P_Authentication);
            this.P_Login.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_Login.Location = new System.Drawing.Point(706, 210);
            this.P_Login.Margin = new System.Windows.Forms.Padding(0);
            this.P_Login.Name = "P_Login";
            this.P_Login.Size = new System.Drawing.Size(335, 246);
            this.P_Login.TabIndex = 3;

            // 
            // P_Connect
            // 
            this.P_Connect.Controls.Add(this.B_Connect);
            this.P_Connect.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_Connect.Location = new System.Drawing.Point(0, 180);
            this.P_Connect.Name = "P_Connect";
            this.P_Connect.Padding = new System.Windows.Forms.Padding(109, 0, 0, 1);
            this.P_Connect.Size = new System.Drawing.Size(335, 30);
            this.P_Connect.TabIndex = 27;
            // 
            // B_Connect
            // 
            this.B_Connect.Dock = System.Windows.Forms.DockStyle.Left;
            this.B_Connect.Enabled = false;
            this.B_Connect.FlatAppearance.BorderSize = 0;
            this.B_Connect.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_Connect.ForeColor = System.Drawing.Color.Black;
            this.B_Connect.Location = new System.Drawing.Point(109, 0);
            this.B_Connect.Name = "B_Connect";
            this.B_Connect.Size = new System.Drawing.Size(192, 29);
            this.B_Connect.TabIndex = 28;
            this.B_Connect.Text = "CONNECT";
            this.B_Connect.UseCompatibleTextRendering = true;
            this.B_Connect.UseVisualStyleBackColor = true;
            this.B_Connect.Click += new System.EventHandler(this.B_Connect_Click);
            // 
            // P_SmgwIp
            // 
            this.P_SmgwIp.BackColor = System.Drawing.Color.Transparent;
            this.P_SmgwIp.Controls.Add(this.TB_SMGWPort);
            this.P_SmgwIp.Controls.Add(this.L_Trenn1);
            this.P_SmgwIp.Controls.Add(this.TB_SMGWIp);
            this.P_SmgwIp.Controls.Add(this.L_BoxIp);
            this.P_SmgwIp.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_SmgwIp.Location = new System.Drawing.Point(0, 150);
            this.P_SmgwIp.Name = "P_SmgwIp";
            this.P_SmgwIp.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.P_SmgwIp.Size = new System.Drawing.Size(335, 30);
            this.P_SmgwIp.TabIndex = 22;
            // 
            // TB_SMGWPort
            // 
            this.TB_SMGWPort.AccessibleDescription = "ushort";
            this.TB_SMGWPort.Dock = System.Windows.Forms.DockStyle.Left;
            this.TB_SMGWPort.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_SMGWPort.Location = new System.Drawing.Point(245, 1);
            this.TB_SMGWPort.MaxLength = 5;
            this.TB_SMGWPort.Name = "TB_SMGWPort";
            this.TB_SMGWPort.Size = new System.Drawing.Size(55, 25);
            this.TB_SMGWPort.TabIndex = 26;
            this.TB_SMGWPort.Tag = "port";
            this.TB_SMGWPort.Text = "5555";
            this.TB_SMGWPort.TextChanged += new System.EventHandler(this.TB_SMGWPort_TextChanged);
            // 
            // L_Trenn1
            // 
            this.L_Trenn1.Dock = System.Windows.Forms.DockStyle.Left;
            this.L_Trenn1.ForeColor = System.Drawing.Color.White; 
            this.L_Trenn1.Location = new System.Drawing.Point(235, 1);
            this.L_Trenn1.Name = "L_Trenn1";
            this.L_Trenn1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.L_Trenn1.Size = new System.Drawing.Size(10, 29);
            this.L_Trenn1.TabIndex = 25;
            this.L_Trenn1.Text = ":";
            // 
            // TB_SMGWIp
            // 
            this.TB_SMGWIp.AccessibleDescription = "ip";
            this.TB_SMGWIp.Dock = System.Windows.Forms.DockStyle.Left;
            this.TB_SMGWIp.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_SMGWIp.Location = new System.Drawing.Point(110, 1);
            this.TB_SMGWIp.MaxLength = 16;
            this.TB_SMGWIp.Name = "TB_SMGWIp";
            this.TB_SMGWIp.Size = new System.Drawing.Size(125, 25);
            this.TB_SMGWIp.TabIndex = 24;
            this.TB_SMGWIp.Tag = "ip";
            this.TB_SMGWIp.Text = "192.168.168.168";
            this.TB_SMGWIp.TextChanged += new System.EventHandler(this.TB_SMGWIp_TextChanged);
            // 
            // L_BoxIp
            // 
            this.L_BoxIp.Dock = System.Windows.Forms.DockStyle.Left;
            this.L_BoxIp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_BoxIp.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.L_BoxIp.Location = new System.Drawing.Point(0, 1);
            this.L_BoxIp.Name = "L_BoxIp";
            this.L_BoxIp.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.L_BoxIp.Size = new System.Drawing.Size(110, 29);
            this.L_BoxIp.TabIndex = 23;
            this.L_BoxIp.Text = "SMGW-IP";
            this.L_BoxIp.UseCompatibleTextRendering = true;
            // 
            // P_UserPass
            // 
            this.P_UserPass.BackColor = System.Drawing.Color.Transparent;
            this.P_UserPass.Controls.Add(this.TB_UserPass);
            this.P_UserPass.Controls.Add(this.L_UserPass);
            this.P_UserPass.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_UserPass.Location = new System.Drawing.Point(0, 120);
            this.P_UserPass.Name = "P_UserPass";
            this.P_UserPass.Padding = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.P_UserPass.Size = new System.Drawing.Size(335, 30);
            this.P_UserPass.TabIndex = 19;
            this.P_UserPass.Visible = false;
            // 
            // TB_UserPass
            // 
            this.TB_UserPass.AccessibleDescription = "";
            this.TB_UserPass.Dock = System.Windows.Forms.DockStyle.Left;
            this.TB_UserPass.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_UserPass.Location = new System.Drawing.Point(110, 1);
            this.TB_UserPass.MaxLength = 1000;
            this.TB_UserPass.Name = "TB_UserPass";
            this.TB_UserPass.Size = new System.Drawing.Size(190, 25);
            this.TB_UserPass.TabIndex = 21;
            this.TB_UserPass.Tag = "password";
            this.TB_UserPass.UseSystemPasswordChar = true;
            this.TB_UserPass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TB_UserPass_KeyDown);
            // 
            // L_UserPass
            // 
            this.L_UserPass.Dock = System.Windows.Forms.DockStyle.Left;
            this.L_UserPass.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_UserPass.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.L_UserPass.Location = new System.Drawing.Point(0, 1);
            this.L_UserPass.Name = "L_UserPass";
            this.L_UserPass.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.L_UserPass.Size = new System.Drawing.Size(110, 26);
            this.L_UserPass.TabIndex = 20;
            this.L_UserPass.Text = "PASSWORD";
            this.L_UserPass.UseCompatibleTextRendering = true;
            // 
            // P_User
            // 
            this.P_User.BackColor = System.Drawing.Color.Transparent;
            this.P_User.Controls.Add(this.TB_User);
            this.P_User.Controls.Add(this.L_User);
            this.P_User.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_User.Location = new System.Drawing.Point(0, 90);
            this.P_User.Name = "P_User";
            this.P_User.Padding = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.P_User.Size = new System.Drawing.Size(335, 30);
            this.P_User.TabIndex = 16;
            this.P_User.Visible = false;
            // 
            // TB_User
            // 
            this.TB_User.AccessibleDescription = "text";
            this.TB_User.Dock = System.Windows.Forms.DockStyle.Left;
            this.TB_User.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_User.Location = new System.Drawing.Point(110, 1);
            this.TB_User.MaxLength = 1000;
            this.TB_User.Name = "TB_User";
            this.TB_User.Size = new System.Drawing.Size(190, 25);
            this.TB_User.TabIndex = 18;
            this.TB_User.TextChanged += new System.EventHandler(this.TB_User_TextChanged);
            // 
            // L_User
            // 
            this.L_User.Dock = System.Windows.Forms.DockStyle.Left;
            this.L_User.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_User.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.L_User.Location = new System.Drawing.Point(0, 1);
            this.L_User.Name = "L_User";
            this.L_User.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.L_User.Size = new System.Drawing.Size(110, 26);
            this.L_User.TabIndex = 17;
            this.L_User.Text = "USER";
            this.L_User.UseCompatibleTextRendering = true;
            // 
            // P_CertPass
            // 
            this.P_CertPass.BackColor = System.Drawing.Color.Transparent;
            this.P_CertPass.Controls.Add(this.B_Key);
            this.P_CertPass.Controls.Add(this.TB_CertPass);
            this.P_CertPass.Controls.Add(this.L_CertPass);
            this.P_CertPass.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_CertPass.Location = new System.Drawing.Point(0, 60);
            this.P_CertPass.Name = "P_CertPass";
            this.P_CertPass.Padding = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.P_CertPass.Size = new System.Drawing.Size(335, 30);
            this.P_CertPass.TabIndex = 12;
            // 
            // B_Key
            // 
            this.B_Key.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.B_Key.ForeColor = System.Drawing.Color.Black;
            this.B_Key.Location = new System.Drawing.Point(300, 0);
            this.B_Key.Name = "B_Key";
            this.B_Key.Size = new System.Drawing.Size(35, 24);
            this.B_Key.TabIndex = 15;
            this.B_Key.Text = "0";
            this.B_Key.UseVisualStyleBackColor = true;
            this.B_Key.Visible = false;
            this.B_Key.Click += new System.EventHandler(this.B_Key_Click);
            // 
            // TB_CertPass
            // 
            this.TB_CertPass.Dock = System.Windows.Forms.DockStyle.Left;
            this.TB_CertPass.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_CertPass.Location = new System.Drawing.Point(110, 1);
            this.TB_CertPass.MaxLength = 255;
            this.TB_CertPass.Name = "TB_CertPass";
            this.TB_CertPass.Size = new System.Drawing.Size(190, 25);
            this.TB_CertPass.TabIndex = 14;
            this.TB_CertPass.Tag = "password";
            this.TB_CertPass.UseSystemPasswordChar = true;
            this.TB_CertPass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TB_Pass_KeyDown);
            // 
            // L_CertPass
            // 
            this.L_CertPass.Dock = System.Windows.Forms.DockStyle.Left;
            this.L_CertPass.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_CertPass.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.L_CertPass.Location = new System.Drawing.Point(0, 1);
            this.L_CertPass.Name = "L_CertPass";
            this.L_CertPass.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.L_CertPass.Size = new System.Drawing.Size(110, 26);
            this.L_CertPass.TabIndex = 13;
            this.L_CertPass.Text = "PFX-PASSWORD";
            this.L_CertPass.UseCompatibleTextRendering = true;
            // 
            // P_Cert
            // 
            this.P_Cert.BackColor = System.Drawing.Color.Transparent;
            this.P_Cert.Controls.Add(this.TB_Cert);
            this.P_Cert.Controls.Add(this.B_Cert);
            this.P_Cert.Controls.Add(this.L_Cert);
            this.P_Cert.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_Cert.Location = new System.Drawing.Point(0, 30);
            this.P_Cert.Name = "P_Cert";
            this.P_Cert.Padding = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.P_Cert.Size = new System.Drawing.Size(335, 30);
            this.P_Cert.TabIndex = 8;
            // 
            // TB_Cert
            // 
            this.TB_Cert.AccessibleDescription = "text";
            this.TB_Cert.Dock = System.Windows.Forms.DockStyle.Left;
            this.TB_Cert.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_Cert.Location = new System.Drawing.Point(110, 1);
            this.TB_Cert.MaxLength = 1000;
            this.TB_Cert.Name = "TB_Cert";
            this.TB_Cert.Size = new System.Drawing.Size(190, 25);
            this.TB_Cert.TabIndex = 10;
            this.TB_Cert.TextChanged += new System.EventHandler(this.TB_CertPfx_TextChanged);
            // 
            // B_Cert
            // 
            this.B_Cert.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.B_Cert.ForeColor = System.Drawing.Color.Black;
            this.B_Cert.Location = new System.Drawing.Point(300, 0);
            this.B_Cert.Name = "B_Cert";
            this.B_Cert.Size = new System.Drawing.Size(35, 24);
            this.B_Cert.TabIndex = 11;
            this.B_Cert.Text = "0";
            this.B_Cert.UseVisualStyleBackColor = true;
            this.B_Cert.Click += new System.EventHandler(this.B_CertPfx_Click);
            // 
            // L_Cert
            // 
            this.L_Cert.Dock = System.Windows.Forms.DockStyle.Left;
            this.L_Cert.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Cert.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.L_Cert.Location = new System.Drawing.Point(0, 1);
            this.L_Cert.Name = "L_Cert";
            this.L_Cert.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.L_Cert.Size = new System.Drawing.Size(110, 26);
            this.L_Cert.TabIndex = 9;
            this.L_Cert.Text = "PFX-CERT-FILE";
            this.L_Cert.UseCompatibleTextRendering = true;
            // 
            // P_Authentication
            // 
            this.P_Authentication.Controls.Add(this.RTB_DIGEST);
            this.P_Authentication.Controls.Add(this.RTB_CERT);
            this.P_Authentication.Controls.Add(this.label1);
            this.P_Authentication.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_Authentication.Location = new System.Drawing.Point(0, 0);
            this.P_Authentication.Name = "P_Authentication";
            this.P_Authentication.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.P_Authentication.Size = new System.Drawing.Size(335, 30);
            this.P_Authentication.TabIndex = 4;
            // 
            // RTB_DIGEST
            // 
            this.RTB_DIGEST.AutoSize = true;
            this.RTB_DIGEST.Dock = System.Windows.Forms.DockStyle.Left;
            this.RTB_DIGEST.Font = new System.Drawing.Font("Arial", 10F);
            this.RTB_DIGEST.ForeColor = Color.PaleGreen;
            this.RTB_DIGEST.Location = new System.Drawing.Point(193, 0);
            this.RTB_DIGEST.Name = "RTB_DIGEST";
            this.RTB_DIGEST.Size = new System.Drawing.Size(116, 29);
            this.RTB_DIGEST.TabIndex = 7;
            this.RTB_DIGEST.Text = "User/Password";
            this.RTB_DIGEST.UseCompatibleTextRendering = true;
            this.RTB_DIGEST.UseVisualStyleBackColor = true;
            // 
            // RTB_CERT
            // 
            this.RTB_CERT.AutoSize = true;
            this.RTB_CERT.Checked = true;
            this.RTB_CERT.Dock = System.Windows.Forms.DockStyle.Left;
            this.RTB_CERT.Font = new System.Drawing.Font("Arial", 10F);
            this.RTB_CERT.ForeColor = Color.PaleGreen;
            this.RTB_CERT.Location = new System.Drawing.Point(108, 0);
            this.RTB_CERT.Name = "RTB_CERT";
            this.RTB_CERT.Size = new System.Drawing.Size(85, 29);
            this.RTB_CERT.TabIndex = 6;
            this.RTB_CERT.TabStop = true;
            this.RTB_CERT.Text = "Certificate";
            this.RTB_CERT.UseCompatibleTextRendering = true;
            this.RTB_CERT.UseVisualStyleBackColor = true;
            this.RTB_CERT.CheckedChanged += new System.EventHandler(this.RTB_CERT_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.label1.Size = new System.Drawing.Size(108, 29);
            this.label1.TabIndex = 5;
            this.label1.Text = "LOGIN-TYPE";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // PB1
            // 
            this.PB1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.PB1.BackColor = System.Drawing.Color.Transparent;
            this.PB1.Image = global::ObdeVik.Properties.Resources.SMGW_NEU;
            this.PB1.Location = new System.Drawing.Point(0, 0);
            this.PB1.Name = "PB1";
            this.PB1.Size = new System.Drawing.Size(660, 602);
            this.PB1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PB1.TabIndex = 2;
            this.PB1.TabStop = false;
            // 
            // P_Head
            // 
            this.P_Head.BackColor = System.Drawing.Color.Transparent;
            this.P_Head.BackgroundImage = global::ObdeVik.Properties.Resources.MenuVerlauf;
            this.P_Head.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.P_Head.Controls.Add(this.L_Title);
            this.P_Head.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_Head.Location = new System.Drawing.Point(0, 0);
            this.P_Head.Name = "P_Head";
            this.P_Head.Padding = new System.Windows.Forms.Padding(2);
            this.P_Head.Size = new System.Drawing.Size(1264, 60);
            this.P_Head.TabIndex = 0;
            // 
            // L_Title
            // 
            this.L_Title.AutoSize = true;
            this.L_Title.BackColor = System.Drawing.Color.Transparent;
            this.L_Title.Font = new System.Drawing.Font("Lucida Sans Unicode", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Title.ForeColor = Color.AliceBlue;
            this.L_Title.Location = new System.Drawing.Point(2, 0);
            this.L_Title.Name = "L_Title";
            this.L_Title.Size = new System.Drawing.Size(69, 35);
            this.L_Title.TabIndex = 1;
            this.L_Title.Text = "LOGIN";
            this.L_Title.UseCompatibleTextRendering = true;
            // 
            // UCLogIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.P_Body);
            this.Controls.Add(this.P_Head);
            this.Name = "UCLogIn";
            this.Size = new System.Drawing.Size(1264, 656);
            this.Load += new System.EventHandler(this.UCLogIn_Load);
            this.SizeChanged += new System.EventHandler(this.UCLogIn_SizeChanged);
            this.Leave += new System.EventHandler(this.UCLogIn_Leave);
            this.P_Body.ResumeLayout(false);
            this.P_Login.ResumeLayout(false);
            this.P_Connect.ResumeLayout(false);
            this.P_SmgwIp.ResumeLayout(false);
            this.P_SmgwIp.PerformLayout();
            this.P_UserPass.ResumeLayout(false);
            this.P_UserPass.PerformLayout();
            this.P_User.ResumeLayout(false);
            this.P_User.PerformLayout();
            this.P_CertPass.ResumeLayout(false);
            this.P_CertPass.PerformLayout();
            this.P_Cert.ResumeLayout(false);
            this.P_Cert.PerformLayout();
            this.P_Authentication.ResumeLayout(false);
            this.P_Authentication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB1)).EndInit();
            this.P_Head.ResumeLayout(false);
            this.P_Head.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
		private System.Windows.Forms.Panel P_Head;
		private System.Windows.Forms.Label L_Title;
		private System.Windows.Forms.Panel P_Body;
		private System.Windows.Forms.PictureBox PB1;
		private System.Windows.Forms.Panel P_Login;

		private System.Windows.Forms.Panel P_Connect;
		private System.Windows.Forms.Button B_Connect;
		private System.Windows.Forms.Panel P_SmgwIp;
		private System.Windows.Forms.TextBox TB_SMGWPort;
		private System.Windows.Forms.Label L_Trenn1;
		private System.Windows.Forms.TextBox TB_SMGWIp;
		private System.Windows.Forms.Label L_BoxIp;
		private System.Windows.Forms.TextBox TB_Cert;
		private System.Windows.Forms.Button B_Cert;
		private System.Windows.Forms.TextBox TB_CertPass;
		private System.Windows.Forms.Panel P_UserPass;
		private System.Windows.Forms.TextBox TB_UserPass;
		private System.Windows.Forms.Label L_UserPass;
		private System.Windows.Forms.Panel P_User;
		private System.Windows.Forms.TextBox TB_User;
		private System.Windows.Forms.Label L_User;
		private System.Windows.Forms.Panel P_CertPass;
		private System.Windows.Forms.Label L_CertPass;
		private System.Windows.Forms.Panel P_Cert;
		private System.Windows.Forms.Label L_Cert;
		private System.Windows.Forms.Button B_Key;
		private System.Windows.Forms.Panel P_Authentication;
		private System.Windows.Forms.RadioButton RTB_DIGEST;
		private System.Windows.Forms.RadioButton RTB_CERT;
		private System.Windows.Forms.Label label1;
	}
}
