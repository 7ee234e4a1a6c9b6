/*
 * Shows the log entries of one domain in a grid above four UCGraph charts that share one time
 * axis. The READ button starts a request through ReqMgr. On success, UpdateView stores the
 * received audit records in the domain's log table and calls DoUpdate. DoUpdate reloads the grid
 * with the current filters, redraws every graph for the selected domain and aligns their ranges in
 * CommonTimespan. The wait flag blocks DoUpdate and the saving of column widths while the code
 * itself changes controls. Every filter control triggers DoUpdate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace ObdeVik
{
    /**
		<summary>A custom UserControl. Reads and graphs log entries by using UCGraph.cs.</summary>
	*/
    public class UCLogGraph : UserControl
    {
        /// <summary>
        /// The main form, which provides the databases, the connection, the menu bar and the status
        /// text used here.
        /// </summary>
        FMain parent;
        List<UCGraph> listGraph;

        /// <summary>
        /// True while code changes controls or column widths itself. While it is set, DoUpdate does
        /// nothing and width changes are not saved.
        /// </summary>
        bool wait;

        ReqMgr reqMgr;

        private System.ComponentModel.IContainer components = null;


        public UCLogGraph(FMain _parent)
        {
            InitializeComponent();

            parent = _parent;
            reqMgr = new ReqMgr(this, _parent);

            DGV.ContextMenuStrip = parent.CMSdgv;

            // While the control is disabled, the DoUpdate calls raised by the index changes below
            // do nothing. The first real load comes from the Load event.
            Enabled = false;
            wait = false;

            CB_Level.SelectedIndex = 0;
            CB_Timespan.SelectedIndex = 0;

            CB_Column.Items.Clear();
            // The empty first entry means no column is filtered.
            CB_Column.Items.Add("");
            CB_Column.Items.AddRange(SQLiteDatabase.GetArrayOfColumns(tables.log));

            CB_Domain.Items.Clear();
            // The domains offered depend on whether the main form runs as the service tool. The
            // "import" domain is always added.
            if (parent.IsServiceTool)
            {
                CB_Domain.Items.Add("system");
                CB_Domain.Items.Add("calibration");
                CB_Domain.Items.Add("manufactor");
            }
            else
            {
                CB_Domain.Items.Add("consumer");
            }
            CB_Domain.Items.Add("import");
            // Selected before the graphs are made, so they read the table of the first domain.
            CB_Domain.SelectedIndex = 0;

            LoadGraphControls();

            // Double buffering is switched on for all child controls to reduce flicker while
            // graphs redraw.
            ExtControl.DoubleBufferRecursive(this, true);

            Enabled = true;
        }

        private void AddGraph(Panel p, int id)
        {
            // Each graph is bound to its panel, the main form, the grid and the domain selected at
            // creation time.
            UCGraph graph = new UCGraph(p, parent, DGV, CB_Domain.Text, true, id);
            graph.Dock = DockStyle.Fill;

            p.Controls.Add(graph);
            listGraph.Add(graph);
        }

        private void LoadGraphControls()
        {
            // Ids 0 to 3 are the log rows of the graph table (presets ssin, rssi, error, push).
            listGraph = new List<UCGraph>();
            AddGraph(P_1, 0);
            AddGraph(P_2, 1);
            AddGraph(P_3, 2);
            AddGraph(P_4, 3);
        }

        public void OnClose()
        {
            foreach (UCGraph graph in listGraph)
            {
                // Runs each graph's Leave handler directly, so closing gets the same handling as
                // leaving a graph.
                graph.UCGraph_Leave(null, null);
            }
        }

        public override string ToString()
        {
            // Exports the rows shown in the grid as CSV text.
            return ExtControl.ToStringCSV(DGV);
        }

        /**
			<summary>Is called by ReqMgr's OnSuccess(): stores the audit records in the log table
			of the domain, as UCLogTable does.</summary>
		*/
        private void UpdateView()
        {
            // An aborted request resets the flag and ignores the received content without
            // refreshing.
            if (parent.bIsAborted)
            {
                parent.bIsAborted = false;
                return;
            }
            Dictionary<int, Dictionary<string, string>> nodes = XmlIO.GetXmlNodeListByName(parent.tlsMgr.InContent, "audit-record");
            if (!nodes.IsNullOrEmpty())
            {
                int numAll = SQLiteDatabase.GetNumColumns(tables.log);
                string[] rowValues;
                parent.dataDB.BeginTransaction();
                foreach (int key in nodes.Keys)
                {
                    // Column 0 holds the node key, and the node's values fill the following
                    // columns in order. With 6 columns and 7 values, the first 5 values are stored
                    // and the rest dropped. Missing values stay null.
                    rowValues = new string[numAll];
                    rowValues[0] = key.ToString();
                    int c = 1;
                    foreach (string val in nodes[key].Values)
                    {
                        if (c < numAll)
                        {
                            rowValues[c] = val;
                            ++c;
                        }
                    }
                    // The timestamp column is derived from audittime through IsoDateStringToLong.
                    rowValues[(int)colLog.timestamp] = rowValues[(int)colLog.audittime].IsoDateStringToLong().ToString();
                    // Rows go into the table of the domain selected now, inside the transaction
                    // opened above.
                    parent.dataDB.AddTableRow(tables.log, CB_Domain.Text, rowValues);
                }
                parent.dataDB.EndTransaction();
            }
            // The view is refreshed even when the answer held no audit records.
            DoUpdate();
        }

        /**
			<summary>Fetches log entries from local database and updates DataGridView.</summary>
		*/
        private bool UpdateDGV()
        {
            DGV.Visible = false;

            try
            {
                // The placeholder text kept in Tag counts as an empty search.
                string search_word = TB_Search.Text != TB_Search.Tag.ToString() ? TB_Search.Text : "";

                DGV.DataSource = parent.dataDB.GetFiltered(tables.log, CB_Domain.Text, SQLiteDatabase.GetColName(colLog.level),
                                                                CB_Level.Text, CB_Column.Text, search_word,
                                                                CHB_Not.Checked, DTP_From, DTP_To);

                // wait keeps the restored widths from being written back to the settings.
                wait = true;
                {
                    // The saved widths come as column name to width. A missing column or a width
                    // that is not a number throws and ends in the catch below.
                    Dictionary<string, string> dic = parent.systemDB.GetTableRow(tables.log, "", -1L);

                    foreach (string key in dic.Keys)
                        DGV.Columns[key].Width = int.Parse(dic[key]);
                }
                wait = false;
            }
            catch (Exception e)
            {
                // The hint differs by connection state, because the database is chosen
                // automatically only at login.
                if (parent.tlsMgr.Connected == false)
                {
                    MessageBox.Show(e.Message + "\n\nThe database selection is done automatically during login. Because there was no connection, no database is currently selected! Please select your database manually under application->options",
                        "Log Database Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(e.Message + "\n\nPlease select your database manually under application->options",
                    "Log Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // On failure the grid stays hidden and DoUpdate skips the graph redraw.
                return (false);
            }

            // Example: 1 row gives "1 log entry", 3 rows give "3 log entries". The database path
            // follows.
            string job = DGV.Rows.Count.ToString() + (DGV.Rows.Count == 1 ? " log entry" : " log entries");
            job += " | Database:" + parent.dataDB.DatabasePath;
            parent.Job = job;

            DGV.Visible = true;
            return (true);
        }

        /** 
			<summary>Call this function, when you know, that DataGridView, DataView and more are to be updated.</summary>
		*/
        private void DoUpdate()
        {
            // Runs only once construction has enabled the control and no code-driven change is in
            // progress.
            if ((Enabled) && (wait == false))
            {
                P_Body.Visible = false;
                parent.MenuLeiste.Enabled = false;

                // Lets the hidden body and the disabled menu repaint before the long reload
                // starts.
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;

                if (UpdateDGV())
                {
                    foreach (UCGraph graph in listGraph)
                    {
                        // Set before the redraw so that each graph reads the table of the
                        // current domain.
                        graph.additionalName = CB_Domain.Text;
                        graph.B_Redraw_Click(null, null);
                    }
                    // The time axes are aligned only after the grid loaded successfully.
                    CommonTimespan();
                }

                parent.MenuLeiste.Enabled = true;
                P_Body.Visible = true;

                P_Body.Focus();
            }
        }

        /// <summary>
        /// Puts every graph on one shared time axis: the union of all ranges, unless From or To
        /// is checked.
        /// </summary>
        private void CommonTimespan()
        {
            // Example: graph ranges 10 to 20 and 15 to 30 give every graph 10 to 30. A checked
            // From or To replaces that end with the picker's value as an OLE Automation date.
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

        private void UCLogGraph_Load(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void UCLogGraph_TabIndexChanged(object sender, EventArgs e)
        {
            // Ends reqMgr's request, passing the connection's timeout state.
            reqMgr.End(parent.tlsMgr.IsTimeout);
            P_Body.Focus();
        }

        /// <summary>
        /// Asks for from, to and the number of entries; with from or to the filter is built as in
        /// UCLogTable.GetFilter, otherwise the entries are read by count.
        /// </summary>
        private void B_GetEntries_Click(object sender, EventArgs e)
        {
            using (FBlocksize f = new FBlocksize(true))
            {
                if (f.ShowDialog() != DialogResult.OK)
                    return;

                // Cleared here so that UpdateView processes the answer to this request.
                parent.bIsAborted = false;
                if (f.UseFrom || f.UseTo)
                {
                    // Example: with from and to set and a block size of 100, the filter reads
                    // "&from=F&to=T&count=100", with F and T taken from the dialog.
                    string strFilter = "";
                    if (f.UseFrom)
                        strFilter += "&from=" + f.FROM;
                    if (f.UseTo)
                        strFilter += "&to=" + f.TO;
                    strFilter += "&count=" + f.Blocksize.ToString();
                    reqMgr.Begin(Request.Command.GETLOGCUSTOM, "", CB_Domain.Text, strFilter);
                }
                else
                {
                    reqMgr.Begin(Request.Command.GETLOGBYCOUNT, "", CB_Domain.Text, f.Blocksize.ToString());
                }
            }
        }

        private void B_ShowFilter_Click(object sender, EventArgs e)
        {
            P_Filters.Visible = !P_Filters.Visible;
            // The filter panel is pinned to the top of its container whenever it is toggled.
            P_Filters.Location = new Point(P_Filters.Location.X, 0);

            if (P_Filters.Visible == true)
                B_ShowFilter.Text = "×";
            else
                B_ShowFilter.Text = "Ø";
        }

        private void CB_Domain_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void CB_Level_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void CB_Timespan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag keeps the pickers and checkboxes changed by SelectDateTimePredefined from
            // each starting a reload. A single DoUpdate follows.
            wait = true;
            parent.SelectDateTimePredefined(CB_Timespan, DTP_From, DTP_To, CHB_From, CHB_To);
            wait = false;
            DoUpdate();
        }

        private void CB_Column_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void TB_Search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DoUpdate();
            }
            else
            {
                // KeyDown fires before the character is inserted, so the placeholder is cleared
                // and the first typed character lands in an empty box.
                if (TB_Search.Text == TB_Search.Tag.ToString())
                {
                    TB_Search.Text = "";
                    TB_Search.ForeColor = Color.Black;
                }
            }
        }

        private void TB_Search_TextChanged(object sender, EventArgs e)
        {
            if (TB_Search.Text != TB_Search.Tag.ToString())
                TB_Search.ForeColor = Color.Black;
        }

        private void DTP_From_ValueChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void DTP_To_ValueChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void CHB_From_CheckedChanged(object sender, EventArgs e)
        {
            // The picker can be edited only while its checkbox is set, and CommonTimespan uses it
            // only then.
            DTP_From.Enabled = CHB_From.Checked;
            DoUpdate();
        }

        private void CHB_To_CheckedChanged(object sender, EventArgs e)
        {
            DTP_To.Enabled = CHB_To.Checked;
            DoUpdate();
        }

        private void DGV_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The width is saved under the column's index cast to colLog. Widths restored in
            // UpdateDGV are skipped because wait is set.
            if (wait == false)
                parent.systemDB.SetSetting((colLog)e.Column.Index, e.Column.Width.ToString());
        }

        /** @remark Called by base class Dispose */
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components along with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            this.L_To = new System.Windows.Forms.Label();
            this.P_From = new System.Windows.Forms.Panel();
            this.DTP_From = new System.Windows.Forms.DateTimePicker();
            this.CHB_From = new System.Windows.Forms.CheckBox();
            this.L_From = new System.Windows.Forms.Label();
            this.P_Timespan = new System.Windows.Forms.Panel();
            this.CB_Timespan = new System.Windows.Forms.ComboBox();
            this.L_Timespan = new System.Windows.Forms.Label();
            this.P_Level = new System.Windows.Forms.Panel();
            this.CB_Level = new System.Windows.Forms.ComboBox();
            this.L_Level = new System.Windows.Forms.Label();
            this.P_Selectors = new System.Windows.Forms.Panel();
            this.P_ShowFilter = new System.Windows.Forms.Panel();
            this.B_ShowFilter = new System.Windows.Forms.Button();
            this.P_Domain = new System.Windows.Forms.Panel();
            this.CB_Domain = new System.Windows.Forms.ComboBox();
            this.L_Domain = new System.Windows.Forms.Label();
            this.P_GetLog = new System.Windows.Forms.Panel();
            this.B_GetEntries = new System.Windows.Forms.Button();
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
            this.P_Level.SuspendLayout();
            this.P_Selectors.SuspendLayout();
            this.P_ShowFilter.SuspendLayout();
            this.P_Domain.SuspendLayout();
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
            this.L_Title.Size = new System.Drawing.Size(120, 35);
            this.L_Title.TabIndex = 1;
            this.L_Title.Text = "LOG GRAPH";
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
            this.P_Filters.Controls.Add(this.P_Level);
            this.P_Filters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Filters.Location = new System.Drawing.Point(300, 0);
            this.P_Filters.Name = "P_Filters";
            this.P_Filters.Size = new System.Drawing.Size(960, 38);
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
            this.P_Find.Size = new System.Drawing.Size(490, 38);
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
            this.P_FilterByColumn.Size = new System.Drawing.Size(490, 23);
            this.P_FilterByColumn.TabIndex = 26;
            // 
            // TB_Search
            // 
            this.TB_Search.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_Search.ForeColor = System.Drawing.Color.Silver;
            this.TB_Search.Location = new System.Drawing.Point(144, 0);
            this.TB_Search.MaxLength = 255;
            this.TB_Search.Name = "TB_Search";
            this.TB_Search.Size = new System.Drawing.Size(346, 23);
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
            this.L_Search.Size = new System.Drawing.Size(490, 15);
            this.L_Search.TabIndex = 25;
            this.L_Search.Text = "FILTER BY COLUMN:";
            // 
            // P_To
            // 
            this.P_To.Controls.Add(this.DTP_To);
            this.P_To.Controls.Add(this.CHB_To);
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
            this.DTP_To.Tag = "timestamp";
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
            this.DTP_From.Tag = "timestamp";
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
            // P_Level
            // 
            this.P_Level.Controls.Add(this.CB_Level);
            this.P_Level.Controls.Add(this.L_Level);
            this.P_Level.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Level.Location = new System.Drawing.Point(0, 0);
            this.P_Level.Margin = new System.Windows.Forms.Padding(0);
            this.P_Level.Name = "P_Level";
            this.P_Level.Size = new System.Drawing.Size(90, 38);
            this.P_Level.TabIndex = 15;
            // 
            // CB_Level
            // 
            this.CB_Level.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_Level.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Level.FormattingEnabled = true;
            this.CB_Level.Items.AddRange(new object[] {
            "all",
            "debug",
            "info",
            "warning",
            "error",
            "fatal"});
            this.CB_Level.Location = new System.Drawing.Point(0, 15);
            this.CB_Level.Margin = new System.Windows.Forms.Padding(0);
            this.CB_Level.Name = "CB_Level";
            this.CB_Level.Size = new System.Drawing.Size(90, 23);
            this.CB_Level.TabIndex = 17;
            this.toolTip.SetToolTip(this.CB_Level, "select log level to show");
            this.CB_Level.SelectedIndexChanged += new System.EventHandler(this.CB_Level_SelectedIndexChanged);
            // 
            // L_Level
            // 
            this.L_Level.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_Level.ForeColor = System.Drawing.Color.White;
            this.L_Level.Location = new System.Drawing.Point(0, 0);
            this.L_Level.Margin = new System.Windows.Forms.Padding(0);
            this.L_Level.Name = "L_Level";
            this.L_Level.Size = new System.Drawing.Size(90, 15);
            this.L_Level.TabIndex = 16;
            this.L_Level.Text = "LEVEL:";
            // 
            // P_Selectors
            // 
            this.P_Selectors.Controls.Add(this.P_ShowFilter);
            this.P_Selectors.Controls.Add(this.P_Domain);
            this.P_Selectors.Controls.Add(this.P_GetLog);
            this.P_Selectors.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Selectors.Location = new System.Drawing.Point(0, 0);
            this.P_Selectors.Name = "P_Selectors";
            this.P_Selectors.Size = new System.Drawing.Size(210, 38);
            this.P_Selectors.TabIndex = 18;
            // 
            // P_ShowFilter
            // 
            this.P_ShowFilter.Controls.Add(this.B_ShowFilter);
            this.P_ShowFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_ShowFilter.Location = new System.Drawing.Point(180, 0);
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
            // P_Domain
            // 
            this.P_Domain.Controls.Add(this.CB_Domain);
            this.P_Domain.Controls.Add(this.L_Domain);
            this.P_Domain.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Domain.Location = new System.Drawing.Point(90, 0);
            this.P_Domain.Margin = new System.Windows.Forms.Padding(0);
            this.P_Domain.Name = "P_Domain";
            this.P_Domain.Size = new System.Drawing.Size(90, 38);
            this.P_Domain.TabIndex = 9;
            // 
            // CB_Domain
            // 
            this.CB_Domain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_Domain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Domain.FormattingEnabled = true;
            this.CB_Domain.Location = new System.Drawing.Point(0, 15);
            this.CB_Domain.Margin = new System.Windows.Forms.Padding(0);
            this.CB_Domain.Name = "CB_Domain";
            this.CB_Domain.Size = new System.Drawing.Size(90, 23);
            this.CB_Domain.TabIndex = 11;
            this.toolTip.SetToolTip(this.CB_Domain, "select log table");
            this.CB_Domain.SelectedIndexChanged += new System.EventHandler(this.CB_Domain_SelectedIndexChanged);
            // 
            // L_Domain
            // 
            this.L_Domain.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_Domain.ForeColor = System.Drawing.Color.White;
            this.L_Domain.Location = new System.Drawing.Point(0, 0);
            this.L_Domain.Margin = new System.Windows.Forms.Padding(0);
            this.L_Domain.Name = "L_Domain";
            this.L_Domain.Size = new System.Drawing.Size(90, 15);
            this.L_Domain.TabIndex = 10;
            this.L_Domain.Text = "DOMAIN:";
            // 
            // P_GetLog
            // 
            this.P_GetLog.Controls.Add(this.B_GetEntries);
            this.P_GetLog.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_GetLog.Location = new System.Drawing.Point(0, 0);
            this.P_GetLog.Name = "P_GetLog";
            this.P_GetLog.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.P_GetLog.Size = new System.Drawing.Size(90, 38);
            this.P_GetLog.TabIndex = 4;
            // 
            // B_GetEntries
            // 
            this.B_GetEntries.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_GetEntries.ForeColor = System.Drawing.Color.Black;
            this.B_GetEntries.Location = new System.Drawing.Point(0, 14);
            this.B_GetEntries.Margin = new System.Windows.Forms.Padding(0);
            this.B_GetEntries.Name = "B_GetEntries";
            this.B_GetEntries.Size = new System.Drawing.Size(90, 25);
            this.B_GetEntries.TabIndex = 5;
            this.B_GetEntries.Text = "READ";
            this.toolTip.SetToolTip(this.B_GetEntries, "read log entries of the domain from the gateway");
            this.B_GetEntries.UseVisualStyleBackColor = false;
            this.B_GetEntries.Click += new System.EventHandler(this.B_GetEntries_Click);
            // 
            // P_Body
            // 
            this.P_Body.AutoScroll = true;
            this.P_Body.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.P_Body.AutoScrollMinSize = new System.Drawing.Size(5, 5);
            this.P_Body.BackgroundImage = global::ObdeVik.Properties.Resources.BodyVerlauf;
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
            // UCLogGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.P_Body);
            this.Controls.Add(this.P_Head);
            this.Name = "UCLogGraph";
            this.Size = new System.Drawing.Size(1264, 656);
            this.Load += new System.EventHandler(this.UCLogGraph_Load);
            this.TabIndexChanged += new System.EventHandler(this.UCLogGraph_TabIndexChanged);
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
            this.P_Level.ResumeLayout(false);
            this.P_Selectors.ResumeLayout(false);
            this.P_ShowFilter.ResumeLayout(false);
            this.P_Domain.ResumeLayout(false);
            this.P_GetLog.ResumeLayout(false);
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
        /// <summary>
        /// Its Tag holds the placeholder text that it also shows at start. The search code compares
        /// Text against Tag.
        /// </summary>
        private TextBox TB_Search;
        private CheckBox CHB_Not;
        private ComboBox CB_Column;
        private Label L_Search;
        private Panel P_To;
        private DateTimePicker DTP_To;
        private CheckBox CHB_To;
        private Label L_To;
        private Panel P_From;
        private DateTimePicker DTP_From;
        private CheckBox CHB_From;
        private Label L_From;
        private Panel P_Timespan;
        private ComboBox CB_Timespan;
        private Label L_Timespan;
        private Panel P_Level;
        private ComboBox CB_Level;
        private Label L_Level;
        private Panel P_Selectors;
        private Panel P_ShowFilter;
        private Button B_ShowFilter;
        private Panel P_Domain;
        public ComboBox CB_Domain;
        private Label L_Domain;
        private Panel P_GetLog;
        private Button B_GetEntries;
        private Panel P_Body;
        private SplitContainer splitContainer2;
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
        /// Connects the Request base to this control. A successful request stores and shows the
        /// received entries through UpdateView, a failed one calls Retry, and requests and timeouts
        /// need no action here.
        /// </summary>
        private class ReqMgr : Request
        {
            private UCLogGraph parent;

            public ReqMgr(UCLogGraph _parent, FMain _grandparent) : base(_grandparent)
            {
                parent = _parent;
            }

            public override void OnRequest()
            {

            }

            public override void OnSuccess()
            {
                parent.UpdateView();
            }

            public override void OnTimeout()
            {

            }

            public override void OnFailed()
            {
                // Each failure leads straight to Retry of the Request base.
                Retry();
            }
        }
    }
}
