/*
 * A WinForms control that shows stored meter records for one meter and tariff list in a grid and
 * draws four UCGraph charts from the same local table. Every filter control calls DoUpdate, which
 * reloads the grid through UpdateDGV and, when automatic redraw is checked, redraws each graph and
 * aligns their time axes. New data arrives when the CONTINUE timer fires: ReqMgr sends a
 * GETEVPQUERY request, and on success UpdateView parses the XML response, writes one row per
 * record in a transaction, and calls DoUpdate. The wait flag blocks nested updates and width
 * saving while the code itself changes controls. The firstDraw flag makes the first redraw give
 * each graph an OBIS id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Xml;
using System.Data.SQLite;


namespace ObdeVik
{
    /**
		<summary>A custom UserControl. Fetches and graphs meter data by using UCGraph.cs.</summary>
	*/
    public class UCMeterGraph : UserControl
    {
        /// <summary>
        /// The main form, which supplies the system and data databases, the TLS manager, the menu
        /// bar, the grid context menu and the status text.
        /// </summary>
        FMain parent;
        /// <summary>
        /// The four graphs in panel order P_1 to P_4, filled once by LoadGraphControls. OnClose,
        /// DoFirstDraw, DoUpdate and CommonTimespan all walk this list in that order.
        /// </summary>
        List<UCGraph> listGraph;

        /// <summary>
        /// Started and stopped only by the two check box handlers and by its own tick handler.
        /// </summary>
        Timer timerAutoGet;
        /// <summary>
        /// True while code sets controls or column widths itself; DoUpdate and
        /// DGV_ColumnWidthChanged ignore events while it is set.
        /// </summary>
        bool wait;
        /// <summary>
        /// Stays true until DoFirstDraw runs to its end.
        /// </summary>
        bool firstDraw;

        ReqMgr reqMgr;

        /// <summary>
        /// Owns the tooltip component, so Dispose releases it with this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        public UCMeterGraph(FMain _parent)
        {
            InitializeComponent();

            parent = _parent;
            // The request manager gets this control so that its success callback can call
            // UpdateView.
            reqMgr = new ReqMgr(this, _parent);

            DGV.ContextMenuStrip = parent.CMSdgv;

            timerAutoGet = new Timer();
            // 20000 ms, which is 20 seconds.
            timerAutoGet.Interval = 20000;
            timerAutoGet.Tick += new EventHandler(OnTimerAutoGetTick);

            // While Enabled is false, DoUpdate does nothing, so setting the combo box indexes
            // below does not start a database query before the graphs exist.
            Enabled = false;
            wait = false;
            firstDraw = true;

            // Index 0 of the timespan list is "all".
            CB_TAFList.SelectedIndex = 0;
            CB_Timespan.SelectedIndex = 0;

            CB_Column.Items.Clear();
            CB_Column.Items.Add("");
            // Replaces the designer list with the database column names; index 0 is an empty
            // entry.
            CB_Column.Items.AddRange(SQLiteDatabase.GetArrayOfColumns(tables.meters));

            // Starts with the meter id saved in the evpid setting.
            CB_Meter.Text = parent.systemDB.GetSetting(colOptions.evpid);
            parent.dataDB.CheckAndAddMeter(CB_Meter, CB_TAFList);
            CB_Meter.Tag = CB_Meter.Text;

            // Must follow the meter and list setup, because AddGraph passes their combined text to
            // each graph as its table suffix.
            LoadGraphControls();

            P_Body.AutoScroll = true;
            ExtControl.DoubleBufferRecursive(this, true);

            // From here on, every selector event reaches DoUpdate.
            Enabled = true;
        }

        /// <summary>
        /// Creates one graph inside panel p, gives it the grid, the current table suffix and the
        /// id, and fills the panel with it. The list order is the order of the calls.
        /// </summary>
        private void AddGraph(Panel p, int id)
        {

            UCGraph graph = new UCGraph(p, parent, DGV, CB_Meter.Text + CB_TAFList.Text, false, id);
            graph.Dock = DockStyle.Fill;

            p.Controls.Add(graph);
            listGraph.Add(graph);
        }

        private void LoadGraphControls()
        {
            // The order of this list decides which graph gets the first free OBIS id in
            // DoFirstDraw.
            listGraph = new List<UCGraph>();
            // Panels P_1 to P_4 get ids 4 to 7 in turn.
            AddGraph(P_1, 4);
            AddGraph(P_2, 5);
            AddGraph(P_3, 6);
            AddGraph(P_4, 7);
        }

        /// <summary>
        /// Calls each graph's Leave handler directly with null sender and args, so that handler
        /// must not use them.
        /// </summary>
        public void OnClose()
        {
            foreach (UCGraph graph in listGraph)
            {
                graph.UCGraph_Leave(null, null);
            }
        }

        /**
			<summary>Creates CSV. Mostly applyable for DataViews which are
			similar to DataGridViews.</summary>
		*/
        public override string ToString()
        {
            // Exports whatever the grid shows at the moment, so the active filters shape the CSV.
            return ExtControl.ToStringCSV(DGV);
        }

        /**
			<summary>Is called by ReqMgr's OnSuccess():
			Parses and handles EvpQuery response.</summary>
		*/
        private void UpdateView()
        {
            // Every measurement-record element becomes one row; the keys read below are child
            // paths such as "status/meter".
            XmlDocument doc = XmlIO.GetXmlDocumentFromString(parent.tlsMgr.InContent);
            // Collects every measurement-record element in the response, at any depth, in document
            // order.
            List<XmlNode> nodes = new List<XmlNode>();
            XmlIO.FindNodesByName(doc, ref nodes, "measurement-record");
            // One slot per meter column is needed, and the array is twice that size; only the
            // slots indexed below are written.
            string[] row = new string[SQLiteDatabase.GetNumColumns(tables.meters) * 2];

            // All rows of one response go into the table inside a single transaction that ends
            // after the loop.
            parent.dataDB.BeginTransaction();

            foreach (XmlNode elemRecord in nodes)
            {
                Dictionary<string, string> dic = XmlIO.ToChildDictionary(elemRecord, false);

                row.Initialize();

                // The record's "idx" child becomes the id column; a missing child gives whatever
                // GetValue returns for an absent key.
                row[(int)colMeters.id] = dic.GetValue("idx");
                // The source column comes from the selected list, not from the response; UpdateDGV
                // filters on it with the same text.
                row[(int)colMeters.source] = CB_TAFList.Text;

                row[(int)colMeters.status_meter] = dic.GetValue("status/meter");
                row[(int)colMeters.status_smgw] = dic.GetValue("status/smgw");
                row[(int)colMeters.status_ptb] = dic.GetValue("status/ptb");

                row[(int)colMeters.signature] = dic.GetValue("signature");

                row[(int)colMeters.timestamp_rt] = dic.GetValue("recording-time");
                row[(int)colMeters.timestamp_mt] = dic.GetValue("measurement-entry/measurement-time");
                row[(int)colMeters.timestamp_tt] = dic.GetValue("target-time");

                row[(int)colMeters.obisid] = dic.GetValue("measurement-entry/obis-id/decimal");
                row[(int)colMeters.value] = dic.GetValue("measurement-entry/value");
                row[(int)colMeters.scaler] = dic.GetValue("measurement-entry/scaler");
                row[(int)colMeters.unit] = dic.GetValue("measurement-entry/unit");

                // These must come after the timestamp fields, because they read them back from row
                // and store a numeric form used alongside the ISO strings.
                row[(int)colMeters.time_rt] = ExtString.IsoDateStringToLong(row[(int)colMeters.timestamp_rt]).ToString();
                row[(int)colMeters.time_mt] = ExtString.IsoDateStringToLong(row[(int)colMeters.timestamp_mt]).ToString();
                row[(int)colMeters.time_tt] = ExtString.IsoDateStringToLong(row[(int)colMeters.timestamp_tt]).ToString();

                // The table suffix is meter plus list, e.g. "M1" + "OML" gives "M1OML". AddGraph,
                // UpdateDGV, DoFirstDraw and DoUpdate build the same suffix.
                parent.dataDB.AddTableRow(tables.meters, CB_Meter.Text + CB_TAFList.Text, row);
            }
            parent.dataDB.EndTransaction();

            // The grid and graphs are refreshed from the table that has just been written.
            DoUpdate();
        }

        /**
			<summary>Fetches meter data from local database and updates DataGridView.</summary>
		*/
        private bool UpdateDGV()
        {
            // Hidden while the grid is rebound and resized, so it is not redrawn at every step.
            DGV.Visible = false; //@perf @refresh

            try
            {
                // Tag holds the placeholder text; while it is still shown, the search word is
                // empty.
                string search_word = TB_Search.Text != TB_Search.Tag.ToString() ? TB_Search.Text : "";

                // Filters the meter-plus-list table by the list text in the source column, by the
                // optional column and search word, by NOT, and by the two date pickers.
                DGV.DataSource = parent.dataDB.GetFiltered(tables.meters, CB_Meter.Text + CB_TAFList.Text, SQLiteDatabase.GetColName(colMeters.source),
                                                                CB_TAFList.Text, CB_Column.Text, search_word,
                                                                CHB_Not.Checked, DTP_From, DTP_To);

                // Setting DataSource and restoring widths both fire DGV_ColumnWidthChanged; the
                // wait flag keeps those restored widths from being written straight back to the
                // settings, and makes a nested DoUpdate return at once.
                wait = true;
                {
                    // One row of saved settings for the meters table, keyed by grid column name
                    // with widths as text; int.Parse throws on a non-numeric value.
                    Dictionary<string, string> dic =

                    parent.systemDB.GetTableRow(tables.meters, "", -1L);

                    // The keys must be grid column names; a key with no matching column makes the
                    // indexer return null, and the exception ends in the catch below.
                    foreach (string key in dic.Keys)
                        DGV.Columns[key].Width = int.Parse(dic[key]);
                }
                wait = false;
            }
            catch (Exception e)
            {
                // A failed width restore must not leave wait set, or every later DoUpdate returns
                // at once; the grid is shown again as on success.
                wait = false;
                DGV.Visible = true;
                // With no connection the message also explains that no database was chosen at
                // login.
                if (parent.tlsMgr.Connected == false)
                {
                    MessageBox.Show(e.Message + "\n\nThe database selection is done automatically during login. Because there was no connection, no database is currently selected! Please select your database manually under application->options",
                        "Meter Database Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                    
                else
                {
                    MessageBox.Show(e.Message + "\n\nPlease select your database manually under application->options",
                    "Meter Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // On false, DoUpdate skips the graph redraw.
                return (false);
            }

            // For example "1 meter entry | Database:" followed by the path, or "3 meter entries"
            // for other counts.
            string job = DGV.Rows.Count.ToString() + (DGV.Rows.Count == 1 ? " meter entry" : " meter entries");
            job += " | Database:" + parent.dataDB.DatabasePath;
            // Shows the text in the main form's status area.
            parent.Job = job;

            DGV.Visible = true; //@perf @refresh
            return (true);
        }

        /// <summary>
        /// Reads the distinct OBIS ids in the current table, adds all of them to every graph's
        /// series list, and gives each graph still on "all" an id that no graph uses yet. It runs
        /// from DoUpdate only while firstDraw is set.
        /// </summary>
        private void DoFirstDraw()
        {
            // The table name is a quoted identifier, so any embedded double quote is doubled.
            string tableName = SQLiteDatabase.GetTableName(tables.meters) + CB_Meter.Text + CB_TAFList.Text;
            Dictionary<long, string[]> result = parent.dataDB.CustomSelect("SELECT DISTINCT " +
                                                        SQLiteDatabase.GetColName(colMeters.obisid) + " FROM \"" +
                                                        tableName.Replace("\"", "\"\"") + "\"");

            List<string> list = new List<string>();

            foreach (long rowid in result.Keys)
            {
                // Each result row holds only the selected obisid column, so index 0 is the id.
                list.Add(result[rowid][0]);
            }

            List<string> usedText = new List<string>();

            foreach (UCGraph graph in listGraph)
            {
                foreach (string s in list)
                {
                    graph.CB_SeriesKeyword.Items.Add(s);
                }
                // Records the current choice of each graph, which may be "all" or an id picked
                // earlier.
                usedText.Add(graph.CB_SeriesKeyword.Text);
            }

            // DISTINCT makes each id unique, so one Remove per used id is enough. Graphs still on
            // "all" then take the unused ids in P_1..P_4 order. Example: ids A, B, C, and graph 1
            // already on B: graphs 2 and 3 get A and C, and graph 4 stays on "all".
            foreach (string usedOne in usedText)
            {
                if (list.Contains(usedOne))
                    list.Remove(usedOne);
            }


            int j = 0;
            foreach (UCGraph graph in listGraph)
            {
                // If more graphs are on "all" than free ids remain, the later graphs keep "all".
                if ((graph.CB_SeriesKeyword.Text == "all") && (list.Count > j))
                {
                    graph.CB_SeriesKeyword.Text = list[j];
                    j++;
                }
            }

            // Cleared only at the end, so an exception above makes the next update try the first
            // draw again.
            firstDraw = false;
        }

        /** 
			<summary>Call this function, when you know, that DataGridView, DataView and more are to be updated.</summary>
		*/
        private void DoUpdate()
        {
            if ((Enabled) && (wait == false))
            {
                P_Body.Visible = false;
                // Disabled so the menu cannot be used during the refresh; it is enabled again
                // below after the work.
                parent.MenuLeiste.Enabled = false;

                // Lets the hidden body and the disabled menu repaint before the blocking database
                // work; the menu stays disabled because DoEvents can dispatch other input.
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;


                // When CheckAndAddMeter returns false, the current meter text is stored as the
                // evpid setting, which the constructor reads on the next start.
                if (parent.dataDB.CheckAndAddMeter(CB_Meter, CB_TAFList) == false)
                {
                    parent.systemDB.SetSetting(colOptions.evpid, CB_Meter.Text);
                }

                if (UpdateDGV())
                {
                    // With automatic unchecked only the grid is refreshed; DRAW ALL goes through
                    // this same check.
                    if (CHB_AutoRedraw.Checked)
                    {
                        if (firstDraw)
                            DoFirstDraw();

                        foreach (UCGraph graph in listGraph)
                        {
                            // Set before the redraw so that each graph reads the table of the
                            // current meter and list.
                            graph.additionalName = CB_Meter.Text + CB_TAFList.Text;
                            graph.B_Redraw_Click(null, null);
                        }
                        // Must follow the redraw loop, because it reads the Minimum and Maximum
                        // each graph has just computed.
                        CommonTimespan();
                    }
                }

                parent.MenuLeiste.Enabled = true;
                P_Body.Visible = true;

                // Focus goes to the body, away from the selector that started the update.
                P_Body.Focus();
            }
        }

        /// <summary>
        /// Puts every graph on one shared time axis of OADate values: the union of all ranges,
        /// unless From or To is checked. Example: [45000, 45002] and [45001, 45005] both become
        /// [45000, 45005].
        /// </summary>
        private void CommonTimespan()
        {
            // The extreme start values make the first graph's range replace them.
            double totalmin = double.MaxValue;
            double totalmax = double.MinValue;

            foreach (UCGraph graph in listGraph)
            {
                if (graph.Minimum < totalmin)
                    totalmin = graph.Minimum;
                if (graph.Maximum > totalmax)
                    totalmax = graph.Maximum;
            }

            foreach (UCGraph graph in listGraph)
            {
                // Each checked picker overrides its end of the shared range for every graph.
                if (CHB_From.Checked)
                    graph.Minimum = DTP_From.Value.ToOADate();
                else
                    graph.Minimum = totalmin;

                if (CHB_To.Checked)
                    graph.Maximum = DTP_To.Value.ToOADate();
                else
                    graph.Maximum = totalmax;
            }
        }

        /// <summary>
        /// Leaving the control stops the timer while CONTINUE stays checked; only a check box
        /// change starts it again.
        /// </summary>
        private void UCMeterReview_Leave(object sender, EventArgs e)
        {
            timerAutoGet.Stop();
        }

        private void UCMeter_TabIndexChanged(object sender, EventArgs e)
        {
            // Ends any running request, passing the TLS manager's current timeout state.
            reqMgr.End(parent.tlsMgr.IsTimeout);
            P_Body.Focus();
        }

        /// <summary>
        /// Same meter check as DoUpdate, which then performs it again.
        /// </summary>
        private void B_Redraw_Click(object sender, EventArgs e)
        {
            if (parent.dataDB.CheckAndAddMeter(CB_Meter, CB_TAFList) == false)
            {
                parent.systemDB.SetSetting(colOptions.evpid, CB_Meter.Text);
            }
            DoUpdate();
        }

        private void B_ShowFilter_Click(object sender, EventArgs e)
        {
            // Shows or hides the filter row and moves it to the top of the menu panel.
            P_Filters.Visible = !P_Filters.Visible;
            P_Filters.Location = new Point(P_Filters.Location.X, 0);

            // The button shows one Wingdings glyph while the filters are visible and another while
            // they are hidden.
            if (P_Filters.Visible == true)
                B_ShowFilter.Text = "×";
            else
                B_ShowFilter.Text = "Ø";
        }

        private void CB_Meter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selector change refreshes grid and graphs at once.
            DoUpdate();
        }

        private void CB_Taflist_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void CB_Timespan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectDateTimePredefined changes both pickers, and each change calls DoUpdate; with
            // wait set, those calls return at once, so only the DoUpdate below runs.
            wait = true;
            parent.SelectDateTimePredefined(CB_Timespan, DTP_From, DTP_To, CHB_From, CHB_To); //@issue Triggers DTP_From_ValueChanged and DTP_To_ValueChanged
            wait = false;
            DoUpdate();
        }

        private void CB_Column_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void TB_Search_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter starts the search; other keys only handle the placeholder.
            if (e.KeyCode == Keys.Return)
            {
                DoUpdate();
            }
            else
            {
                // KeyDown fires before the character is inserted, so the first key typed clears
                // the placeholder and then lands in an empty box.
                if (TB_Search.Text == TB_Search.Tag.ToString())
                {
                    TB_Search.Text = "";
                    TB_Search.ForeColor = Color.Black;
                }
            }
        }

        private void TB_Search_TextChanged(object sender, EventArgs e)
        {
            // Any text other than the placeholder is shown in black.
            if (TB_Search.Text != TB_Search.Tag.ToString())
                TB_Search.ForeColor = Color.Black;
        }

        private void DTP_From_ValueChanged(object sender, EventArgs e)
        {
            // Both pickers also change during CB_Timespan handling, where wait suppresses these
            // calls.
            DoUpdate();
        }

        private void DTP_To_ValueChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void CHB_AutoRedraw_CheckedChanged(object sender, EventArgs e)
        {
            // The timer follows the CONTINUE box here as well.
            if (CHB_AutoContinue.Checked == true)
                timerAutoGet.Start();
            else
                timerAutoGet.Stop();
        }

        private void CHB_From_CheckedChanged(object sender, EventArgs e)
        {
            // The From picker can only be edited while its box is checked; CommonTimespan reads
            // the same box to decide the axis start.
            if (CHB_From.Checked == true)
            {
                DTP_From.Enabled = true;
            }
            else
            {
                DTP_From.Enabled = false;
            }
            // Refreshes so the axis start switches between the picker value and the union of the
            // graph ranges.
            DoUpdate();
        }

        private void CHB_To_CheckedChanged(object sender, EventArgs e)
        {
            // Same as From, for the axis end.
            if (CHB_To.Checked == true)
            {
                DTP_To.Enabled = true;
            }
            else
            {
                DTP_To.Enabled = false;
            }
            DoUpdate();
        }

        private void CHB_AutoContinue_CheckedChanged(object sender, EventArgs e)
        {
            if (CHB_AutoContinue.Checked == true)
                timerAutoGet.Start();
            else
                timerAutoGet.Stop();
        }

        private void DGV_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Hands the grid to a shared helper for its current cell.
            ExtDataGridView.E_CurrentCell_Show(DGV);
        }

        private void DGV_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The column index is cast to colMeters, so the grid's column order must match the
            // colMeters order or widths are stored under the wrong setting.
            if (wait == false)
                parent.systemDB.SetSetting((colMeters)e.Column.Index, e.Column.Width.ToString());
        }

        /** 
			<summary>Sends EvpQuery in given interval after the last one has succeed.</summary>
		*/
        private void OnTimerAutoGetTick(Object o, EventArgs args)
        {

            // The timer is stopped and then restarted, so the next tick comes a full interval
            // after this one.
            timerAutoGet.Stop();

            // With list OML, the extra query text is "&list=OML&count=10".
            reqMgr.Begin(Request.Command.GETEVPQUERY, "", CB_Meter.Text, "&list=" + CB_TAFList.Text + "&count=10");

            // The timer restarts only while CONTINUE is still checked.
            if (CHB_AutoContinue.Checked == true)
            {
                timerAutoGet.Start();
            }
            else
            {
                timerAutoGet.Stop();
            }
        }

        /** @remark Called by base class Dispose */
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the control tree: a header with title, meter and DRAW ALL selectors and a hidden
        /// filter row, and a body that starts hidden until DoUpdate shows it. The body holds a
        /// horizontal split container with the grid above and P_1 to P_4 below, each later panel
        /// nested in a P_Rest panel behind a splitter. The search box gets the same Tag and Text,
        /// which is how the placeholder is recognised, and automatic redraw starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMeterGraph));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.P_Head = new System.Windows.Forms.Panel();
            this.L_Title = new System.Windows.Forms.Label();
            this.P_Menu = new System.Windows.Forms.Panel();
            this.P_Filters = new System.Windows.Forms.Panel();
            this.P_Find = new System.Windows.Forms.Panel();
            this.P_FilterByColumn = new System.Windows.Forms.Panel();
            this.TB_Search = new System.Windows.Forms.TextBox();
            this.CHB_Not = new System.Windows.Forms.CheckBox();
            this.CB_Column = new System.Windows.Forms.ComboBox();
            this.L_Search = new System.Windows.Forms.Label();
            this.P_To = new System.Windows.Forms.Panel();
            this.DTP_To = new System.Windows.Forms.DateTimePicker();
            this.CHB_To = new System.Windows.Forms.CheckBox();
            this.CHB_AutoContinue = new System.Windows.Forms.CheckBox();
            this.L_To = new System.Windows.Forms.Label();
            this.P_From = new System.Windows.Forms.Panel();
            this.DTP_From = new System.Windows.Forms.DateTimePicker();
            this.CHB_From = new System.Windows.Forms.CheckBox();
            this.L_From = new System.Windows.Forms.Label();
            this.P_Timespan = new System.Windows.Forms.Panel();
            this.CB_Timespan = new System.Windows.Forms.ComboBox();
            this.L_Timespan = new System.Windows.Forms.Label();
            this.P_TAFList = new System.Windows.Forms.Panel();
            this.CB_TAFList = new System.Windows.Forms.ComboBox();
            this.L_Taflist = new System.Windows.Forms.Label();
            this.P_Selectors = new System.Windows.Forms.Panel();
            this.P_ShowFilter = new System.Windows.Forms.Panel();
            this.B_ShowFilter = new System.Windows.Forms.Button();
            this.P_Meter = new System.Windows.Forms.Panel();
            this.CB_Meter = new System.Windows.Forms.ComboBox();
            this.L_Meter = new System.Windows.Forms.Label();
            this.P_GetLog = new System.Windows.Forms.Panel();
            this.B_Redraw = new System.Windows.Forms.Button();
            this.CHB_AutoRedraw = new System.Windows.Forms.CheckBox();
            this.P_Body = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.DGV = new System.Windows.Forms.DataGridView();
            this.P_Rest1 = new System.Windows.Forms.Panel();
            this.P_Rest2 = new System.Windows.Forms.Panel();
            this.P_Rest3 = new System.Windows.Forms.Panel();
            this.P_Dummy = new System.Windows.Forms.Panel();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.P_4 = new System.Windows.Forms.Panel();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.P_3 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.P_2 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.P_1 = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.P_Head.SuspendLayout();
            this.P_Menu.SuspendLayout();
            this.P_Filters.SuspendLayout();
            this.P_Find.SuspendLayout();
            this.P_FilterByColumn.SuspendLayout();
            this.P_To.SuspendLayout();
            this.P_From.SuspendLayout();
            this.P_Timespan.SuspendLayout();
            this.P_TAFList.SuspendLayout();
            this.P_Selectors.SuspendLayout();
            this.P_ShowFilter.SuspendLayout();
            this.P_Meter.SuspendLayout();
            this.P_GetLog.SuspendLayout();
            this.P_Body.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            this.P_Rest1.SuspendLayout();
            this.P_Rest2.SuspendLayout();
            this.P_Rest3.SuspendLayout();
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
            this.P_Head.Font = new System.Drawing.Font("MS Reference Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_Head.Location = new System.Drawing.Point(0, 0);
            this.P_Head.Name = "P_Head";
            this.P_Head.Padding = new System.Windows.Forms.Padding(2);
            this.P_Head.Size = new System.Drawing.Size(1264, 60);
            this.P_Head.TabIndex = 3;
            // 
            // L_Title
            // 
            this.L_Title.AutoSize = true;
            this.L_Title.BackColor = System.Drawing.Color.Transparent;
            this.L_Title.Font = new System.Drawing.Font("Lucida Sans Unicode", 14.25F, System.Drawing.FontStyle.Bold);
            this.L_Title.ForeColor = System.Drawing.Color.AliceBlue;
            this.L_Title.Location = new System.Drawing.Point(2, -2);
            this.L_Title.Name = "L_Title";
            this.L_Title.Size = new System.Drawing.Size(145, 35);
            this.L_Title.TabIndex = 1;
            this.L_Title.Text = "METER GRAPH";
            this.L_Title.UseCompatibleTextRendering = true;
            // 
            // P_Menu
            // 
            this.P_Menu.BackColor = System.Drawing.Color.Transparent;
            this.P_Menu.Controls.Add(this.P_Filters);
            this.P_Menu.Controls.Add(this.P_Selectors);
            this.P_Menu.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.P_Menu.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_Menu.ForeColor = System.Drawing.Color.Black;
            this.P_Menu.Location = new System.Drawing.Point(2, 20);
            this.P_Menu.Name = "P_Menu";
            this.P_Menu.Size = new System.Drawing.Size(1260, 38);
            this.P_Menu.TabIndex = 2;
            // 
            // P_Filters
            // 
            this.P_Filters.Controls.Add(this.P_Find);
            this.P_Filters.Controls.Add(this.P_To);
            this.P_Filters.Controls.Add(this.P_From);
            this.P_Filters.Controls.Add(this.P_Timespan);
            this.P_Filters.Controls.Add(this.P_TAFList);
            this.P_Filters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Filters.Location = new System.Drawing.Point(240, 0);
            this.P_Filters.Name = "P_Filters";
            this.P_Filters.Size = new System.Drawing.Size(1020, 38);
            this.P_Filters.TabIndex = 3;
            this.P_Filters.Visible = false;
            // 
            // P_Find
            // 
            this.P_Find.Controls.Add(this.P_FilterByColumn);
            this.P_Find.Controls.Add(this.L_Search);
            this.P_Find.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Find.Location = new System.Drawing.Point(470, 0);
            this.P_Find.Margin = new System.Windows.Forms.Padding(0);
            this.P_Find.Name = "P_Find";
            this.P_Find.Size = new System.Drawing.Size(550, 38);
            this.P_Find.TabIndex = 24;
            // 
            // P_FilterByColumn
            // 
            this.P_FilterByColumn.Controls.Add(this.TB_Search);
            this.P_FilterByColumn.Controls.Add(this.CHB_Not);
            this.P_FilterByColumn.Controls.Add(this.CB_Column);
            this.P_FilterByColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_FilterByColumn.Location = new System.Drawing.Point(0, 15);
            this.P_FilterByColumn.Margin = new System.Windows.Forms.Padding(0);
            this.P_FilterByColumn.Name = "P_FilterByColumn";
            this.P_FilterByColumn.Size = new System.Drawing.Size(550, 23);
            this.P_FilterByColumn.TabIndex = 26;
            // 
            // TB_Search
            // 
            this.TB_Search.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_Search.ForeColor = System.Drawing.Color.Silver;
            this.TB_Search.Location = new System.Drawing.Point(144, 0);
            this.TB_Search.MaxLength = 255;
            this.TB_Search.Name = "TB_Search";
            this.TB_Search.Size = new System.Drawing.Size(406, 23);
            this.TB_Search.TabIndex = 28;
            this.TB_Search.Tag = "Press Enter To Start";
            this.TB_Search.Text = "Press Enter To Start";
            this.toolTip.SetToolTip(this.TB_Search, "filter log by this value");
            this.TB_Search.TextChanged += new System.EventHandler(this.TB_Search_TextChanged);
            this.TB_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TB_Search_KeyDown);
            // 
            // CHB_Not
            // 
            this.CHB_Not.Dock = System.Windows.Forms.DockStyle.Left;
            this.CHB_Not.Location = new System.Drawing.Point(90, 0);
            this.CHB_Not.Name = "CHB_Not";
            this.CHB_Not.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.CHB_Not.Size = new System.Drawing.Size(54, 23);
            this.CHB_Not.TabIndex = 27;
            this.CHB_Not.Text = "NOT";
            this.toolTip.SetToolTip(this.CHB_Not, "show values which don\'t contains the value on the right");
            this.CHB_Not.UseVisualStyleBackColor = true;
            // 
            // CB_Column
            // 
            this.CB_Column.Dock = System.Windows.Forms.DockStyle.Left;
            this.CB_Column.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Column.FormattingEnabled = true;
            this.CB_Column.Items.AddRange(new object[] {
            "obis",
            "name",
            "value",
            "scaler",
            "unit",
            "measurement-time",
            "recording-time",
            "status",
            "signature",
            "timestamp-mt",
            "timestamp-rt"});
            this.CB_Column.Location = new System.Drawing.Point(0, 0);
            this.CB_Column.MaxLength = 255;
            this.CB_Column.Name = "CB_Column";
            this.CB_Column.Size = new System.Drawing.Size(90, 23);
            this.CB_Column.TabIndex = 27;
            this.toolTip.SetToolTip(this.CB_Column, "select if a certain column should be filtered");
            this.CB_Column.SelectedIndexChanged += new System.EventHandler(this.CB_Column_SelectedIndexChanged);
            // 
            // L_Search
            // 
            this.L_Search.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_Search.ForeColor = System.Drawing.Color.Black;
            this.L_Search.Location = new System.Drawing.Point(0, 0);
            this.L_Search.Margin = new System.Windows.Forms.Padding(0);
            this.L_Search.Name = "L_Search";
            this.L_Search.Size = new System.Drawing.Size(550, 15);
            this.L_Search.TabIndex = 25;
            this.L_Search.Text = "FILTER BY COLUMN:";
            // 
            // P_To
            // 
            this.P_To.Controls.Add(this.DTP_To);
            this.P_To.Controls.Add(this.CHB_To);
            this.P_To.Controls.Add(this.CHB_AutoContinue);
            this.P_To.Controls.Add(this.L_To);
            this.P_To.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_To.ForeColor = System.Drawing.Color.Black;
            this.P_To.Location = new System.Drawing.Point(325, 0);
            this.P_To.Margin = new System.Windows.Forms.Padding(0);
            this.P_To.Name = "P_To";
            this.P_To.Size = new System.Drawing.Size(145, 38);
            this.P_To.TabIndex = 21;
            // 
            // DTP_To
            // 
            this.DTP_To.Checked = false;
            this.DTP_To.CustomFormat = "dd.MM.yyyy HH:mm";
            this.DTP_To.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DTP_To.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTP_To.Location = new System.Drawing.Point(15, 15);
            this.DTP_To.Margin = new System.Windows.Forms.Padding(0);
            this.DTP_To.MaxDate = new System.DateTime(2150, 12, 31, 0, 0, 0, 0);
            this.DTP_To.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.DTP_To.Name = "DTP_To";
            this.DTP_To.Size = new System.Drawing.Size(130, 23);
            this.DTP_To.TabIndex = 23;
            this.DTP_To.Tag = "time_rt";
            this.DTP_To.ValueChanged += new System.EventHandler(this.DTP_To_ValueChanged);
            // 
            // CHB_To
            // 
            this.CHB_To.AutoSize = true;
            this.CHB_To.Dock = System.Windows.Forms.DockStyle.Left;
            this.CHB_To.Location = new System.Drawing.Point(0, 15);
            this.CHB_To.Name = "CHB_To";
            this.CHB_To.Size = new System.Drawing.Size(15, 23);
            this.CHB_To.TabIndex = 28;
            this.toolTip.SetToolTip(this.CHB_To, "use \'to\' value");
            this.CHB_To.UseVisualStyleBackColor = true;
            this.CHB_To.CheckedChanged += new System.EventHandler(this.CHB_To_CheckedChanged);
            // 
            // CHB_AutoContinue
            // 
            this.CHB_AutoContinue.AutoSize = true;
            this.CHB_AutoContinue.BackColor = System.Drawing.Color.Transparent;
            this.CHB_AutoContinue.ForeColor = System.Drawing.Color.White;
            this.CHB_AutoContinue.Location = new System.Drawing.Point(27, -1);
            this.CHB_AutoContinue.Name = "CHB_AutoContinue";
            this.CHB_AutoContinue.Size = new System.Drawing.Size(85, 19);
            this.CHB_AutoContinue.TabIndex = 3;
            this.CHB_AutoContinue.Text = "CONTINUE";
            this.toolTip.SetToolTip(this.CHB_AutoContinue, "activates periodical refresh (~20 sec), to redraw new values");
            this.CHB_AutoContinue.UseVisualStyleBackColor = false;
            this.CHB_AutoContinue.CheckedChanged += new System.EventHandler(this.CHB_AutoContinue_CheckedChanged);
            // 
            // L_To
            // 
            this.L_To.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_To.ForeColor = System.Drawing.Color.White;
            this.L_To.Location = new System.Drawing.Point(0, 0);
            this.L_To.Margin = new System.Windows.Forms.Padding(0);
            this.L_To.Name = "L_To";
            this.L_To.Size = new System.Drawing.Size(145, 15);
            this.L_To.TabIndex = 22;
            this.L_To.Text = "TO:";
            // 
            // P_From
            // 
            this.P_From.Controls.Add(this.DTP_From);
            this.P_From.Controls.Add(this.CHB_From);
            this.P_From.Controls.Add(this.L_From);
            this.P_From.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_From.Location = new System.Drawing.Point(180, 0);
            this.P_From.Margin = new System.Windows.Forms.Padding(0);
            this.P_From.Name = "P_From";
            this.P_From.Size = new System.Drawing.Size(145, 38);
            this.P_From.TabIndex = 18;
            // 
            // DTP_From
            // 
            this.DTP_From.Checked = false;
            this.DTP_From.CustomFormat = "dd.MM.yyyy HH:mm";
            this.DTP_From.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DTP_From.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTP_From.Location = new System.Drawing.Point(15, 15);
            this.DTP_From.Margin = new System.Windows.Forms.Padding(0);
            this.DTP_From.MaxDate = new System.DateTime(2150, 12, 31, 0, 0, 0, 0);
            this.DTP_From.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.DTP_From.Name = "DTP_From";
            this.DTP_From.Size = new System.Drawing.Size(130, 23);
            this.DTP_From.TabIndex = 20;
            this.DTP_From.Tag = "time_rt";
            this.DTP_From.ValueChanged += new System.EventHandler(this.DTP_From_ValueChanged);
            // 
            // CHB_From
            // 
            this.CHB_From.AutoSize = true;
            this.CHB_From.Dock = System.Windows.Forms.DockStyle.Left;
            this.CHB_From.Location = new System.Drawing.Point(0, 15);
            this.CHB_From.Name = "CHB_From";
            this.CHB_From.Size = new System.Drawing.Size(15, 23);
            this.CHB_From.TabIndex = 25;
            this.toolTip.SetToolTip(this.CHB_From, "use \'from\' value");
            this.CHB_From.UseVisualStyleBackColor = true;
            this.CHB_From.CheckedChanged += new System.EventHandler(this.CHB_From_CheckedChanged);
            // 
            // L_From
            // 
            this.L_From.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_From.ForeColor = System.Drawing.Color.White;
            this.L_From.Location = new System.Drawing.Point(0, 0);
            this.L_From.Margin = new System.Windows.Forms.Padding(0);
            this.L_From.Name = "L_From";
            this.L_From.Size = new System.Drawing.Size(145, 15);
            this.L_From.TabIndex = 19;
            this.L_From.Text = "FROM:";
            // 
            // P_Timespan
            // 
            this.P_Timespan.Controls.Add(this.CB_Timespan);
            this.P_Timespan.Controls.Add(this.L_Timespan);
            this.P_Timespan.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Timespan.Location = new System.Drawing.Point(90, 0);
            this.P_Timespan.Margin = new System.Windows.Forms.Padding(0);
            this.P_Timespan.Name = "P_Timespan";
            this.P_Timespan.Size = new System.Drawing.Size(90, 38);
            this.P_Timespan.TabIndex = 9;
            // 
            // CB_Timespan
            // 
            this.CB_Timespan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_Timespan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Timespan.FormattingEnabled = true;
            this.CB_Timespan.Items.AddRange(new object[] {
            "all",
            "Today",
            "Yesterday",
            "Last 3 Days",
            "Last 5 Days",
            "Last 7 Days",
            "This Week",
            "Last Week",
            "This Month",
            "Last Month"});
            this.CB_Timespan.Location = new System.Drawing.Point(0, 15);
            this.CB_Timespan.Margin = new System.Windows.Forms.Padding(0);
            this.CB_Timespan.Name = "CB_Timespan";
            this.CB_Timespan.Size = new System.Drawing.Size(90, 23);
            this.CB_Timespan.TabIndex = 11;
            this.toolTip.SetToolTip(this.CB_Timespan, "select timespan for all graphs");
            this.CB_Timespan.SelectedIndexChanged += new System.EventHandler(this.CB_Timespan_SelectedIndexChanged);
            // 
            // L_Timespan
            // 
            this.L_Timespan.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_Timespan.ForeColor = System.Drawing.Color.White;
            this.L_Timespan.Location = new System.Drawing.Point(0, 0);
            this.L_Timespan.Margin = new System.Windows.Forms.Padding(0);
            this.L_Timespan.Name = "L_Timespan";
            this.L_Timespan.Size = new System.Drawing.Size(90, 15);
            this.L_Timespan.TabIndex = 10;
            this.L_Timespan.Text = "TIMESPAN:";
            // 
            // P_TAFList
            // 
            this.P_TAFList.Controls.Add(this.CB_TAFList);
            this.P_TAFList.Controls.Add(this.L_Taflist);
            this.P_TAFList.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_TAFList.Location = new System.Drawing.Point(0, 0);
            this.P_TAFList.Margin = new System.Windows.Forms.Padding(0);
            this.P_TAFList.Name = "P_TAFList";
            this.P_TAFList.Size = new System.Drawing.Size(90, 38);
            this.P_TAFList.TabIndex = 15;
            // 
            // CB_TAFList
            // 
            this.CB_TAFList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_TAFList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_TAFList.FormattingEnabled = true;
            this.CB_TAFList.Items.AddRange(new object[] {
            "OML",
            "ATL",
            "TWL",
            "TL"});
            this.CB_TAFList.Location = new System.Drawing.Point(0, 15);
            this.CB_TAFList.Margin = new System.Windows.Forms.Padding(0);
            this.CB_TAFList.Name = "CB_TAFList";
            this.CB_TAFList.Size = new System.Drawing.Size(90, 23);
            this.CB_TAFList.TabIndex = 17;
            this.toolTip.SetToolTip(this.CB_TAFList, "select meter tarif list");
            this.CB_TAFList.SelectedIndexChanged += new System.EventHandler(this.CB_Taflist_SelectedIndexChanged);
            // 
            // L_Taflist
            // 
            this.L_Taflist.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_Taflist.ForeColor = System.Drawing.Color.White;
            this.L_Taflist.Location = new System.Drawing.Point(0, 0);
            this.L_Taflist.Margin = new System.Windows.Forms.Padding(0);
            this.L_Taflist.Name = "L_Taflist";
            this.L_Taflist.Size = new System.Drawing.Size(90, 15);
            this.L_Taflist.TabIndex = 16;
            this.L_Taflist.Text = "TAF-LIST:";
            // 
            // P_Selectors
            // 
            this.P_Selectors.Controls.Add(this.P_ShowFilter);
            this.P_Selectors.Controls.Add(this.P_Meter);
            this.P_Selectors.Controls.Add(this.P_GetLog);
            this.P_Selectors.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Selectors.Location = new System.Drawing.Point(0, 0);
            this.P_Selectors.Name = "P_Selectors";
            this.P_Selectors.Size = new System.Drawing.Size(240, 38);
            this.P_Selectors.TabIndex = 18;
            // 
            // P_ShowFilter
            // 
            this.P_ShowFilter.Controls.Add(this.B_ShowFilter);
            this.P_ShowFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_ShowFilter.Location = new System.Drawing.Point(210, 0);
            this.P_ShowFilter.Name = "P_ShowFilter";
            this.P_ShowFilter.Size = new System.Drawing.Size(30, 38);
            this.P_ShowFilter.TabIndex = 16;
            // 
            // B_ShowFilter
            // 
            this.B_ShowFilter.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.B_ShowFilter.ForeColor = System.Drawing.Color.Black;
            this.B_ShowFilter.Location = new System.Drawing.Point(0, 14);
            this.B_ShowFilter.Margin = new System.Windows.Forms.Padding(0);
            this.B_ShowFilter.Name = "B_ShowFilter";
            this.B_ShowFilter.Size = new System.Drawing.Size(30, 25);
            this.B_ShowFilter.TabIndex = 16;
            this.B_ShowFilter.Text = "Ø";
            this.toolTip.SetToolTip(this.B_ShowFilter, "show/hide optional filter");
            this.B_ShowFilter.UseVisualStyleBackColor = false;
            this.B_ShowFilter.Click += new System.EventHandler(this.B_ShowFilter_Click);
            // 
            // P_Meter
            // 
            this.P_Meter.Controls.Add(this.CB_Meter);
            this.P_Meter.Controls.Add(this.L_Meter);
            this.P_Meter.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Meter.Location = new System.Drawing.Point(90, 0);
            this.P_Meter.Margin = new System.Windows.Forms.Padding(0);
            this.P_Meter.Name = "P_Meter";
            this.P_Meter.Size = new System.Drawing.Size(120, 38);
            this.P_Meter.TabIndex = 27;
            // 
            // CB_Meter
            // 
            this.CB_Meter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_Meter.FormattingEnabled = true;
            this.CB_Meter.Location = new System.Drawing.Point(0, 15);
            this.CB_Meter.Margin = new System.Windows.Forms.Padding(0);
            this.CB_Meter.Name = "CB_Meter";
            this.CB_Meter.Size = new System.Drawing.Size(120, 23);
            this.CB_Meter.TabIndex = 11;
            this.toolTip.SetToolTip(this.CB_Meter, "meter evp-id");
            this.CB_Meter.SelectedIndexChanged += new System.EventHandler(this.CB_Meter_SelectedIndexChanged);
            // 
            // L_Meter
            // 
            this.L_Meter.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_Meter.ForeColor = System.Drawing.Color.White;
            this.L_Meter.Location = new System.Drawing.Point(0, 0);
            this.L_Meter.Margin = new System.Windows.Forms.Padding(0);
            this.L_Meter.Name = "L_Meter";
            this.L_Meter.Size = new System.Drawing.Size(120, 15);
            this.L_Meter.TabIndex = 10;
            this.L_Meter.Text = "EVP-ID:";
            // 
            // P_GetLog
            // 
            this.P_GetLog.Controls.Add(this.B_Redraw);
            this.P_GetLog.Controls.Add(this.CHB_AutoRedraw);
            this.P_GetLog.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_GetLog.Location = new System.Drawing.Point(0, 0);
            this.P_GetLog.Name = "P_GetLog";
            this.P_GetLog.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.P_GetLog.Size = new System.Drawing.Size(90, 38);
            this.P_GetLog.TabIndex = 4;
            // 
            // B_Redraw
            // 
            this.B_Redraw.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_Redraw.ForeColor = System.Drawing.Color.Black;
            this.B_Redraw.Location = new System.Drawing.Point(0, 14);
            this.B_Redraw.Margin = new System.Windows.Forms.Padding(0);
            this.B_Redraw.Name = "B_Redraw";
            this.B_Redraw.Size = new System.Drawing.Size(90, 25);
            this.B_Redraw.TabIndex = 5;
            this.B_Redraw.Text = "DRAW ALL";
            this.toolTip.SetToolTip(this.B_Redraw, "draw all graphs at once");
            this.B_Redraw.UseVisualStyleBackColor = false;
            this.B_Redraw.Click += new System.EventHandler(this.B_Redraw_Click);
            // 
            // CHB_AutoRedraw
            // 
            this.CHB_AutoRedraw.AutoSize = true;
            this.CHB_AutoRedraw.Checked = true;
            this.CHB_AutoRedraw.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHB_AutoRedraw.ForeColor = System.Drawing.Color.White;
            this.CHB_AutoRedraw.Location = new System.Drawing.Point(4, 0);
            this.CHB_AutoRedraw.Name = "CHB_AutoRedraw";
            this.CHB_AutoRedraw.Size = new System.Drawing.Size(80, 19);
            this.CHB_AutoRedraw.TabIndex = 6;
            this.CHB_AutoRedraw.Text = "automatic";
            this.toolTip.SetToolTip(this.CHB_AutoRedraw, "allow automatic redraw each time a filter value is changed");
            this.CHB_AutoRedraw.UseVisualStyleBackColor = true;
            this.CHB_AutoRedraw.CheckedChanged += new System.EventHandler(this.CHB_AutoRedraw_CheckedChanged);
            // 
            // P_Body
            // 
            this.P_Body.AutoScroll = true;
            this.P_Body.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.P_Body.AutoScrollMinSize = new System.Drawing.Size(5, 5);
            this.P_Body.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("P_Body.BackgroundImage")));
            this.P_Body.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.P_Body.Controls.Add(this.splitContainer2);
            this.P_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Body.Location = new System.Drawing.Point(0, 60);
            this.P_Body.Name = "P_Body";
            this.P_Body.Size = new System.Drawing.Size(1264, 596);
            this.P_Body.TabIndex = 31;
            this.P_Body.Visible = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer2.Panel1.Controls.Add(this.DGV);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer2.Panel2.Controls.Add(this.P_Rest1);
            this.splitContainer2.Panel2.Controls.Add(this.splitter2);
            this.splitContainer2.Panel2.Controls.Add(this.P_1);
            this.splitContainer2.Size = new System.Drawing.Size(1247, 1312);
            this.splitContainer2.SplitterDistance = 100;
            this.splitContainer2.SplitterWidth = 2;
            this.splitContainer2.TabIndex = 1;
            // 
            // DGV
            // 
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            this.DGV.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DGV.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DGV.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DGV.ColumnHeadersHeight = 20;
            this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV.EnableHeadersVisualStyles = false;
            this.DGV.Location = new System.Drawing.Point(0, 0);
            this.DGV.Name = "DGV";
            this.DGV.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.DGV.RowHeadersVisible = false;
            this.DGV.RowHeadersWidth = 30;
            this.DGV.ShowEditingIcon = false;
            this.DGV.Size = new System.Drawing.Size(1247, 100);
            this.DGV.TabIndex = 4;
            this.DGV.Tag = "";
            this.DGV.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellContentDoubleClick);
            this.DGV.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DGV_ColumnWidthChanged);
            // 
            // P_Rest1
            // 
            this.P_Rest1.BackColor = System.Drawing.Color.Transparent;
            this.P_Rest1.Controls.Add(this.P_Rest2);
            this.P_Rest1.Controls.Add(this.splitter1);
            this.P_Rest1.Controls.Add(this.P_2);
            this.P_Rest1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Rest1.Location = new System.Drawing.Point(0, 292);
            this.P_Rest1.Name = "P_Rest1";
            this.P_Rest1.Size = new System.Drawing.Size(1247, 918);
            this.P_Rest1.TabIndex = 0;
            // 
            // P_Rest2
            // 
            this.P_Rest2.Controls.Add(this.P_Rest3);
            this.P_Rest2.Controls.Add(this.splitter3);
            this.P_Rest2.Controls.Add(this.P_3);
            this.P_Rest2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Rest2.Location = new System.Drawing.Point(0, 292);
            this.P_Rest2.Name = "P_Rest2";
            this.P_Rest2.Size = new System.Drawing.Size(1247, 626);
            this.P_Rest2.TabIndex = 0;
            // 
            // P_Rest3
            // 
            this.P_Rest3.Controls.Add(this.P_Dummy);
            this.P_Rest3.Controls.Add(this.splitter4);
            this.P_Rest3.Controls.Add(this.P_4);
            this.P_Rest3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Rest3.Location = new System.Drawing.Point(0, 292);
            this.P_Rest3.Name = "P_Rest3";
            this.P_Rest3.Size = new System.Drawing.Size(1247, 334);
            this.P_Rest3.TabIndex = 0;
            // 
            // P_Dummy
            // 
            this.P_Dummy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Dummy.Location = new System.Drawing.Point(0, 292);
            this.P_Dummy.Name = "P_Dummy";
            this.P_Dummy.Size = new System.Drawing.Size(1247, 42);
            this.P_Dummy.TabIndex = 0;
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.SystemColors.Control;
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter4.Location = new System.Drawing.Point(0, 290);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(1247, 2);
            this.splitter4.TabIndex = 1;
            this.splitter4.TabStop = false;
            // 
            // P_4
            // 
            this.P_4.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_4.Location = new System.Drawing.Point(0, 0);
            this.P_4.MinimumSize = new System.Drawing.Size(0, 15);
            this.P_4.Name = "P_4";
            this.P_4.Size = new System.Drawing.Size(1247, 290);
            this.P_4.TabIndex = 44;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.SystemColors.Control;
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, 290);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(1247, 2);
            this.splitter3.TabIndex = 0;
            this.splitter3.TabStop = false;
            // 
            // P_3
            // 
            this.P_3.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_3.Location = new System.Drawing.Point(0, 0);
            this.P_3.MinimumSize = new System.Drawing.Size(0, 15);
            this.P_3.Name = "P_3";
            this.P_3.Size = new System.Drawing.Size(1247, 290);
            this.P_3.TabIndex = 47;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 290);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1247, 2);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // P_2
            // 
            this.P_2.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_2.Location = new System.Drawing.Point(0, 0);
            this.P_2.MinimumSize = new System.Drawing.Size(0, 15);
            this.P_2.Name = "P_2";
            this.P_2.Size = new System.Drawing.Size(1247, 290);
            this.P_2.TabIndex = 48;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 290);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(1247, 2);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // P_1
            // 
            this.P_1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_1.Location = new System.Drawing.Point(0, 0);
            this.P_1.MinimumSize = new System.Drawing.Size(0, 15);
            this.P_1.Name = "P_1";
            this.P_1.Size = new System.Drawing.Size(1247, 290);
            this.P_1.TabIndex = 50;
            // 
            // UCMeterGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.P_Body);
            this.Controls.Add(this.P_Head);
            this.Name = "UCMeterGraph";
            this.Size = new System.Drawing.Size(1264, 656);
            this.TabIndexChanged += new System.EventHandler(this.UCMeter_TabIndexChanged);
            this.Leave += new System.EventHandler(this.UCMeterReview_Leave);
            this.P_Head.ResumeLayout(false);
            this.P_Head.PerformLayout();
            this.P_Menu.ResumeLayout(false);
            this.P_Filters.ResumeLayout(false);
            this.P_Find.ResumeLayout(false);
            this.P_FilterByColumn.ResumeLayout(false);
            this.P_FilterByColumn.PerformLayout();
            this.P_To.ResumeLayout(false);
            this.P_To.PerformLayout();
            this.P_From.ResumeLayout(false);
            this.P_From.PerformLayout();
            this.P_Timespan.ResumeLayout(false);
            this.P_TAFList.ResumeLayout(false);
            this.P_Selectors.ResumeLayout(false);
            this.P_ShowFilter.ResumeLayout(false);
            this.P_Meter.ResumeLayout(false);
            this.P_GetLog.ResumeLayout(false);
            this.P_GetLog.PerformLayout();
            this.P_Body.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            this.P_Rest1.ResumeLayout(false);
            this.P_Rest2.ResumeLayout(false);
            this.P_Rest3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Panel P_Head;
        private Label L_Title;
        private Panel P_Menu;
        private Panel P_Filters;
        private Panel P_Find;
        private Panel P_FilterByColumn;
        private TextBox TB_Search;
        private CheckBox CHB_Not;
        private ComboBox CB_Column;
        private Label L_Search;
        private Panel P_To;
        private DateTimePicker DTP_To;
        private CheckBox CHB_To;
        private CheckBox CHB_AutoContinue;
        private Label L_To;
        private Panel P_From;
        private DateTimePicker DTP_From;
        private CheckBox CHB_From;
        private Label L_From;
        private Panel P_Timespan;
        private ComboBox CB_Timespan;
        private Label L_Timespan;
        private Panel P_Selectors;
        private Panel P_ShowFilter;
        private Button B_ShowFilter;
        private Panel P_TAFList;
        private ComboBox CB_TAFList;
        private Label L_Taflist;
        private Panel P_Meter;
        private ComboBox CB_Meter;
        private Label L_Meter;
        private Panel P_GetLog;
        private Button B_Redraw;
        private CheckBox CHB_AutoRedraw;
        private Panel P_Body;
        private SplitContainer splitContainer2;
        /// <summary>
        /// The only public designer field here; AddGraph also gives this grid to each UCGraph.
        /// </summary>
        public DataGridView DGV;
        private Panel P_Rest1;
        private Panel P_Rest2;
        private Panel P_Rest3;
        private Panel P_Dummy;
        private Splitter splitter4;
        private Panel P_4;
        private Splitter splitter3;
        private Panel P_3;
        private Splitter splitter1;
        private Panel P_2;
        private Splitter splitter2;
        private Panel P_1;
        private ToolTip toolTip;


        /// <summary>
        /// Request subclass tied to this control. It forwards a successful response to UpdateView,
        /// retries on failure, and has nothing to do on request or timeout.
        /// </summary>
        private class ReqMgr : Request
        {
            private UCMeterGraph parent;

            public ReqMgr(UCMeterGraph _parent, FMain _grandparent) : base(_grandparent)
            {
                parent = _parent;
            }

            /// <summary>
            /// No work is needed when the request is sent.
            /// </summary>
            public override void OnRequest()
            {

            }

            /// <summary>
            /// Success means tlsMgr.InContent holds the response, which UpdateView parses.
            /// </summary>
            public override void OnSuccess()
            {
                parent.UpdateView();
            }

            public override void OnTimeout()
            {

            }

            public override void OnFailed()
            {
                // The base class Retry handles a failed query; the view changes only after a later
                // success.
                Retry();
            }
        }
    }
}
