/*
 * A modal options dialog that reads six settings from a SQLite settings store into its controls
 * when it is built. It writes the same six settings back only when it closes with DialogResult.OK.
 * The log-database path is supplied by the caller and read back through DbPath; this form never
 * stores it in the settings database. Timeout, CountLimit, MarkEntries and DbPath expose the
 * current control values, so the caller reads them after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeVik
{
   public class FOptions : Form
   {
      /// <summary>
      /// Settings store owned by the caller: read in the constructor and written in
      /// FOptions_FormClosing.
      /// </summary>
      private SQLiteDatabase sysDB;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Panel P_Timeout;
      private System.Windows.Forms.Label L_Timeout;
      private System.Windows.Forms.Panel P_Body;
      private System.Windows.Forms.Panel P_Bottom;
      private System.Windows.Forms.Button B_OK;
      private System.Windows.Forms.NumericUpDown NUD_Timeout;
      private System.Windows.Forms.Panel P_Dbpath;
      private System.Windows.Forms.Panel P_GraphSense;
      private System.Windows.Forms.TextBox TB_LogDBPath;
      private System.Windows.Forms.Label L_Dbpath;
      private System.Windows.Forms.Button B_SetLogDBPath;
      private System.Windows.Forms.Label L_GraphSense;
      private System.Windows.Forms.CheckBox CHB_ToolTip;
      private System.Windows.Forms.Panel P_GraphMaxSeries;
      private System.Windows.Forms.NumericUpDown NUD_MaxSeries;
      private System.Windows.Forms.Label L_GraphMaxSeries;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.CheckBox CHB_UsePem;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.CheckBox CHB_Mark;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.Windows.Forms.Panel panel3;
      private System.Windows.Forms.NumericUpDown NUD_CountLimit;
      private System.Windows.Forms.Label label3;

      //*********************************************************************************************************************************
      public FOptions(SQLiteDatabase _systemDB,
                      String logdbPath)
      {

         // Must run first, because every control field is null until InitializeComponent creates
         // it.
         InitializeComponent();

         sysDB = _systemDB;

         TB_LogDBPath.Text = logdbPath;

         // NumericUpDown rejects values outside Minimum..Maximum with ArgumentOutOfRangeException,
         // so stored values must lie within 20..600 here, 1..10000 for maxseries and 50..500 for
         // countlimit.
         NUD_Timeout.Value = sysDB.GetLongSetting(colOptions.tlstimeout);
         NUD_MaxSeries.Value = sysDB.GetLongSetting(colOptions.maxseries);
         CHB_ToolTip.Checked = sysDB.GetBoolSetting(colOptions.sensetooltip);
         CHB_UsePem.Checked = sysDB.GetBoolSetting(colOptions.usepemlogin);
         CHB_Mark.Checked = sysDB.GetBoolSetting(colOptions.markentry);
         NUD_CountLimit.Value = sysDB.GetLongSetting(colOptions.countlimit);
         
      }

      //0*********************************************************************************************************************************
      public Int32 Timeout
      {
         // The control holds seconds and callers get milliseconds, e.g. 45 gives 45000; the
         // maximum, 600, gives 600000, which fits Int32.
         get { return (Int32)NUD_Timeout.Value * 1000; }
      }

      public Int32 CountLimit
      {
         // Limited by the control to 50..500.
         get { return (Int32)NUD_CountLimit.Value; }
      }

      //0*********************************************************************************************************************************
      public Boolean MarkEntries
      {
         get { return CHB_Mark.Checked; }
      }

      //0*********************************************************************************************************************************
      public String DbPath
      {
         get { return TB_LogDBPath.Text; }
      }

      //0*********************************************************************************************************************************
      private void B_SetLogDBPath_Click(object sender, EventArgs e)
      {
         // Passes the path text box, the "db" extension and a dialog title to FileIO.ChooseFile;
         // DbPath returns whatever that text box then holds.
         FileIO.ChooseFile(TB_LogDBPath, "db", "Choose Log-Database File");
      }

      //0*********************************************************************************************************************************
      private void FOptions_FormClosing(object sender, FormClosingEventArgs e)
      {
         // Only B_OK sets DialogResult.OK, so closing any other way (title bar, Alt+F4) saves
         // nothing. The handler runs before the form is gone, so the control values are still
         // readable.
         if (DialogResult == DialogResult.OK)
         {
            sysDB.SetSetting(colOptions.tlstimeout, NUD_Timeout.Value.ToString());
            sysDB.SetSetting(colOptions.maxseries, NUD_MaxSeries.Value.ToString());
            // Booleans are stored as lowercase "true"/"false"; the numeric settings are stored as
            // decimal strings such as "100".
            sysDB.SetSetting(colOptions.sensetooltip, CHB_ToolTip.Checked.ToString().ToLower());
            sysDB.SetSetting(colOptions.usepemlogin, CHB_UsePem.Checked.ToString().ToLower());
            sysDB.SetSetting(colOptions.markentry, CHB_Mark.Checked.ToString().ToLower());
            sysDB.SetSetting(colOptions.countlimit, NUD_CountLimit.Value.ToString());
         }
      }

      //+*********************************************************************************************************************************
      protected override void Dispose(bool disposing)
      {
         // components owns toolTip1; the child controls are disposed by base.Dispose.
         if (disposing && (components != null))
            components.Dispose();

         base.Dispose(disposing);
      }

      //*********************************************************************************************************************************
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.P_Timeout = new System.Windows.Forms.Panel();
         this.NUD_Timeout = new System.Windows.Forms.NumericUpDown();
         this.L_Timeout = new System.Windows.Forms.Label();
         this.P_Body = new System.Windows.Forms.Panel();
         this.panel2 = new System.Windows.Forms.Panel();
         this.CHB_Mark = new System.Windows.Forms.CheckBox();
         this.label2 = new System.Windows.Forms.Label();
         this.panel1 = new System.Windows.Forms.Panel();
         this.CHB_UsePem = new System.Windows.Forms.CheckBox();
         this.label1 = new System.Windows.Forms.Label();
         this.P_GraphSense = new System.Windows.Forms.Panel();
         this.CHB_ToolTip = new System.Windows.Forms.CheckBox();
         this.L_GraphSense = new System.Windows.Forms.Label();
         this.P_GraphMaxSeries = new System.Windows.Forms.Panel();
         this.NUD_MaxSeries = new System.Windows.Forms.NumericUpDown();
         this.L_GraphMaxSeries = new System.Windows.Forms.Label();
         this.P_Dbpath = new System.Windows.Forms.Panel();
         this.TB_LogDBPath = new System.Windows.Forms.TextBox();
         this.B_SetLogDBPath = new System.Windows.Forms.Button();
         this.L_Dbpath = new System.Windows.Forms.Label();
         this.P_Bottom = new System.Windows.Forms.Panel();
         this.B_OK = new System.Windows.Forms.Button();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.panel3 = new System.Windows.Forms.Panel();
         this.label3 = new System.Windows.Forms.Label();
         this.NUD_CountLimit = new System.Windows.Forms.NumericUpDown();
         this.P_Timeout.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.NUD_Timeout)).BeginInit();
         this.P_Body.SuspendLayout();
         this.panel2.SuspendLayout();
         this.panel1.SuspendLayout();
         this.P_GraphSense.SuspendLayout();
         this.P_GraphMaxSeries.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.NUD_MaxSeries)).BeginInit();
         this.P_Dbpath.SuspendLayout();
         this.P_Bottom.SuspendLayout();
         this.panel3.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.NUD_CountLimit)).BeginInit();
         this.SuspendLayout();
         // 
         // P_Timeout
         // 
         this.P_Timeout.BackColor = System.Drawing.Color.Transparent;
         this.P_Timeout.Controls.Add(this.NUD_Timeout);
         this.P_Timeout.Controls.Add(this.L_Timeout);
         this.P_Timeout.Dock = System.Windows.Forms.DockStyle.Top;
         this.P_Timeout.Location = new System.Drawing.Point(10, 10);
         this.P_Timeout.Name = "P_Timeout";
         this.P_Timeout.Size = new System.Drawing.Size(424, 30);
         this.P_Timeout.TabIndex = 8;
         // 
         // NUD_Timeout
         // 
         this.NUD_Timeout.Dock = System.Windows.Forms.DockStyle.Left;
         this.NUD_Timeout.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.NUD_Timeout.Location = new System.Drawing.Point(180, 0);
         this.NUD_Timeout.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
         this.NUD_Timeout.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
         this.NUD_Timeout.Name = "NUD_Timeout";
         this.NUD_Timeout.Size = new System.Drawing.Size(72, 25);
         this.NUD_Timeout.TabIndex = 10;
         this.NUD_Timeout.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
         // 
         // L_Timeout
         // 
         this.L_Timeout.Dock = System.Windows.Forms.DockStyle.Left;
         this.L_Timeout.ForeColor = System.Drawing.Color.Black;
         this.L_Timeout.Location = new System.Drawing.Point(0, 0);
         this.L_Timeout.Name = "L_Timeout";
         this.L_Timeout.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
         this.L_Timeout.Size = new System.Drawing.Size(180, 30);
         this.L_Timeout.TabIndex = 8;
         this.L_Timeout.Text = "[TLS] REQUEST-TIMEOUT [s]:";
         // 
         // P_Body
         // 
         this.P_Body.BackgroundImage = global::ObdeVik.Properties.Resources.BodyVerlauf;
         this.P_Body.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.P_Body.Controls.Add(this.panel3);
         this.P_Body.Controls.Add(this.panel2);
         this.P_Body.Controls.Add(this.panel1);
         this.P_Body.Controls.Add(this.P_GraphSense);
         this.P_Body.Controls.Add(this.P_GraphMaxSeries);
         this.P_Body.Controls.Add(this.P_Dbpath);
         this.P_Body.Controls.Add(this.P_Bottom);
         this.P_Body.Controls.Add(this.P_Timeout);
         this.P_Body.Dock = System.Windows.Forms.DockStyle.Fill;
         this.P_Body.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.P_Body.Location = new System.Drawing.Point(0, 0);
         this.P_Body.Name = "P_Body";
         this.P_Body.Padding = new System.Windows.Forms.Padding(10);
         this.P_Body.Size = new System.Drawing.Size(444, 272);
         this.P_Body.TabIndex = 9;
         // 
         // panel2
         // 
         this.panel2.BackColor = System.Drawing.Color.Transparent;
         this.panel2.Controls.Add(this.CHB_Mark);
         this.panel2.Controls.Add(this.label2);
         this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel2.Location = new System.Drawing.Point(10, 160);
         this.panel2.Name = "panel2";
         this.panel2.Size = new System.Drawing.Size(424, 30);
         this.panel2.TabIndex = 15;
         // 
         // CHB_Mark
         // 
         this.CHB_Mark.AutoSize = true;
         this.CHB_Mark.Checked = true;
         this.CHB_Mark.CheckState = System.Windows.Forms.CheckState.Checked;
         this.CHB_Mark.Dock = System.Windows.Forms.DockStyle.Left;
         this.CHB_Mark.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.CHB_Mark.Location = new System.Drawing.Point(180, 0);
         this.CHB_Mark.Name = "CHB_Mark";
         this.CHB_Mark.Size = new System.Drawing.Size(15, 30);
         this.CHB_Mark.TabIndex = 11;
         this.toolTip1.SetToolTip(this.CHB_Mark, "En-/Disable marking of entries. Disable for faster performance. Default=Enabled");
         this.CHB_Mark.UseVisualStyleBackColor = true;
         // 
         // label2
         // 
         this.label2.Dock = System.Windows.Forms.DockStyle.Left;
         this.label2.ForeColor = System.Drawing.Color.Black;
         this.label2.Location = new System.Drawing.Point(0, 0);
         this.label2.Name = "label2";
         this.label2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.label2.Size = new System.Drawing.Size(180, 30);
         this.label2.TabIndex = 10;
         this.label2.Text = "[TABLE] MARK ENTRIES";
         this.toolTip1.SetToolTip(this.label2, "En-/Disable marking of entries. Disable for faster performance. Default=Enabled");
         // 
         // panel1
         // 
         this.panel1.BackColor = System.Drawing.Color.Transparent;
         this.panel1.Controls.Add(this.CHB_UsePem);
         this.panel1.Controls.Add(this.label1);
         this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel1.Location = new System.Drawing.Point(10, 130);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(424, 30);
         this.panel1.TabIndex = 14;
         // 
         // CHB_UsePem
         // 
         this.CHB_UsePem.AutoSize = true;
         this.CHB_UsePem.Dock = System.Windows.Forms.DockStyle.Left;
         this.CHB_UsePem.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.CHB_UsePem.Location = new System.Drawing.Point(180, 0);
         this.CHB_UsePem.Name = "CHB_UsePem";
         this.CHB_UsePem.Size = new System.Drawing.Size(15, 30);
         this.CHB_UsePem.TabIndex = 11;
         this.CHB_UsePem.UseVisualStyleBackColor = true;
         // 
         // label1
         // 
         this.label1.Dock = System.Windows.Forms.DockStyle.Left;
         this.label1.ForeColor = System.Drawing.Color.Black;
         this.label1.Location = new System.Drawing.Point(0, 0);
         this.label1.Name = "label1";
         this.label1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.label1.Size = new System.Drawing.Size(180, 30);
         this.label1.TabIndex = 10;
         this.label1.Text = "[LOGIN] USE PEM-FILES:";
         // 
         // P_GraphSense
         // 
         this.P_GraphSense.BackColor = System.Drawing.Color.Transparent;
         this.P_GraphSense.Controls.Add(this.CHB_ToolTip);
         this.P_GraphSense.Controls.Add(this.L_GraphSense);
         this.P_GraphSense.Dock = System.Windows.Forms.DockStyle.Top;
         this.P_GraphSense.Location = new System.Drawing.Point(10, 100);
         this.P_GraphSense.Name = "P_GraphSense";
         this.P_GraphSense.Size = new System.Drawing.Size(424, 30);
         this.P_GraphSense.TabIndex = 11;
         // 
         // CHB_ToolTip
         // 
         this.CHB_ToolTip.AutoSize = true;
         this.CHB_ToolTip.Dock = System.Windows.Forms.DockStyle.Left;
         this.CHB_ToolTip.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.CHB_ToolTip.Location = new System.Drawing.Point(180, 0);
         this.CHB_ToolTip.Name = "CHB_ToolTip";
         this.CHB_ToolTip.Size = new System.Drawing.Size(69, 30);
         this.CHB_ToolTip.TabIndex = 11;
         this.CHB_ToolTip.Text = "precise";
         this.CHB_ToolTip.UseVisualStyleBackColor = true;
         // 
         // L_GraphSense
         // 
         this.L_GraphSense.Dock = System.Windows.Forms.DockStyle.Left;
         this.L_GraphSense.ForeColor = System.Drawing.Color.Black;
         this.L_GraphSense.Location = new System.Drawing.Point(0, 0);
         this.L_GraphSense.Name = "L_GraphSense";
         this.L_GraphSense.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.L_GraphSense.Size = new System.Drawing.Size(180, 30);
         this.L_GraphSense.TabIndex = 10;
         this.L_GraphSense.Text = "[GRAPH] TOOLTIP-SENSITIVITY:";
         // 
         // P_GraphMaxSeries
         // 
         this.P_GraphMaxSeries.BackColor = System.Drawing.Color.Transparent;
         this.P_GraphMaxSeries.Controls.Add(this.NUD_MaxSeries);
         this.P_GraphMaxSeries.Controls.Add(this.L_GraphMaxSeries);
         this.P_GraphMaxSeries.Dock = System.Windows.Forms.DockStyle.Top;
         this.P_GraphMaxSeries.Location = new System.Drawing.Point(10, 70);
         this.P_GraphMaxSeries.Name = "P_GraphMaxSeries";
         this.P_GraphMaxSeries.Size = new System.Drawing.Size(424, 30);
         this.P_GraphMaxSeries.TabIndex = 13;
         // 
         // NUD_MaxSeries
         // 
         this.NUD_MaxSeries.Dock = System.Windows.Forms.DockStyle.Left;
         this.NUD_MaxSeries.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.NUD_MaxSeries.Location = new System.Drawing.Point(180, 0);
         this.NUD_MaxSeries.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
         this.NUD_MaxSeries.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.NUD_MaxSeries.Name = "NUD_MaxSeries";
         this.NUD_MaxSeries.Size = new System.Drawing.Size(72, 25);
         this.NUD_MaxSeries.TabIndex = 11;
         this.NUD_MaxSeries.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
         // 
         // L_GraphMaxSeries
         // 
         this.L_GraphMaxSeries.Dock = System.Windows.Forms.DockStyle.Left;
         this.L_GraphMaxSeries.ForeColor = System.Drawing.Color.Black;
         this.L_GraphMaxSeries.Location = new System.Drawing.Point(0, 0);
         this.L_GraphMaxSeries.Name = "L_GraphMaxSeries";
         this.L_GraphMaxSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
         this.L_GraphMaxSeries.Size = new System.Drawing.Size(180, 30);
         this.L_GraphMaxSeries.TabIndex = 10;
         this.L_GraphMaxSeries.Text = "[GRAPH] MAX NUM SERIES:";
         // 
         // P_Dbpath
         // 
         this.P_Dbpath.BackColor = System.Drawing.Color.Transparent;
         this.P_Dbpath.Controls.Add(this.TB_LogDBPath);
         this.P_Dbpath.Controls.Add(this.B_SetLogDBPath);
         this.P_Dbpath.Controls.Add(this.L_Dbpath);
         this.P_Dbpath.Dock = System.Windows.Forms.DockStyle.Top;
         this.P_Dbpath.Location = new System.Drawing.Point(10, 40);
         this.P_Dbpath.Name = "P_Dbpath";
         this.P_Dbpath.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
         this.P_Dbpath.Size = new System.Drawing.Size(424, 30);
         this.P_Dbpath.TabIndex = 10;
         // 
         // TB_LogDBPath
         // 
         this.TB_LogDBPath.Dock = System.Windows.Forms.DockStyle.Fill;
         this.TB_LogDBPath.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.TB_LogDBPath.Location = new System.Drawing.Point(180, 0);
         this.TB_LogDBPath.Name = "TB_LogDBPath";
         this.TB_LogDBPath.Size = new System.Drawing.Size(209, 25);
         this.TB_LogDBPath.TabIndex = 10;
         // 
         // B_SetLogDBPath
         // 
         this.B_SetLogDBPath.Dock = System.Windows.Forms.DockStyle.Right;
         this.B_SetLogDBPath.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
         this.B_SetLogDBPath.ForeColor = System.Drawing.Color.Black;
         this.B_SetLogDBPath.Location = new System.Drawing.Point(389, 0);
         this.B_SetLogDBPath.Name = "B_SetLogDBPath";
         this.B_SetLogDBPath.Size = new System.Drawing.Size(35, 26);
         this.B_SetLogDBPath.TabIndex = 17;
         this.B_SetLogDBPath.Text = "0";
         this.B_SetLogDBPath.UseVisualStyleBackColor = true;
         this.B_SetLogDBPath.Click += new System.EventHandler(this.B_SetLogDBPath_Click);
         // 
         // L_Dbpath
         // 
         this.L_Dbpath.Dock = System.Windows.Forms.DockStyle.Left;
         this.L_Dbpath.ForeColor = System.Drawing.Color.Black;
         this.L_Dbpath.Location = new System.Drawing.Point(0, 0);
         this.L_Dbpath.Name = "L_Dbpath";
         this.L_Dbpath.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
         this.L_Dbpath.Size = new System.Drawing.Size(180, 26);
         this.L_Dbpath.TabIndex = 9;
         this.L_Dbpath.Text = "[LOG] DATABASE-PATH:";
         // 
         // P_Bottom
         // 
         this.P_Bottom.BackColor = System.Drawing.Color.Transparent;
         this.P_Bottom.Controls.Add(this.B_OK);
         this.P_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.P_Bottom.Location = new System.Drawing.Point(10, 232);
         this.P_Bottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.P_Bottom.Name = "P_Bottom";
         this.P_Bottom.Size = new System.Drawing.Size(424, 30);
         this.P_Bottom.TabIndex = 9;
         // 
         // B_OK
         // 
         this.B_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.B_OK.Dock = System.Windows.Forms.DockStyle.Right;
         this.B_OK.Location = new System.Drawing.Point(337, 0);
         this.B_OK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.B_OK.Name = "B_OK";
         this.B_OK.Size = new System.Drawing.Size(87, 30);
         this.B_OK.TabIndex = 8;
         this.B_OK.Text = "&OK";
         // 
         // panel3
         // 
         this.panel3.BackColor = System.Drawing.Color.Transparent;
         this.panel3.Controls.Add(this.NUD_CountLimit);
         this.panel3.Controls.Add(this.label3);
         this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel3.Location = new System.Drawing.Point(10, 190);
         this.panel3.Name = "panel3";
         this.panel3.Size = new System.Drawing.Size(424, 30);
         this.panel3.TabIndex = 16;
         // 
         // label3
         // 
         this.label3.Dock = System.Windows.Forms.DockStyle.Left;
         this.label3.ForeColor = System.Drawing.Color.Black;
         this.label3.Location = new System.Drawing.Point(0, 0);
         this.label3.Name = "label3";
         this.label3.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.label3.Size = new System.Drawing.Size(180, 30);
         this.label3.TabIndex = 10;
         this.label3.Text = "[TABLE] \'ALL\' REQUEST COUNT";
         this.toolTip1.SetToolTip(this.label3, "Count value for continuous \'all\' request. Default=100");
         // 
         // NUD_CountLimit
         // 
         this.NUD_CountLimit.Dock = System.Windows.Forms.DockStyle.Left;
         this.NUD_CountLimit.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.NUD_CountLimit.Location = new System.Drawing.Point(180, 0);
         this.NUD_CountLimit.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
         this.NUD_CountLimit.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
         this.NUD_CountLimit.Name = "NUD_CountLimit";
         this.NUD_CountLimit.Size = new System.Drawing.Size(72, 25);
         this.NUD_CountLimit.TabIndex = 12;
         this.toolTip1.SetToolTip(this.NUD_CountLimit, "Count value for continuous \'all\' request. Default=100");
         this.NUD_CountLimit.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
         // 
         // FOptions
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(444, 272);
         this.Controls.Add(this.P_Body);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.MinimumSize = new System.Drawing.Size(450, 270);
         this.Name = "FOptions";
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "OPTIONS";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FOptions_FormClosing);
         this.P_Timeout.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.NUD_Timeout)).EndInit();
         this.P_Body.ResumeLayout(false);
         this.panel2.ResumeLayout(false);
         this.panel2.PerformLayout();
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         this.P_GraphSense.ResumeLayout(false);
         this.P_GraphSense.PerformLayout();
         this.P_GraphMaxSeries.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.NUD_MaxSeries)).EndInit();
         this.P_Dbpath.ResumeLayout(false);
         this.P_Dbpath.PerformLayout();
         this.P_Bottom.ResumeLayout(false);
         this.panel3.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.NUD_CountLimit)).EndInit();
         this.ResumeLayout(false);

      }

   }
}
