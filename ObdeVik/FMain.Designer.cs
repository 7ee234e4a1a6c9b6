using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObdeVik
{
  partial class FMain
  {
    public Panel P_Body;
    public MenuStrip MenuLeiste;

    // menuleiste
    private ToolStripMenuItem MenuSystem;
    private ToolStripMenuItem MenuLog;
    private ToolStripMenuItem MenuNetwork;
    private ToolStripMenuItem MenuMeter;
    private ToolStripMenuItem MenuLogIn;

    private ToolStripMenuItem MenuApplication;
    private ToolStripMenuItem MenuSave;
    private ToolStripMenuItem MenuExit;
    private ToolStripMenuItem MenuInfo;
    private ToolStripMenuItem MenuOptions;

    // context menu
    public ContextMenuStrip CMSdgv;
    private ToolStripMenuItem MenuCMSCopy;
    public ToolTip toolTip;

    private ToolStripMenuItem MenuLogGraph;
    private ToolStripMenuItem MenuImport;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripSeparator toolStripSeparator3;
    private IContainer components;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem MenuLogTable;
    private ToolStripMenuItem MenuMeterStatus;
    private ToolStripMenuItem MenuMeterTable;
    private ToolStripMenuItem MenuMeterGraph;
    private PictureBox pictureBox1;
    private Panel StatusLeiste;
    private Label L_Job;
    private Panel P_Spacer;
    public Button B_Watch;
    private Panel PDownLeft;
    internal TextBox TB_Status;
    internal ProgressBar pFeed;
    public Button B_Abort;
    private Panel panel1;
    public Button B_Debug;

    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
      this.MenuLeiste = new System.Windows.Forms.MenuStrip();
      this.MenuApplication = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuSave = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.MenuImport = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuOptions = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.MenuInfo = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.MenuExit = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuSystem = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuLog = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuLogTable = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuLogGraph = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuNetwork = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuMeter = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuMeterTable = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuMeterGraph = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuMeterStatus = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuLogIn = new System.Windows.Forms.ToolStripMenuItem();
      this.P_Body = new System.Windows.Forms.Panel();
      this.CMSdgv = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.MenuCMSCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.StatusLeiste = new System.Windows.Forms.Panel();
      this.L_Job = new System.Windows.Forms.Label();
      this.P_Spacer = new System.Windows.Forms.Panel();
      this.B_Watch = new System.Windows.Forms.Button();
      this.PDownLeft = new System.Windows.Forms.Panel();
      this.TB_Status = new System.Windows.Forms.TextBox();
      this.pFeed = new System.Windows.Forms.ProgressBar();
      this.B_Abort = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.B_Debug = new System.Windows.Forms.Button();
      this.MenuLeiste.SuspendLayout();
      this.CMSdgv.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.StatusLeiste.SuspendLayout();
      this.P_Spacer.SuspendLayout();
      this.PDownLeft.SuspendLayout();
      this.SuspendLayout();
      // 
      // MenuLeiste
      // 
      this.MenuLeiste.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuApplication,
            this.MenuSystem,
            this.MenuLog,
            this.MenuNetwork,
            this.MenuMeter,
            this.MenuLogIn});
      this.MenuLeiste.Location = new System.Drawing.Point(0, 0);
      this.MenuLeiste.Name = "MenuLeiste";
      this.MenuLeiste.Size = new System.Drawing.Size(1264, 24);
      this.MenuLeiste.TabIndex = 0;
      this.MenuLeiste.Text = "menuStrip1";
      // 
      // MenuApplication
      // 
      this.MenuApplication.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSave,
            this.toolStripSeparator2,
            this.MenuImport,
            this.MenuOptions,
            this.toolStripSeparator3,
            this.MenuInfo,
            this.toolStripSeparator1,
            this.MenuExit});
      this.MenuApplication.Name = "MenuApplication";
      this.MenuApplication.Size = new System.Drawing.Size(80, 20);
      this.MenuApplication.Text = "Application";
      this.MenuApplication.MouseHover += new System.EventHandler(this.MenuApplication_MouseHover);
      // 
      // MenuSave
      // 
      this.MenuSave.Name = "MenuSave";
      this.MenuSave.ShortcutKeyDisplayString = "";
      this.MenuSave.Size = new System.Drawing.Size(133, 22);
      this.MenuSave.Text = "Save View";
      this.MenuSave.Click += new System.EventHandler(this.MenuSaveView_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(130, 6);
      // 
      // MenuImport
      // 
      this.MenuImport.Name = "MenuImport";
      this.MenuImport.ShortcutKeyDisplayString = "";
      this.MenuImport.Size = new System.Drawing.Size(133, 22);
      this.MenuImport.Text = "Import Log";
      this.MenuImport.Click += new System.EventHandler(this.MenuImport_Click);
      // 
      // MenuOptions
      // 
      this.MenuOptions.Name = "MenuOptions";
      this.MenuOptions.ShortcutKeyDisplayString = "";
      this.MenuOptions.Size = new System.Drawing.Size(133, 22);
      this.MenuOptions.Text = "Options";
      this.MenuOptions.Click += new System.EventHandler(this.MenuOptions_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(130, 6);
      // 
      // MenuInfo
      // 
      this.MenuInfo.Name = "MenuInfo";
      this.MenuInfo.ShortcutKeyDisplayString = "";
      this.MenuInfo.Size = new System.Drawing.Size(133, 22);
      this.MenuInfo.Text = "Info";
      this.MenuInfo.Click += new System.EventHandler(this.MenuInfo_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(130, 6);
      // 
      // MenuExit
      // 
      this.MenuExit.Name = "MenuExit";
      this.MenuExit.ShortcutKeyDisplayString = "";
      this.MenuExit.Size = new System.Drawing.Size(133, 22);
      this.MenuExit.Text = "Exit";
      this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
      // 
      // MenuSystem
      // 
      this.MenuSystem.Name = "MenuSystem";
      this.MenuSystem.Size = new System.Drawing.Size(57, 20);
      this.MenuSystem.Text = "System";
      this.MenuSystem.Click += new System.EventHandler(this.MenuSystem_Click);
      // 
      // MenuLog
      // 
      this.MenuLog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuLogTable,
            this.MenuLogGraph});
      this.MenuLog.Name = "MenuLog";
      this.MenuLog.Size = new System.Drawing.Size(39, 20);
      this.MenuLog.Text = "Log";
      this.MenuLog.Click += new System.EventHandler(this.MenuLog_Click);
      this.MenuLog.MouseHover += new System.EventHandler(this.MenuLog_MouseHover);
      // 
      // MenuLogTable
      // 
      this.MenuLogTable.Name = "MenuLogTable";
      this.MenuLogTable.Size = new System.Drawing.Size(106, 22);
      this.MenuLogTable.Text = "Table";
      this.MenuLogTable.Click += new System.EventHandler(this.MenuLogTable_Click);
      // 
      // MenuLogGraph
      // 
      this.MenuLogGraph.Name = "MenuLogGraph";
      this.MenuLogGraph.Size = new System.Drawing.Size(106, 22);
      this.MenuLogGraph.Text = "Graph";
      this.MenuLogGraph.Click += new System.EventHandler(this.MenuLogGraph_Click);
      // 
      // MenuNetwork
      // 
      this.MenuNetwork.Name = "MenuNetwork";
      this.MenuNetwork.Size = new System.Drawing.Size(64, 20);
      this.MenuNetwork.Text = "Network";
      this.MenuNetwork.Click += new System.EventHandler(this.MenuNetwork_Click);
      // 
      // MenuMeter
      // 
      this.MenuMeter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuMeterTable,
            this.MenuMeterGraph,
            this.MenuMeterStatus});
      this.MenuMeter.Name = "MenuMeter";
      this.MenuMeter.Size = new System.Drawing.Size(50, 20);
      this.MenuMeter.Text = "Meter";
      this.MenuMeter.Click += new System.EventHandler(this.MenuMeter_Click);
      this.MenuMeter.MouseHover += new System.EventHandler(this.MenuMeter_MouseHover);
      // 
      // MenuMeterTable
      // 
      this.MenuMeterTable.Name = "MenuMeterTable";
      this.MenuMeterTable.Size = new System.Drawing.Size(106, 22);
      this.MenuMeterTable.Text = "Table";
      this.MenuMeterTable.Click += new System.EventHandler(this.MenuMeterTable_Click);
      // 
      // MenuMeterGraph
      // 
      this.MenuMeterGraph.Name = "MenuMeterGraph";
      this.MenuMeterGraph.Size = new System.Drawing.Size(106, 22);
      this.MenuMeterGraph.Text = "Graph";
      this.MenuMeterGraph.Click += new System.EventHandler(this.MenuMeterGraph_Click);
      // 
      // MenuMeterStatus
      // 
      this.MenuMeterStatus.Name = "MenuMeterStatus";
      this.MenuMeterStatus.Size = new System.Drawing.Size(106, 22);
      this.MenuMeterStatus.Text = "Status";
      this.MenuMeterStatus.Click += new System.EventHandler(this.MenuMeterStatus_Click);
      // 
      // MenuLogIn
      // 
      this.MenuLogIn.Name = "MenuLogIn";
      this.MenuLogIn.Size = new System.Drawing.Size(74, 20);
      this.MenuLogIn.Text = "LogIn/Out";
      this.MenuLogIn.Click += new System.EventHandler(this.MenuLogIn_Click);
      // 
      // P_Body
      // 
      this.P_Body.BackgroundImage = global::ObdeVik.Properties.Resources.BodyVerlauf;
      this.P_Body.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.P_Body.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P_Body.Location = new System.Drawing.Point(0, 24);
      this.P_Body.Name = "P_Body";
      this.P_Body.Size = new System.Drawing.Size(1264, 653);
      this.P_Body.TabIndex = 1;
      // 
      // CMSdgv
      // 
      this.CMSdgv.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuCMSCopy});
      this.CMSdgv.Name = "CMSdgv";
      this.CMSdgv.Size = new System.Drawing.Size(170, 26);
      // 
      // MenuCMSCopy
      // 
      this.MenuCMSCopy.Name = "MenuCMSCopy";
      this.MenuCMSCopy.Size = new System.Drawing.Size(169, 22);
      this.MenuCMSCopy.Text = "Copy          Strg+C";
      this.MenuCMSCopy.Click += new System.EventHandler(this.MenuCMSCopy_Click);
      // 
      // toolTip
      // 
      this.toolTip.AutomaticDelay = 0;
      this.toolTip.AutoPopDelay = 5000;
      this.toolTip.InitialDelay = 100;
      this.toolTip.ReshowDelay = 0;
      this.toolTip.ShowAlways = true;
      this.toolTip.UseAnimation = false;
      this.toolTip.UseFading = false;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
      this.pictureBox1.Image = global::ObdeVik.Properties.Resources.Telvolorlogo;
      this.pictureBox1.Location = new System.Drawing.Point(1130, 0);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(135, 24);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 2;
      this.pictureBox1.TabStop = false;
      // 
      // StatusLeiste
      // 
      this.StatusLeiste.BackColor = System.Drawing.SystemColors.Control;
      this.StatusLeiste.Controls.Add(this.L_Job);
      this.StatusLeiste.Controls.Add(this.P_Spacer);
      this.StatusLeiste.Controls.Add(this.PDownLeft);
      this.StatusLeiste.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.StatusLeiste.Location = new System.Drawing.Point(0, 677);
      this.StatusLeiste.Margin = new System.Windows.Forms.Padding(0);
      this.StatusLeiste.Name = "StatusLeiste";
      this.StatusLeiste.Padding = new System.Windows.Forms.Padding(2);
      this.StatusLeiste.Size = new System.Drawing.Size(1264, 25);
      this.StatusLeiste.TabIndex = 3;
      // 
      // L_Job
      // 
      this.L_Job.AutoSize = true;
      this.L_Job.BackColor = System.Drawing.Color.Transparent;
      this.L_Job.Dock = System.Windows.Forms.DockStyle.Fill;
      this.L_Job.Location = new System.Drawing.Point(221, 2);
      this.L_Job.Name = "L_Job";
      this.L_Job.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
      this.L_Job.Size = new System.Drawing.Size(3, 16);
      this.L_Job.TabIndex = 11;
      // 
      // P_Spacer
      // 
      this.P_Spacer.Controls.Add(this.B_Watch);
      this.P_Spacer.Dock = System.Windows.Forms.DockStyle.Left;
      this.P_Spacer.Location = new System.Drawing.Point(200, 2);
      this.P_Spacer.Margin = new System.Windows.Forms.Padding(0);
      this.P_Spacer.Name = "P_Spacer";
      this.P_Spacer.Size = new System.Drawing.Size(21, 21);
      this.P_Spacer.TabIndex = 21;
      // 
      // B_Watch
      // 
      this.B_Watch.BackColor = System.Drawing.Color.Silver;
      this.B_Watch.BackgroundImage = global::ObdeVik.Properties.Resources._break;
      this.B_Watch.Dock = System.Windows.Forms.DockStyle.Left;
      this.B_Watch.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
      this.B_Watch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.B_Watch.ForeColor = System.Drawing.Color.Black;
      this.B_Watch.Location = new System.Drawing.Point(0, 0);
      this.B_Watch.Name = "B_Watch";
      this.B_Watch.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.B_Watch.Size = new System.Drawing.Size(21, 21);
      this.B_Watch.TabIndex = 18;
      this.B_Watch.TabStop = false;
      this.toolTip.SetToolTip(this.B_Watch, "watch last XML response");
      this.B_Watch.UseCompatibleTextRendering = true;
      this.B_Watch.UseVisualStyleBackColor = false;
      this.B_Watch.Click += new System.EventHandler(this.B_Watch_Click);
      // 
      // PDownLeft
      // 
      this.PDownLeft.BackColor = System.Drawing.Color.DimGray;
      this.PDownLeft.Controls.Add(this.TB_Status);
      this.PDownLeft.Controls.Add(this.pFeed);
      this.PDownLeft.Controls.Add(this.B_Abort);
      this.PDownLeft.Controls.Add(this.panel1);
      this.PDownLeft.Controls.Add(this.B_Debug);
      this.PDownLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.PDownLeft.Location = new System.Drawing.Point(2, 2);
      this.PDownLeft.Name = "PDownLeft";
      this.PDownLeft.Size = new System.Drawing.Size(198, 21);
      this.PDownLeft.TabIndex = 22;
      // 
      // TB_Status
      // 
      this.TB_Status.BackColor = System.Drawing.Color.DimGray;
      this.TB_Status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.TB_Status.Dock = System.Windows.Forms.DockStyle.Right;
      this.TB_Status.Font = new System.Drawing.Font("MS Reference Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TB_Status.ForeColor = System.Drawing.Color.White;
      this.TB_Status.Location = new System.Drawing.Point(153, 0);
      this.TB_Status.Margin = new System.Windows.Forms.Padding(0);
      this.TB_Status.MaxLength = 256;
      this.TB_Status.Name = "TB_Status";
      this.TB_Status.ReadOnly = true;
      this.TB_Status.Size = new System.Drawing.Size(45, 22);
      this.TB_Status.TabIndex = 23;
      this.TB_Status.TabStop = false;
      this.TB_Status.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // pFeed
      // 
      this.pFeed.Location = new System.Drawing.Point(48, 9);
      this.pFeed.Margin = new System.Windows.Forms.Padding(0);
      this.pFeed.Name = "pFeed";
      this.pFeed.Size = new System.Drawing.Size(99, 3);
      this.pFeed.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      this.pFeed.TabIndex = 20;
      this.pFeed.Visible = false;
      // 
      // B_Abort
      // 
      this.B_Abort.BackColor = System.Drawing.Color.White;
      this.B_Abort.BackgroundImage = global::ObdeVik.Properties.Resources.cross;
      this.B_Abort.Dock = System.Windows.Forms.DockStyle.Left;
      this.B_Abort.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
      this.B_Abort.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.B_Abort.ForeColor = System.Drawing.Color.Black;
      this.B_Abort.Location = new System.Drawing.Point(23, 0);
      this.B_Abort.Name = "B_Abort";
      this.B_Abort.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.B_Abort.Size = new System.Drawing.Size(21, 21);
      this.B_Abort.TabIndex = 17;
      this.B_Abort.TabStop = false;
      this.B_Abort.UseCompatibleTextRendering = true;
      this.B_Abort.UseVisualStyleBackColor = true;
      this.B_Abort.Click += new System.EventHandler(this.B_Abort_Click);
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel1.Location = new System.Drawing.Point(21, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(2, 21);
      this.panel1.TabIndex = 19;
      // 
      // B_Debug
      // 
      this.B_Debug.BackColor = System.Drawing.SystemColors.ControlDark;
      this.B_Debug.Dock = System.Windows.Forms.DockStyle.Left;
      this.B_Debug.FlatAppearance.BorderSize = 0;
      this.B_Debug.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.B_Debug.Location = new System.Drawing.Point(0, 0);
      this.B_Debug.Margin = new System.Windows.Forms.Padding(0);
      this.B_Debug.Name = "B_Debug";
      this.B_Debug.Size = new System.Drawing.Size(21, 21);
      this.B_Debug.TabIndex = 10;
      this.B_Debug.TabStop = false;
      this.B_Debug.UseVisualStyleBackColor = false;
      this.B_Debug.Click += new System.EventHandler(this.B_Debug_Click);
      // 
      // FMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.ClientSize = new System.Drawing.Size(1264, 702);
      this.Controls.Add(this.P_Body);
      this.Controls.Add(this.StatusLeiste);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.MenuLeiste);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.MenuLeiste;
      this.MinimumSize = new System.Drawing.Size(1024, 640);
      this.Name = "FMain";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Service Tool";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FMain_FormClosing);
      this.MenuLeiste.ResumeLayout(false);
      this.MenuLeiste.PerformLayout();
      this.CMSdgv.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.StatusLeiste.ResumeLayout(false);
      this.StatusLeiste.PerformLayout();
      this.P_Spacer.ResumeLayout(false);
      this.PDownLeft.ResumeLayout(false);
      this.PDownLeft.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
