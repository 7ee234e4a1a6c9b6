/*
 * Hosts the main window. It owns the TLS manager, a settings database and a per-device data
 * database, plus a single view docked in P_Body that menu clicks swap through LoadUserControl.
 * Views receive the form and call back into it: SendRequest sends requests over TLS, LogAndStatus
 * logs and shows the job text, and EnableButton with IsCorrect validates input boxes by tag or
 * AccessibleDescription. Startup reads the timeout, count limit and marking settings and opens the
 * login view. Closing disconnects, closes the active view, releases the databases and the TLS
 * server, and deletes temporary files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.Drawing;

namespace ObdeVik
{
  // main class for interacting with other user controls 
  public partial class FMain : Form
  {
    /// <summary>
    /// Created in the constructor and set to null while closing; IsConnected and most handlers
    /// dereference it.
    /// </summary>
    public TlsMgr     tlsMgr;
    private UCLogIn      uclogin;
    private UCSystem     ucsystem;
    private UCLogTable   uclogtable;
    private UCLogGraph   ucloggraph;
    private UCMeterTable ucmetertable;
    private UCMeterGraph ucmetergraph;
    private UCMeterStatus ucmeterstatus;
    private UCNetwork    ucnetwork;
    /// <summary>
    /// The one view currently shown in P_Body. The per-type fields above keep the last instance
    /// built for each type, and LoadUserControl disposes this one when it switches away.
    /// </summary>
    private UserControl  uccurrent;
    /// <summary>
    /// dataDB points at a per-device file or one chosen in the options dialog; systemDB holds the
    /// application settings in settings.db.
    /// </summary>
    public SQLiteDatabase dataDB;
    public SQLiteDatabase systemDB;

    /// <summary>
    /// Reading asks the TLS manager. Writing stores nothing and only colors the debug button, blue
    /// for true and gray for false.
    /// </summary>
    public bool IsConnected
    { 
      get { return tlsMgr.Connected; } 
      set
      {
        if (B_Debug != null)
        {
          B_Debug.BackColor = value ? Color.DodgerBlue : Color.Gray;
        }
      } 
    }

    public string Job                    { get { return L_Job.Text; }                         set { L_Job.Text = value; } }
    public string Status                 { get { return TB_Status.Text; }                     set { TB_Status.Text = value; } }
    /// <summary>
    /// Reading reports only P_Body's state; writing sets both the menu bar and P_Body.
    /// </summary>
    public bool   EnDisableUI            { get { return P_Body.Enabled; }                     set { MenuLeiste.Enabled = value; P_Body.Enabled = value; } }
    /// <summary>
    /// True unless the application title contains "consumer" in any letter case.
    /// </summary>
    public bool IsServiceTool            { get { return false == FileIO.APP_ATTRIBUTE_TITLE.ToLower().Contains("consumer"); } }
    public bool IsHGP30 { get; set; }

    public bool bIsAborted { get; set; }

    /// <summary>
    /// bDoMark and iCountLimit are loaded from settings at startup and replaced when the options
    /// dialog closes with OK.
    /// </summary>
    public bool bDoMark { get; private set; }
    public int iCountLimit { get; private set; }

    public FMain()
    {
      // Controls must exist before the menu visibility and other properties below are set.
      InitializeComponent();
      ExtControl.DoubleBufferRecursive(this, true);
      this.Icon = FileIO.CORPORATE_ICON;
      this.Text = FileIO.APP_NAME + " V" + FileIO.APP_ATTRIBUTE_VERSION;
      FileIO.CheckOrCreateDir(FileIO.PATH_STORE);
      FileIO.CheckOrCreateApplicationFiles(new List<string>() {"pem","xml"});
      this.IsHGP30 = false;
      this.MenuNetwork.Visible = true;
      this.MenuMeterStatus.Visible = true;
      this.MenuMeterTable.Visible = false;
      this.MenuMeterGraph.Visible = false;

      // The OpenSSL library is initialised before the TLS manager is built, and settings.db is
      // opened before any setting is read.
      OpenSSL.Library.Init();
      tlsMgr             = new TlsMgr(this);
      dataDB             = new SQLiteDatabase();
      systemDB           = new SQLiteDatabase();
      systemDB.Init(FileIO.PATH_STORE + "settings.db", true);

      // The stored timeout is in seconds. Only 1 to 600 seconds (1000 to 600000 ms) replace the
      // manager's own value, so 30 becomes 30000, while 0 or 700 leave the default in place.
      int timeout = (int)systemDB.GetLongSetting(colOptions.tlstimeout) * 1000;
      if(timeout <= 600000 && timeout >= 1000)
      {
        tlsMgr.Timeout = timeout;
      }

      iCountLimit = (int)systemDB.GetLongSetting(colOptions.countlimit);
      bDoMark = systemDB.GetBoolSetting(colOptions.markentry);

      // The tooltip dictionary is filled before the first view is created.
      SetupTooltips();
      LoadUserControl(UC.LogIn); // this will call "UpdateLogInType()" of the usercontrol
    }

    public void UpdateDatabasePath(string deviceid)
    {
      // Switches dataDB to a file in the store folder named after the device id.
      dataDB.Init(FileIO.PATH_STORE + deviceid + ".db", false);
    }

    /// <summary>
    /// Shuts down in order. It disconnects, lets the login or graph view save its state, releases
    /// both databases, and stops the timer and server before dropping the TLS references. Temporary
    /// files go last.
    /// </summary>
    private void FMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      this.tlsMgr.DoDisconnect();
      if (this.uccurrent != null)
      {
        if(this.uccurrent == this.uclogin)
        {
          this.uclogin.OnClose();
        }
        if(this.uccurrent == this.ucloggraph)
        {
          this.ucloggraph.OnClose();
        }
        if(this.uccurrent == this.ucmetergraph)
        {
          this.ucmetergraph.OnClose();
        }
      }
      dataDB.Deinit();
      systemDB.Deinit();

      tlsMgr.StopTLSTimer();
      tlsMgr.tlsServer.StopServer();
      tlsMgr.tlsServer = null;
      tlsMgr = null;
      FileIO.DeleteTemporaryToolFiles();
      this.Dispose();
    }

    // writes content out to the logfile, assignes the content to the job/status label and returns result of the messagebox 
    public DialogResult LogAndStatus(string text, MessageBoxIcon severity = MessageBoxIcon.Asterisk)
    {
      // The dialog result comes from the TLS manager's logger and lets callers, such as the
      // connection feedback, act on the user's answer.
      DialogResult dr = tlsMgr.Log(text, severity);
      this.Job = text;
      return dr;
    }

    #region MENU

    private void MenuLog_Click(object sender, EventArgs e)
    {
    }

    private void MenuLogGraph_Click(object sender, EventArgs e)
    {
      LoadUserControl(UC.LogGraph);
    }

    private void MenuLogTable_Click(object sender, EventArgs e)
    {
      LoadUserControl(UC.LogTable);      
    }

    private void MenuMeter_Click(object sender, EventArgs e)
    {
    }

    private void MenuMeterStatus_Click(object sender, EventArgs e)
    {
      LoadUserControl(UC.MeterStatus);
    }

    private void MenuMeterTable_Click(object sender, EventArgs e)
    {
      LoadUserControl(UC.MeterTable);
    }

    private void MenuMeterGraph_Click(object sender, EventArgs e)
    {
      LoadUserControl(UC.MeterGraph);
    }

    private void MenuSystem_Click(object sender, EventArgs e)
    {
      LoadUserControl(UC.System);
    }

    private void MenuNetwork_Click(object sender, EventArgs e)
    {
      LoadUserControl(UC.Network);
    }

    private void MenuLogIn_Click(object sender, EventArgs e)
    {
      if (IsConnected)
      {
        if (DialogResult.Yes == MessageBox.Show("Are you sure to logout?", "Confirm logout", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        {
          DoLogout();
        }
      }
      else
      {
        DoLogout();
      }
    }

    private void MenuSaveView_Click(object sender, EventArgs e)
    {
      // The current view's ToString text, encoded as Windows-1252, is offered as a csv file; on
      // success the user may open the last saved file.
      if (FileIO.SaveDialog(uccurrent.ToString().AsBytes1252(), FileIO.DIR_START, "csv", "Save File", null))
      {
        this.LogAndStatus("file saved");
        if (DialogResult.Yes == MessageBox.Show("File saved.\n\nOpen saved file now?", "Open saved file?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        {
          FileIO.OpenFile(FileIO.FILEPATH_LASTFILE);
        }
      }
      else
      {
        this.LogAndStatus("file not saved", MessageBoxIcon.Exclamation);
      }
    }

    private void MenuImport_Click(object sender, EventArgs e)
    {
      FImport f = new FImport(this);
      f.ShowDialog();

      // The cast below holds because MenuLogGraph_Click has just made a UCLogGraph the current
      // view.
      if(f.NavigateToGraph)
      {
        MenuLogGraph_Click(null,null);
        ((UCLogGraph)uccurrent).CB_Domain.Text = "import";
      }
    }

    private void MenuOptions_Click(object sender, EventArgs e)
    {
      // The dialog edits settings in systemDB and is seeded with the current data database path.
      FOptions f = new FOptions(systemDB, this.dataDB.DatabasePath);
      if (DialogResult.OK == f.ShowDialog())
      {
        tlsMgr.Timeout = f.Timeout;
        iCountLimit = f.CountLimit;
        bDoMark = f.MarkEntries;
        if (!string.IsNullOrEmpty(f.DbPath))
        {
          // An empty path keeps the current data database.
          dataDB.Init(f.DbPath, false);
        }
        if (uccurrent == this.uclogin)
        {
          // The login view is refreshed so it reflects the changed options.
          this.uclogin.UpdateLogInType();
        }
      }
    }

    private void MenuInfo_Click(object sender, EventArgs e)
    {
      using (FInfoBox f = new FInfoBox(Properties.Resources.Changelog, true)) { f.ShowDialog(); }
    }

    private void MenuExit_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// These hover handlers open the drop-downs without a click.
    /// </summary>
    private void MenuLog_MouseHover(object sender, EventArgs e)
    {
      MenuLog.ShowDropDown();
    }

    private void MenuMeter_MouseHover(object sender, EventArgs e)
    {
      MenuMeter.ShowDropDown();
    }

    private void MenuApplication_MouseHover(object sender, EventArgs e)
    {
      MenuApplication.ShowDropDown();
    }

    #endregion

    public void DoLogout()
    {
      // Disconnects first, then rebuilds the login view from scratch.
      tlsMgr.DoDisconnect();
      LoadUserControl(UC.LogIn); // this will call "UpdateLogInType()" of the usercontrol
    }

    private enum UC
    {
      LogIn,
      System,
      LogTable,
      LogGraph,
      MeterTable,
      MeterGraph,
      MeterStatus,
      Network
    }

    /// <summary>
    /// Every switch builds a new control instance, so a view never keeps state from an earlier
    /// visit. The previous control is removed from P_Body and disposed.
    /// </summary>
    private void LoadUserControl(UC id)
    {
      Job = "";
      // Mono raises no Leave for a removed view, so the login view saves its settings here
      if (uccurrent != null && uccurrent == uclogin) uclogin.OnClose();
      // The view is removed from P_Body before it is disposed.
      P_Body.Controls.Clear();
      if (uccurrent != null) uccurrent.Dispose();

      switch (id)
      {
        case UC.System:
          ucsystem = new UCSystem(this); uccurrent = ucsystem; break;
        case UC.LogTable:
          uclogtable = new UCLogTable(this); uccurrent = uclogtable; break;
        case UC.LogGraph:
          ucloggraph = new UCLogGraph(this); uccurrent = ucloggraph; break;
        case UC.MeterStatus:
          ucmeterstatus = new UCMeterStatus(this); uccurrent = ucmeterstatus; break;
        case UC.MeterTable:
          ucmetertable = new UCMeterTable(this); uccurrent = ucmetertable; break;
        case UC.MeterGraph:
          ucmetergraph = new UCMeterGraph(this); uccurrent = ucmetergraph; break;
        case UC.Network:
          ucnetwork = new UCNetwork(this); uccurrent = ucnetwork; break;
        // UC.LogIn has no case of its own and lands here, as would any other value.
        default: 
          uclogin = new UCLogIn(this); uccurrent = uclogin; break;
      }

      // The new view fills P_Body and takes focus.
      uccurrent.Dock = DockStyle.Fill;
      P_Body.Controls.Add(uccurrent);
      uccurrent.Focus();
    }

    public void SendRequest(string req, string dataToSend = "")
    {
      Job = req.Replace("&", "&&"); // fix for label passthrough to show ampersands
      // The progress bar stays visible until OnResponse or the connection feedback hides or resets
      // it.
      pFeed.Visible = true;
      Application.DoEvents();
      if (tlsMgr.Connected)
      {
        // The device id is read from the login view's CustomDeviceId.
        tlsMgr.DoSendRequest(req, dataToSend, uclogin.CustomDeviceId);
      }
      else
      {
        this.LogAndStatus("Can't send request, TLS not connected!", MessageBoxIcon.Exclamation);
        // Reusing the feedback callback with the manager disconnected takes its not-connected
        // path, which may ask to switch to the login view.
        tlsMgr.OnConnectionFeedback(""); // will disable progressbar, enable ui, etc.
      }
    }

    private void B_Debug_Click(object sender, EventArgs e)
    {
      tlsMgr.ShowLog();
    }

    private void B_Abort_Click(object sender, EventArgs e)
    {
      // Raises the abort flag for other code to read, then undoes the busy state: progress bar,
      // countdown, timer, UI lock and job text.
      bIsAborted = true;

      pFeed.Visible = false;
      Status = "";
      tlsMgr.StopTLSTimer();
      EnDisableUI = true;
      Job = "";
    }

    private void B_Watch_Click(object sender, EventArgs e)
    {
      // Shows the last received content only when the manager still exists and holds some.
      if (tlsMgr != null && !tlsMgr.InContent.IsNullOrEmpty())
      {
        XmlIO.ShowXml("last response", tlsMgr.InContent, false);
      }
    }

    private void MenuCMSCopy_Click(object sender, EventArgs e)
    {
      // SourceControl is the control the context menu was opened on, cast here to a grid.
      ExtDataGridView.Copy((DataGridView)CMSdgv.SourceControl);
    }

    // reads the modified textbox and checks if textbox-contents are correct regarding tag/description and accessibledescription
    public void EnableButton(Button b, List<TextBox> listTb)
    {
      bool allmatch = true;
      foreach (TextBox tb in listTb)
      {
        string tag = tb.Tag == null ? "" : (tb.Tag).ToString();
        string input = tb.Text;
        string description = tb.AccessibleDescription;
        bool ismatch = this.IsCorrect(tag, input, description);
        tb.ForeColor = ismatch ? Color.Black : Color.Red;
        // The loop never stops early, so every box gets its color even after a failure; an empty
        // list leaves the button enabled.
        allmatch = allmatch & ismatch;
      }
      b.Enabled = allmatch;
    }

    Dictionary<string, string> dic;
    private void SetupTooltips()
    {
      // Dictionary.Add throws on a repeated key, so this runs once, from the constructor.
      dic = new Dictionary<string, string>();
      dic.Add("device-id", "Device id of smgw - this should be the same as on the front label of smgw, below the barcode");
      dic.Add("device-id-hex", "Device id in hex notation located on the left side of the front label");
      dic.Add("han-protocol", "The protocol version, that is used for the HAN-interface (in picture: H)");
      dic.Add("hw-id", "Hardware version of this smgw");
      dic.Add("kernel", "Operating system uses the given linux kernel version");
      dic.Add("os", "Current RENVOVEL version for this operating system");
      dic.Add("serial-number", "Serial number of smgw located on the side label");
      dic.Add("smgw", "Current version of running application");
      dic.Add("wan-protocol", "The protocol version, that is used for WAN-interface (in picture: W)");
      dic.Add("xsd", "Verification definition version for transfered profiles");
      dic.Add("lmn-id", "Local meter identification (Server-ID)");
      dic.Add("address", "Local meter technical address");
      dic.Add("protocol", "Protocol format for data exchange from meter");
      dic.Add("manufactor", "3 character manufactor abbrevation");
      dic.Add("medium", "Technical coding used for meter medium");
      dic.Add("configured", "Shows whether meter is configured");
      dic.Add("connected", "Shows whether meter is connected/in range");
      dic.Add("count", "Count of actual used slots in the list of stored entries");
      dic.Add("max", "Maximum number of slots in the list of stored entries");
      dic.Add("stored", "Consecutive index of stored entries in the list over time");
      dic.Add("first", "Date-Time of the oldest saved entry in the list");
      dic.Add("last", "Date-Time of the youngest saved entry in the list");
      dic.Add("memory", "Memory usage of storage list");
      dic.Add("evpid", "Enter EVP-Id");
      dic.Add("openssl", "Used OpenSSL version");
    }

    public string GetTooltipInfo(string key)
    {
      string ret = "";
      // Unknown keys yield an empty string.
      if (dic.TryGetValue(key, out ret)) { return ret; } else { return ""; }
    }

    //------------------------------------------------------------
    // use tag and description as lookup parameter for the check-mechanism, and only tag for label text print
    public bool IsCorrect(string tag, string input, string description)
    {
      bool ret = true;
      // Empty input is accepted at once for gateway, interval and any tag starting with "server".
      // Other empty input goes on to the rules, where length-ranged patterns such as user or pin
      // accept it and ip or text reject it.
      if (input == "") {if (tag == "gateway" || tag.StartsWith("server") || tag == "interval") return ret;}
      // The first matching rule decides, mostly by tag or description. For example, priority
      // accepts 255 but not 256; delay wants one to three digits plus one of s, m, h, d, as in
      // 15m, and duration also allows inf. Interval must parse to 0..86400. A hostname starting
      // with EDNT must be 14 characters; otherwise it may be up to 18 uppercase hex digits.
      if ((tag == "user")     || (description == "user"))      { ret = System.Text.RegularExpressions.Regex.Match(input, @"^[A-Za-z0-9_@\.\-]{0,255}$").Success; }
      else
      if ((tag == "password") || (description == "password"))  { ret = System.Text.RegularExpressions.Regex.Match(input, @"^[A-Za-z0-9_!%,:=~'@\-\+\*\.\?\[\]\{\}\^]{0,255}$").Success; }
      else
      if ((tag == "pin")      || (description == "pin"))       { ret = System.Text.RegularExpressions.Regex.Match(input, @"^[0-9]{0,4}$").Success; }
      else
      if ((tag == "providerid")||(description == "providerid")){ ret = System.Text.RegularExpressions.Regex.Match(input, @"^[0-9]{0,6}$").Success; }
      else
      if (tag == "hostname")                                   { if (input.StartsWith("EDNT")) ret = System.Text.RegularExpressions.Regex.Match(input, @"^([A-F0-9]{1}[A-Z]{3}[A-F0-9]{2}[0-9]{8})$").Success; else ret = System.Text.RegularExpressions.Regex.Match(input, @"^[0-9A-F]{0,18}$").Success; }
      else
      if ((tag == "hexstring")||(description == "hexstring"))  { ret = System.Text.RegularExpressions.Regex.Match(input, @"^[0-9A-F]{0,18}$").Success; }
      else
      if ((tag == "delay")    || (description == "delay"))     { ret = System.Text.RegularExpressions.Regex.Match(input, @"^([0-9]{1,3}[smhd]{1})$").Success; } // valid for timeX
      else
      if ((tag == "duration") || (description == "duration"))  { ret = System.Text.RegularExpressions.Regex.Match(input, @"^([0-9]{1,3}[smhd]{1}|inf)$").Success ; } // valid for logger.duration
      else
      if ((tag == "priority") || (description == "priority"))  { ret = System.Text.RegularExpressions.Regex.Match(input, @"^([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-5])$").Success ; } // 0 - 255 
      else
      if ((tag == "integer")  || (description == "integer"))   { ret = ExtString.IsValidInt32(input); } 
      else
      if ((tag == "port")     || (description == "ushort"))    { ret = ExtString.IsValidUshort(input); }
      else
      if ((tag == "ip")       || (description == "ip"))        { ret = System.Text.RegularExpressions.Regex.Match(input, @"^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)){3}$").Success; }
      else
      if (description == "text")                               { ret = input.Length > 0; }
      else
      if (tag == "evpid")                                      { return System.Text.RegularExpressions.Regex.Match(input, @"^[A-Za-z0-9\.\-]{0,255}$").Success; }
      else
      if (tag == "interval" || description == "interval")      { int inp = 0; if (int.TryParse(input, out inp)) ret = (inp < 0 ||inp > 86400) ? false : true; else ret = false; } // 0 - 86400 
      else                                                     { ret = true; }
      // Any tag or description that no rule names counts as valid.
      return ret;                                         
    }

    //---------------------
    // use the given DateTimePicker 'predefined' and fill the other ones with corresponding values
    public bool SelectDateTimePredefined(ComboBox predefined, DateTimePicker from, DateTimePicker to, CheckBox cfrom, CheckBox cto)
    {
      // True is returned only for empty text, with nothing changed. Every other text, recognised
      // or not, returns false after each picker's Enabled flag follows its checkbox.
      if (string.IsNullOrEmpty(predefined.Text))
      {
        return true;
      }
      else
      if (predefined.Text == "Today")
      {
        // Today starts at midnight with an open end.
        from.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        cfrom.Checked = true;
        cto.Checked = false;
      }
      else
      if (predefined.Text == "Yesterday")
      {
        // Yesterday runs from yesterday's midnight to today's midnight; the "Last N Days" branches
        // move from back N days in the same way.
        to.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        from.Value = to.Value.AddDays(-1);
        cto.Checked = true;
        cfrom.Checked = true;
      }
      else
      if (predefined.Text == "Last 3 Days")
      {
        to.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        from.Value = to.Value.AddDays(-3);
        cto.Checked = true;
        cfrom.Checked = true;
      }
      else
      if (predefined.Text == "Last 5 Days")
      {
        to.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        from.Value = to.Value.AddDays(-5);
        cto.Checked = true;
        cfrom.Checked = true;
      }
      else
      if (predefined.Text == "Last 7 Days")
      {
        to.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        from.Value = to.Value.AddDays(-7);
        cto.Checked = true;
        cfrom.Checked = true;
      }
      else
      if (predefined.Text == "This Week")
      {
        from.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        int addDays = 0;
        // The offsets step back to Monday, e.g. Thursday gives -3 and Sunday -6, so a week starts
        // on Monday.
        switch (DateTime.Now.DayOfWeek)
        {
          case DayOfWeek.Friday: addDays = -4; break;
          case DayOfWeek.Monday: addDays = 0; break;
          case DayOfWeek.Saturday: addDays = -5; break;
          case DayOfWeek.Sunday: addDays = -6; break;
          case DayOfWeek.Thursday: addDays = -3; break;
          case DayOfWeek.Tuesday: addDays = -1; break;
          case DayOfWeek.Wednesday: addDays = -2; break;
        }
        from.Value = from.Value.AddDays(addDays);
        // The end is the current time, but its checkbox is cleared, so the upper bound stays open.
        to.Value = DateTime.Now;
        cto.Checked = false;
        cfrom.Checked = true;
      }
      else
      if (predefined.Text == "Last Week")
      {
        to.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        int addDays = 0;
        switch (DateTime.Now.DayOfWeek)
        {
          case DayOfWeek.Friday: addDays = -4; break;
          case DayOfWeek.Monday: addDays = 0; break;
          case DayOfWeek.Saturday: addDays = -5; break;
          case DayOfWeek.Sunday: addDays = -6; break;
          case DayOfWeek.Thursday: addDays = -3; break;
          case DayOfWeek.Tuesday: addDays = -1; break;
          case DayOfWeek.Wednesday: addDays = -2; break;
        }
        // To becomes this week's Monday midnight, and from becomes the Monday before it.
        to.Value = to.Value.AddDays(addDays);
        from.Value = to.Value.AddDays(-7);
        cto.Checked = true;
        cfrom.Checked = true;
      }
      else
      if (predefined.Text == "This Month")
      {
        // This Month starts on the first of the current month with an open end.
        from.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        to.Value = DateTime.Now;
        cto.Checked = false;
        cfrom.Checked = true;
      }
      else
      if (predefined.Text == "Last Month")
      {
        // Last Month spans from the first of the previous month to the first of the current one;
        // AddMonths handles the step from January back to December.
        to.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        from.Value = to.Value.AddMonths(-1);
        cto.Checked = true;
        cfrom.Checked = true;
      }
      else
      if (predefined.Text == "all")
      {
        // "all" clears both bounds and leaves the picker values as they were.
        cto.Checked = false;
        cfrom.Checked = false;
      }
      // Disabled pickers show which bounds are unused.
      from.Enabled = cfrom.Checked;
      to.Enabled = cto.Checked;
      return false;
    }
  }
}
