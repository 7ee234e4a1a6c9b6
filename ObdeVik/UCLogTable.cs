/*
 * Reads audit log entries from the connected device, stores them in the local log database and
 * shows a filtered view of that database in a grid. READ builds a query string in GetFilter and
 * starts a request through ReqMgr. A successful answer reaches UpdateView, which parses the
 * "audit-record" nodes and adds each record to the database inside one transaction. For an "all"
 * read, a full batch triggers another request for lower ids, and a short batch ends the read with
 * DoUpdate. Level, domain, column, search and date controls only re-query the local database. The
 * wait flag, the main form's bIsAborted and lIdsLastRequest carry state between these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using ObdeVik.Properties;


namespace ObdeVik
{
    public class UCLogTable : UserControl
    {
        /// <summary>
        /// Connects the request lifecycle to this control: the base gets the main form, and the
        /// control is kept so a success can reach UpdateView, while request start and timeout do
        /// nothing.
        /// </summary>
        private class ReqMgr : Request
        {
            private UCLogTable parent;

            public ReqMgr(UCLogTable _parent, FMain _grandparent) : base(_grandparent)
            {
                parent = _parent;
            }

            /// <summary>
            /// Each failed request is retried. Only success passes the response to UpdateView.
            /// </summary>
            public override void OnFailed()
            {
                Retry();
            }

            public override void OnRequest() {; }

            public override void OnSuccess()
            {
                parent.UpdateView();
            }

            public override void OnTimeout() {; }
        }

        /// <summary>
        /// Set by GetFilter: true only for an "all" read with at least one time bound checked, and
        /// read by HasReachedEntryDates to decide whether to act.
        /// </summary>
        private bool bIsAllCombinedWithFromTo;
        /// <summary>
        /// True between batches of a continuous "all" read and cleared when the last batch arrives.
        /// </summary>
        private bool bPartRequestRunning;
        /// <summary>
        /// Id sent with the next GETLOGBYID request: the last key of the previous batch minus one.
        /// </summary>
        private long lastEntryIndex;
        /// <summary>
        /// Ids received during the current read, which MarkResponseIds colors in the grid and
        /// UpdateDGV counts in the status text.
        /// </summary>
        private HashSet<long> lIdsLastRequest;
        private FMain parent;
        private ReqMgr reqMgr;
        /// <summary>
        /// Time bounds recorded by GetFilter as FileTime values, with the seconds of the picker
        /// value cleared.
        /// </summary>
        private long timestampFromReach;
        private long timestampToReach;
        /// <summary>
        /// While true, DoUpdate and DGV_ColumnWidthChanged do nothing, so grouped changes cause one
        /// reload and restored widths are not saved again.
        /// </summary>
        private bool wait;

        private IContainer components;
        private Label L_Domain;
        private ComboBox CB_Domain;
        private Panel P_Menu;
        private ComboBox CB_Level;
        private Label L_Level;
        private DateTimePicker DTP_To;
        private DateTimePicker DTP_From;
        private Button B_GetEntries;
        private Panel P_Head;
        private Label L_Title;
        private Panel P_Body;
        private ComboBox CB_Column;
        private TextBox TB_Search;
        private Label L_Search;
        private ComboBox CB_Entrys;
        private Panel P_Filters;
        private Button B_ShowFilter;
        private Panel P_Selectors;
        private Panel P_NumEntries;
        private Label L_NumEntries;
        private Panel P_Domain;
        private Panel P_From;
        private Panel P_Level;
        private Panel P_Find;
        private Panel P_FilterByColumn;
        private Panel P_To;
        private Label L_To;
        private Label L_From;
        private Panel P_GetLog;
        private Panel P_ShowFilter;
        private Panel P_Timespan;
        private ComboBox CB_Timespan;
        private Label L_Timespan;
        public DataGridView DGV;
        private CheckBox CHB_Not;
        private CheckBox CHB_From;
        private CheckBox CHB_To;
        private ToolTip toolTip;
        private TextBox TB_ToOff;
        private TextBox TB_FromOff;
        private CheckBox CHB_NoCount;

        /// <summary>
        /// Compares the shown text, so it holds when the first CB_Entrys item is selected.
        /// </summary>
        private bool IsALLRequest => CB_Entrys.Text == "all";

        public UCLogTable(FMain _parent)
        {
            InitializeComponent();
            parent = _parent;
            reqMgr = new ReqMgr(this, _parent);
            // The grid's context menu comes from the main form, so every grid using it shares the
            // same menu.
            DGV.ContextMenuStrip = parent.CMSdgv;
            // While disabled, DoUpdate and the date picker handlers do nothing, so setting the
            // initial selections below does not query the database.
            Enabled = false;
            wait = false;
            lIdsLastRequest = new HashSet<long>();
            // Index 5 selects "50" entries. Index 0 selects "all" for level and timespan.
            CB_Entrys.SelectedIndex = 5;
            CB_Level.SelectedIndex = 0;
            CB_Timespan.SelectedIndex = 0;
            CB_Column.Items.Clear();
            // The empty first entry means no column filter.
            CB_Column.Items.Add("");
            // The names come from the log table's column list, and the selected name is passed to
            // GetFiltered as the column to search.
            CB_Column.Items.AddRange(SQLiteDatabase.GetArrayOfColumns(tables.log));
            CB_Domain.Items.Clear();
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
            // The first domain is "system" in the service tool and "consumer" otherwise.
            CB_Domain.SelectedIndex = 0;
            // Messages queued so far are processed with the control enabled, and it is then
            // disabled again so clearing the seconds below cannot reach DoUpdate.
            this.DoubleBufferRecursive(true);
            Enabled = true;
            Application.DoEvents();
            Enabled = false;
            // leave milliseconds for reach detecion of first day, example request with milliseconds is "from=2017-10-22%2013%3A12%3A59&to=2017-10-25%2013%3A12%3A59" => times from from and to are reached directly by request
            System.DateTime tempST = DTP_From.Value;
            // Only whole seconds are removed: for example 13:12:59.250 becomes 13:12:00.250.
            DTP_From.Value = tempST.AddSeconds(-1 * tempST.Second);
            tempST = DTP_To.Value;
            DTP_To.Value = tempST.AddSeconds(-1 * tempST.Second);
            Enabled = true;
        }

        public override string ToString()
        {
            // Exports the grid contents as CSV text through an extension on DataGridView.
            return DGV.ToStringCSV();
        }

        /// <summary>
        /// Reloads the grid from the local database only. The body is hidden and the main menu
        /// disabled for the duration, and DoEvents repaints that state before the query runs.
        /// </summary>
        private void DoUpdate()
        {
            // Skipped while disabled or while wait is set by a batch update in progress.
            if (Enabled && !wait)
            {
                P_Body.Visible = false;
                parent.MenuLeiste.Enabled = false;
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                UpdateDGV();
                parent.MenuLeiste.Enabled = true;
                P_Body.Visible = true;
                DGV.Focus();
            }
        }

        /// <summary>
        /// Flags an abort once an entry lies at or before the from bound, or at or after the to
        /// bound. It only acts for an "all" read with a time bound, as recorded by GetFilter.
        /// </summary>
        private void HasReachedEntryDates(long timestamp)
        {
            //check for abort
            //this is not done on ucLogSearch because it would abort the search because of its read all which can be very big
            if (bIsAllCombinedWithFromTo)
            {
                // Setting the flag does not end the current batch: UpdateView stores the rest of
                // it, requests no further batch, refreshes the grid, and drops the next response.
                // B_GetLog_Click clears the flag before a new read.
                if (CHB_From.Checked && CHB_To.Checked)
                {
                    if (timestamp <= timestampFromReach)
                    {
                        //reduce in transaction problem of reader.read()
                        parent.bIsAborted = true;
                        return;
                    }
                }
                if (CHB_From.Checked)
                {
                    if (timestamp <= timestampFromReach)
                    {
                        //reduce in transaction problem of reader.read()
                        parent.bIsAborted = true;
                        return;
                    }
                }
                if (CHB_To.Checked)
                {
                    if (timestamp >= timestampToReach)
                    {
                        //reduce in transaction problem of reader.read()
                        parent.bIsAborted = true;
                    }
                }
            }
        }

        /// <summary>
        /// Colors the grid rows whose id arrived in the current read and returns how many rows were
        /// colored. UpdateDGV puts that number in the status text.
        /// </summary>
        private int MarkResponseIds()
        {
            // Marking is skipped while batches are still arriving and runs once the final batch
            // calls DoUpdate.
            if (bPartRequestRunning)
                return 0;
            // Marking is switched on and off by the main form's bDoMark. When it is off, nothing
            // is colored and the result is 0.
            if (!parent.bDoMark)
                return 0;
            Cursor.Current = Cursors.WaitCursor;
            int c = 0;
            // The grid is hidden and its layout suspended while many cells may be recolored, then
            // restored before returning.
            DGV.Visible = false;
            DGV.SuspendLayout();
            int markedCount = 0;
            foreach (long id in lIdsLastRequest)
            {
                foreach (DataGridViewRow r in DGV.Rows)
                {
                    object o = DGV[c, r.Index].Value;
                    // Column 0 holds the id. The cell value must be a boxed long, or the unboxing
                    // cast throws.
                    if ( o != null && (long)o == id)
                    {
                        DGV.MarkColorCell(c, r.Index, Color.LightSteelBlue);
                        markedCount += 1;
                        // Only the first row with a given id is colored. The cost is ids times
                        // rows.
                        break;
                    }
                        
                }
            }
            DGV.ResumeLayout();
            DGV.Visible = true;
            return markedCount;
        }

        /// <summary>
        /// Binds the filtered rows of the local log table to the grid and restores the saved column
        /// widths. It returns false after showing a message box if the query or the width restore
        /// throws, and true after setting the status text.
        /// </summary>
        private bool UpdateDGV()
        {
            DGV.Visible = false;
            try
            {
                // The placeholder kept in Tag counts as no search word.
                string searchWord = TB_Search.Text != TB_Search.Tag.ToString() ? TB_Search.Text : "";
                DGV.DataSource = parent.dataDB.GetFiltered(tables.log, CB_Domain.Text, SQLiteDatabase.GetColName(colLog.level), CB_Level.Text, CB_Column.Text, searchWord, CHB_Not.Checked, DTP_From, DTP_To);
                // wait stops DGV_ColumnWidthChanged from saving the restored widths back, and
                // stops DoUpdate from reloading meanwhile.
                wait = true;
                // The saved widths are keyed by column name. A value that does not parse as an
                // integer, or a name with no grid column, throws and is reported through the catch
                // below.
                Dictionary<string, string> dicWidths = parent.systemDB.GetTableRow(tables.log, "", -1L);
                foreach (string columnName in dicWidths.Keys)
                {
                    DGV.Columns[columnName].Width = int.Parse(dicWidths[columnName]);
                }
                wait = false;
            }
            catch (Exception ex)
            {
                // The message differs only by connection state: without a connection, it adds that
                // no database was selected at login.
                if (!parent.tlsMgr.Connected)
                {
                    MessageBox.Show(ex.Message + "\n\nThe database selection is done automatically during login. Because there was no connection, no database is currently selected! Please select your database manually under application->options", "Log Database Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(ex.Message + "\n\nPlease select your database manually under application->options", "Log Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            // Marking runs after binding, because it searches the newly bound rows.
            int markedCount = MarkResponseIds();
            // Example status: 12 rows, 50 ids and 12 marked give "12 log entries 50 from read
            // request 12 of these marked  | Database:" followed by the path.
            string strJob = DGV.Rows.Count.ToString() + (DGV.Rows.Count == 1 ? " log entry " : " log entries ");
            strJob += lIdsLastRequest.Count.ToString() + " from read request ";
            strJob += markedCount.ToString() + " of these marked ";
            strJob += " | Database:" + parent.dataDB.DatabasePath;
            parent.Job = strJob;
            DGV.Visible = true;
            return true;
        }

        /// <summary>
        /// Handles each successful response: it stores the parsed records under the selected
        /// domain, then either asks for the next batch or refreshes the grid.
        /// </summary>
        private void UpdateView()
        {
            // An aborted read drops this response without storing it. The flag is reset so the
            // next read is processed.
            if (parent.bIsAborted)
            {
                parent.bIsAborted = false;
                return;
            }
            Dictionary<int, Dictionary<string, string>> nodes = XmlIO.GetXmlNodeListByName(parent.tlsMgr.InContent, "audit-record");
            //this is needed because ALL request could have done with timestamp limits or it can have another num entries like 14,40,400 or something
            bool thisIsAnotherRequestWithNewIdValues = IsALLRequest && nodes.Count == parent.iCountLimit && !parent.bIsAborted;
            if (!nodes.IsNullOrEmpty())
            {
                // Each row array has one slot per log table column, so it lines up with
                // AddTableRow.
                int numAll = SQLiteDatabase.GetNumColumns(tables.log);
                string[] rowValues;
                parent.dataDB.BeginTransaction();
                foreach (int key in nodes.Keys)
                {
                    rowValues = new string[numAll];
                    // Column 0 holds the record id taken from the node key.
                    rowValues[0] = key.ToString();
                    // Ids collect across all batches of one read and are cleared only by
                    // B_GetLog_Click; the HashSet ignores duplicates.
                    lIdsLastRequest.Add(key);
                    int c = 1;
                    // Values fill columns 1 onward in node order. Extra values beyond numAll are
                    // dropped, and missing ones stay null.
                    foreach (string val in nodes[key].Values)
                    {
                        if (c < numAll)
                        {
                            rowValues[c] = val;
                            ++c;
                        }
                    }
                    //add seconds
                    long epoch_time = rowValues[(int)colLog.audittime].IsoDateStringToLong();
                    // The audit time string is converted to a number and written to the timestamp
                    // column. The enum casts index the row array, so colLog must follow the
                    // table's column order.
                    rowValues[(int)colLog.timestamp] = epoch_time.ToString();
                    if (thisIsAnotherRequestWithNewIdValues)
                    {
                        HasReachedEntryDates(epoch_time);
                    }
                    parent.dataDB.AddTableRow(tables.log, CB_Domain.Text, rowValues);
                }
                parent.dataDB.EndTransaction();
            }
            //do request an update view when needed
            if (thisIsAnotherRequestWithNewIdValues && !parent.bIsAborted)
            {
                bPartRequestRunning = true;
                //keep the minus 1 
                lastEntryIndex = nodes.ElementAt(nodes.Count-1).Key - 1;
                // Shows the rows stored so far while the next batch is requested.
                UpdateDGV();
                // Example: if the last key in the dictionary's enumeration order is 1200 and
                // iCountLimit is 500, the request argument is "1199&count=500".
                reqMgr.Begin(Request.Command.GETLOGBYID, "", CB_Domain.Text, lastEntryIndex.ToString() + "&count=" + parent.iCountLimit.ToString());
                parent.P_Body.Enabled = true;
            }
            else
            {
                // Clearing the flag first lets the DoUpdate below mark the received ids.
                bPartRequestRunning = false;
                DoUpdate();
            }
        }

        private void UCLog_TabIndexChanged(object sender, EventArgs e)
        {
            // TlsMgr raises TabIndex by one for each answer or timeout, which ends the request.
            reqMgr.End(parent.tlsMgr.IsTimeout);
            DGV.Focus();
        }

        private void B_GetLog_Click(object sender, EventArgs e)
        {
            parent.bIsAborted = false;
            // A new set per read means marks and the status count refer only to this read,
            // including every batch it spawns.
            lIdsLastRequest = new HashSet<long>();
            // The answer arrives later through ReqMgr; a success leads to UpdateView.
            reqMgr.Begin(Request.Command.GETLOGCUSTOM, "", CB_Domain.Text, GetFilter());
        }

        private void B_ShowFilter_Click(object sender, EventArgs e)
        {
            //location.y must be 0 else filter panel entries wont show
            P_Filters.Visible = !P_Filters.Visible;
            P_Filters.Location = new Point(P_Filters.Location.X, 0);
            if (P_Filters.Visible)
                B_ShowFilter.Text = "×";
            else
                B_ShowFilter.Text = "Ø";
        }
        /// <summary>
        /// Builds the query suffix from the checked bounds and the entry count, with each part
        /// starting with "&amp;". For example, a checked from bound with offset +01:00 and 50
        /// entries gives "&amp;from=" plus the ISO date, "+01:00" and "&amp;count=50". An "all"
        /// read that is not continuous and has no bounds gives an empty string.
        /// </summary>
        private string GetFilter()
        {
            string strFilter = "";
            if (CHB_From.Checked)
            {
                System.DateTime tempST = DTP_From.Value;
                tempST = tempST.AddSeconds(-1 * tempST.Second);
                string fromdate = tempST.AsIsoDate();
                // The bound is recorded even when it is not sent, because HasReachedEntryDates
                // needs it.
                timestampFromReach = tempST.ToFileTime();
                // For "all" in continuous mode the from bound is left out of the request. Batches
                // then continue to lower ids until HasReachedEntryDates stops them at
                // timestampFromReach.
                if (!IsALLRequest || !CHB_NoCount.Checked)
                    strFilter = strFilter + "&from=" + fromdate + (TB_FromOff.ForeColor == Color.Red ? TB_FromOff.Tag.ToString() : TB_FromOff.Text);
            }
            if (CHB_To.Checked)
            {
                System.DateTime tempED = DTP_To.Value;
                tempED = tempED.AddSeconds(-1 * tempED.Second);
                string todate = tempED.AsIsoDate();
                timestampToReach = tempED.ToFileTime();
                // Unlike the from bound, a checked to bound is always sent, including for
                // continuous "all" reads.
                strFilter = strFilter + "&to=" + todate + (TB_ToOff.ForeColor == Color.Red ? TB_ToOff.Tag.ToString() : TB_ToOff.Text);
            }
            bIsAllCombinedWithFromTo = IsALLRequest && (CHB_From.Checked || CHB_To.Checked);
            // Count is sent whenever the checkbox is hidden (any number selected) or checked. For
            // "all" it is iCountLimit, the batch size UpdateView compares against. "all" without
            // continuous sends no count and reads in one request.
            if (!CHB_NoCount.Visible || CHB_NoCount.Checked)
                strFilter = strFilter + "&count=" + (IsALLRequest ? parent.iCountLimit.ToString() : CB_Entrys.Text);
            return strFilter;
        }

        private void CB_Column_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void CB_Domain_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void CB_Entrys_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The continuous option matters only for "all". When it is hidden, GetFilter always
            // sends the selected number as count.
            CHB_NoCount.Visible = (CB_Entrys.Text == "all");
        }

        private void CB_Level_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoUpdate();
        }

        private void CB_Timespan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // wait keeps the picker and checkbox changes made by the preset from each triggering a
            // reload. DoUpdate then runs once.
            wait = true;
            // The preset sets both pickers and both checkboxes, each of which would otherwise call
            // DoUpdate.
            parent.SelectDateTimePredefined(CB_Timespan, DTP_From, DTP_To, CHB_From, CHB_To);
            wait = false;
            DoUpdate();
        }

        private void TB_FromOff_TextChanged(object sender, EventArgs e)
        {
            // Matching text turns black, anything else red. GetFilter reads the red color to use
            // the Tag default instead.
            bool match = System.Text.RegularExpressions.Regex.Match(TB_FromOff.Text, @"^([+]1[0-2][:][0-5][0-9]|[+]0[0-9][:][0-5][0-9])$").Success;
            TB_FromOff.ForeColor = match ? Color.Black : Color.Red;
        }

        private void TB_Search_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the search to the local database. Other keys only handle the
            // placeholder.
            if (e.KeyCode == Keys.Return)
            {
                DoUpdate();
                return;
            }
            // KeyDown runs before the typed character is inserted, so the first key replaces the
            // placeholder instead of appending to it.
            if (TB_Search.Text == TB_Search.Tag.ToString())
            {
                TB_Search.Text = "";
                TB_Search.ForeColor = Color.Black;
            }
        }

        private void TB_Search_TextChanged(object sender, EventArgs e)
        {
            // Text equal to the placeholder keeps its silver color.
            if (TB_Search.Text != TB_Search.Tag.ToString())
                TB_Search.ForeColor = Color.Black;
        }

        private void TB_ToOff_TextChanged(object sender, EventArgs e)
        {
            bool match = System.Text.RegularExpressions.Regex.Match(TB_ToOff.Text, @"^([+]1[0-2][:][0-5][0-9]|[+]0[0-9][:][0-5][0-9])$").Success;
            TB_ToOff.ForeColor = match ? Color.Black : Color.Red;
        }

        private void DTP_From_ValueChanged(object sender, EventArgs e)
        {
            if (Enabled)
                DoUpdate();
        }

        private void DTP_To_ValueChanged(object sender, EventArgs e)
        {
            if (Enabled)
                DoUpdate();
        }

        private void CHB_From_CheckedChanged(object sender, EventArgs e)
        {
            // The picker and the offset box are editable only while their bound is active, and the
            // bound's state is read by GetFilter.
            this.DTP_From.Enabled = this.CHB_From.Checked;
            this.TB_FromOff.Enabled = this.CHB_From.Checked;
            DoUpdate();
        }

        private void CHB_To_CheckedChanged(object sender, EventArgs e)
        {
            this.DTP_To.Enabled = this.CHB_To.Checked;
            this.TB_ToOff.Enabled = this.CHB_To.Checked;
            DoUpdate();
        }

        private void DGV_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Widths are stored as text under the colLog key of the column index, and UpdateDGV
            // parses them back by column name.
            if (!wait)
            {
                // Assumes grid column order matches the colLog enumeration.
                parent.systemDB.SetSetting((colLog)e.Column.Index, e.Column.Width.ToString());
            }
        }

        /// <summary>
        /// Marks are found by id, not row position, so marking again after a sort colors the same
        /// entries.
        /// </summary>
        private void DGV_Sorted(object sender, EventArgs e)
        {
            MarkResponseIds();
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, and then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is docked: P_Head sits at the top with P_Menu at its bottom, and P_Body fills
        /// the rest. The CB_Domain items set here are cleared and replaced in the constructor
        /// according to IsServiceTool, and the combo boxes receive their first selection there.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.P_Body = new Panel();
            this.DGV = new DataGridView();
            this.P_Head = new Panel();
            this.P_Menu = new Panel();
            this.P_Filters = new Panel();
            this.P_Find = new Panel();
            this.P_FilterByColumn = new Panel();
            this.TB_Search = new TextBox();
            this.CHB_Not = new CheckBox();
            this.CB_Column = new ComboBox();
            this.L_Search = new Label();
            this.P_To = new Panel();
            this.TB_ToOff = new TextBox();
            this.DTP_To = new DateTimePicker();
            this.CHB_To = new CheckBox();
            this.L_To = new Label();
            this.P_From = new Panel();
            this.TB_FromOff = new TextBox();
            this.DTP_From = new DateTimePicker();
            this.CHB_From = new CheckBox();
            this.L_From = new Label();
            this.P_Timespan = new Panel();
            this.CB_Timespan = new ComboBox();
            this.L_Timespan = new Label();
            this.P_Level = new Panel();
            this.CB_Level = new ComboBox();
            this.L_Level = new Label();
            this.P_Selectors = new Panel();
            this.P_ShowFilter = new Panel();
            this.B_ShowFilter = new Button();
            this.P_NumEntries = new Panel();
            this.CB_Entrys = new ComboBox();
            this.L_NumEntries = new Label();
            this.P_Domain = new Panel();
            this.CB_Domain = new ComboBox();
            this.L_Domain = new Label();
            this.P_GetLog = new Panel();
            this.B_GetEntries = new Button();
            this.L_Title = new Label();
            this.toolTip = new ToolTip(this.components);
            this.CHB_NoCount = new CheckBox();
            this.P_Body.SuspendLayout();
            ((ISupportInitialize)(this.DGV)).BeginInit();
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
            this.P_NumEntries.SuspendLayout();
            this.P_Domain.SuspendLayout();
            this.P_GetLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Body
            // 
            this.P_Body.BackgroundImage = global::ObdeVik.Properties.Resources.BodyVerlauf;
            this.P_Body.BackgroundImageLayout = ImageLayout.Stretch;
            this.P_Body.Controls.Add(this.DGV);
            this.P_Body.Dock = DockStyle.Fill;
            this.P_Body.Location = new Point(0, 60);
            this.P_Body.Name = "P_Body";
            this.P_Body.Size = new Size(1264, 596);
            this.P_Body.TabIndex = 32;
            // 
            // DGV
            // 
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            this.DGV.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            this.DGV.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV.BorderStyle = BorderStyle.Fixed3D;
            this.DGV.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.SlateGray;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.DGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DGV.ColumnHeadersHeight = 20;
            this.DGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DGV.Dock = DockStyle.Fill;
            this.DGV.EnableHeadersVisualStyles = false;
            this.DGV.Location = new Point(0, 0);
            this.DGV.Name = "DGV";
            this.DGV.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.DGV.RowHeadersVisible = false;
            this.DGV.RowHeadersWidth = 30;
            this.DGV.ShowEditingIcon = false;
            this.DGV.Size = new Size(1264, 596);
            this.DGV.TabIndex = 5;
            this.DGV.Tag = "";
            this.DGV.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.DGV_ColumnWidthChanged);
            this.DGV.Sorted += new EventHandler(this.DGV_Sorted);
            // 
            // P_Head
            // 
            this.P_Head.BackColor = Color.Transparent;
            this.P_Head.BackgroundImage = global::ObdeVik.Properties.Resources.MenuVerlauf;
            this.P_Head.BackgroundImageLayout = ImageLayout.Stretch;
            this.P_Head.Controls.Add(this.CHB_NoCount);
            this.P_Head.Controls.Add(this.P_Menu);
            this.P_Head.Controls.Add(this.L_Title);
            this.P_Head.Dock = DockStyle.Top;
            this.P_Head.Font = new Font("MS Reference Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.P_Head.Location = new Point(0, 0);
            this.P_Head.Name = "P_Head";
            this.P_Head.Padding = new Padding(2);
            this.P_Head.Size = new Size(1264, 60);
            this.P_Head.TabIndex = 0;
            // 
            // P_Menu
            // 
            this.P_Menu.BackColor = Color.Transparent;
            this.P_Menu.BackgroundImageLayout = ImageLayout.Stretch;
            this.P_Menu.Controls.Add(this.P_Filters);
            this.P_Menu.Controls.Add(this.P_Selectors);
            this.P_Menu.Dock = DockStyle.Bottom;
            this.P_Menu.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.P_Menu.ForeColor = Color.Black;
            this.P_Menu.Location = new Point(2, 20);
            this.P_Menu.Name = "P_Menu";
            this.P_Menu.Size = new Size(1260, 38);
            this.P_Menu.TabIndex = 2;
            // 
            // P_Filters
            // 
            this.P_Filters.BackColor = Color.Transparent;
            this.P_Filters.Controls.Add(this.P_Find);
            this.P_Filters.Controls.Add(this.P_To);
            this.P_Filters.Controls.Add(this.P_From);
            this.P_Filters.Controls.Add(this.P_Timespan);
            this.P_Filters.Controls.Add(this.P_Level);
            this.P_Filters.Dock = DockStyle.Fill;
            this.P_Filters.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.P_Filters.Location = new Point(300, 0);
            this.P_Filters.Margin = new Padding(0);
            this.P_Filters.Name = "P_Filters";
            this.P_Filters.Size = new Size(960, 38);
            this.P_Filters.TabIndex = 17;
            this.P_Filters.Visible = false;
            // 
            // P_Find
            // 
            this.P_Find.Controls.Add(this.P_FilterByColumn);
            this.P_Find.Controls.Add(this.L_Search);
            this.P_Find.Dock = DockStyle.Fill;
            this.P_Find.Location = new Point(560, 0);
            this.P_Find.Margin = new Padding(0);
            this.P_Find.Name = "P_Find";
            this.P_Find.Size = new Size(400, 38);
            this.P_Find.TabIndex = 27;
            // 
            // P_FilterByColumn
            // 
            this.P_FilterByColumn.Controls.Add(this.TB_Search);
            this.P_FilterByColumn.Controls.Add(this.CHB_Not);
            this.P_FilterByColumn.Controls.Add(this.CB_Column);
            this.P_FilterByColumn.Dock = DockStyle.Fill;
            this.P_FilterByColumn.Location = new Point(0, 15);
            this.P_FilterByColumn.Margin = new Padding(0);
            this.P_FilterByColumn.Name = "P_FilterByColumn";
            this.P_FilterByColumn.Size = new Size(400, 23);
            this.P_FilterByColumn.TabIndex = 29;
            // 
            // TB_Search
            // 
            this.TB_Search.Dock = DockStyle.Fill;
            this.TB_Search.ForeColor = Color.Silver;
            this.TB_Search.Location = new Point(144, 0);
            this.TB_Search.MaxLength = 255;
            this.TB_Search.Name = "TB_Search";
            this.TB_Search.Size = new Size(256, 23);
            this.TB_Search.TabIndex = 31;
            this.TB_Search.Tag = "Press Enter To Start";
            this.TB_Search.Text = "Press Enter To Start";
            this.toolTip.SetToolTip(this.TB_Search, "filter log by this value");
            this.TB_Search.TextChanged += new EventHandler(this.TB_Search_TextChanged);
            this.TB_Search.KeyDown += new KeyEventHandler(this.TB_Search_KeyDown);
            // 
            // CHB_Not
            // 
            this.CHB_Not.Dock = DockStyle.Left;
            this.CHB_Not.Location = new Point(90, 0);
            this.CHB_Not.Name = "CHB_Not";
            this.CHB_Not.Padding = new Padding(3, 0, 0, 0);
            this.CHB_Not.Size = new Size(54, 23);
            this.CHB_Not.TabIndex = 32;
            this.CHB_Not.Text = "NOT";
            this.toolTip.SetToolTip(this.CHB_Not, "show values which don't contains the value on the right");
            this.CHB_Not.UseVisualStyleBackColor = true;
            // 
            // CB_Column
            // 
            this.CB_Column.Dock = DockStyle.Left;
            this.CB_Column.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_Column.FormattingEnabled = true;
            this.CB_Column.Location = new Point(0, 0);
            this.CB_Column.MaxLength = 255;
            this.CB_Column.Name = "CB_Column";
            this.CB_Column.Size = new Size(90, 23);
            this.CB_Column.TabIndex = 30;
            this.toolTip.SetToolTip(this.CB_Column, "select if a certain column should be filtered");
            this.CB_Column.SelectedIndexChanged += new EventHandler(this.CB_Column_SelectedIndexChanged);
            // 
            // L_Search
            // 
            this.L_Search.Dock = DockStyle.Top;
            this.L_Search.ForeColor = Color.Black;
            this.L_Search.Location = new Point(0, 0);
            this.L_Search.Margin = new Padding(0);
            this.L_Search.Name = "L_Search";
            this.L_Search.Size = new Size(400, 15);
            this.L_Search.TabIndex = 28;
            this.L_Search.Text = "FILTER BY COLUMN:";
            // 
            // P_To
            // 
            this.P_To.Controls.Add(this.TB_ToOff);
            this.P_To.Controls.Add(this.DTP_To);
            this.P_To.Controls.Add(this.CHB_To);
            this.P_To.Controls.Add(this.L_To);
            this.P_To.Dock = DockStyle.Left;
            this.P_To.ForeColor = Color.Black;
            this.P_To.Location = new Point(370, 0);
            this.P_To.Margin = new Padding(0);
            this.P_To.Name = "P_To";
            this.P_To.Size = new Size(190, 38);
            this.P_To.TabIndex = 24;
            // 
            // TB_ToOff
            // 
            this.TB_ToOff.Dock = DockStyle.Fill;
            this.TB_ToOff.Enabled = false;
            this.TB_ToOff.ForeColor = Color.Black;
            this.TB_ToOff.Location = new Point(145, 15);
            this.TB_ToOff.MaxLength = 6;
            this.TB_ToOff.Name = "TB_ToOff";
            this.TB_ToOff.Size = new Size(45, 23);
            this.TB_ToOff.TabIndex = 33;
            this.TB_ToOff.Tag = "+01:00";
            this.TB_ToOff.Text = "+01:00";
            this.toolTip.SetToolTip(this.TB_ToOff, "filter log by this value");
            this.TB_ToOff.TextChanged += new EventHandler(this.TB_ToOff_TextChanged);
            // 
            // DTP_To
            // 
            this.DTP_To.Checked = false;
            this.DTP_To.CustomFormat = "dd.MM.yyyy HH:mm";
            this.DTP_To.Dock = DockStyle.Left;
            this.DTP_To.Format = DateTimePickerFormat.Custom;
            this.DTP_To.Location = new Point(15, 15);
            this.DTP_To.Margin = new Padding(0);
            this.DTP_To.MaxDate = new System.DateTime(2150, 12, 31, 0, 0, 0, 0);
            this.DTP_To.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.DTP_To.Name = "DTP_To";
            this.DTP_To.Size = new Size(130, 23);
            this.DTP_To.TabIndex = 26;
            this.DTP_To.Tag = "timestamp";
            this.DTP_To.ValueChanged += new EventHandler(this.DTP_To_ValueChanged);
            // 
            // CHB_To
            // 
            this.CHB_To.AutoSize = true;
            this.CHB_To.Dock = DockStyle.Left;
            this.CHB_To.Location = new Point(0, 15);
            this.CHB_To.Name = "CHB_To";
            this.CHB_To.Size = new Size(15, 23);
            this.CHB_To.TabIndex = 27;
            this.toolTip.SetToolTip(this.CHB_To, "to time will show the database entries to the selected time");
            this.CHB_To.UseVisualStyleBackColor = true;
            this.CHB_To.CheckedChanged += new EventHandler(this.CHB_To_CheckedChanged);
            // 
            // L_To
            // 
            this.L_To.Dock = DockStyle.Top;
            this.L_To.ForeColor = Color.White;
            this.L_To.Location = new Point(0, 0);
            this.L_To.Margin = new Padding(0);
            this.L_To.Name = "L_To";
            this.L_To.Size = new Size(190, 15);
            this.L_To.TabIndex = 25;
            this.L_To.Text = "TO:";
            this.toolTip.SetToolTip(this.L_To, "to time will show the database entries to the selected time");
            // 
            // P_From
            // 
            this.P_From.Controls.Add(this.TB_FromOff);
            this.P_From.Controls.Add(this.DTP_From);
            this.P_From.Controls.Add(this.CHB_From);
            this.P_From.Controls.Add(this.L_From);
            this.P_From.Dock = DockStyle.Left;
            this.P_From.Location = new Point(180, 0);
            this.P_From.Margin = new Padding(0);
            this.P_From.Name = "P_From";
            this.P_From.Size = new Size(190, 38);
            this.P_From.TabIndex = 21;
            // 
            // TB_FromOff
            // 
            this.TB_FromOff.Dock = DockStyle.Fill;
            this.TB_FromOff.Enabled = false;
            this.TB_FromOff.ForeColor = Color.Black;
            this.TB_FromOff.Location = new Point(145, 15);
            this.TB_FromOff.MaxLength = 6;
            this.TB_FromOff.Name = "TB_FromOff";
            this.TB_FromOff.Size = new Size(45, 23);
            this.TB_FromOff.TabIndex = 34;
            this.TB_FromOff.Tag = "+01:00";
            this.TB_FromOff.Text = "+01:00";
            this.toolTip.SetToolTip(this.TB_FromOff, "filter log by this value");
            this.TB_FromOff.TextChanged += new EventHandler(this.TB_FromOff_TextChanged);
            // 
            // DTP_From
            // 
            this.DTP_From.Checked = false;
            this.DTP_From.CustomFormat = "dd.MM.yyyy HH:mm";
            this.DTP_From.Dock = DockStyle.Left;
            this.DTP_From.Format = DateTimePickerFormat.Custom;
            this.DTP_From.Location = new Point(15, 15);
            this.DTP_From.Margin = new Padding(0);
            this.DTP_From.MaxDate = new System.DateTime(2150, 12, 31, 0, 0, 0, 0);
            this.DTP_From.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.DTP_From.Name = "DTP_From";
            this.DTP_From.Size = new Size(130, 23);
            this.DTP_From.TabIndex = 23;
            this.DTP_From.Tag = "timestamp";
            this.DTP_From.ValueChanged += new EventHandler(this.DTP_From_ValueChanged);
            // 
            // CHB_From
            // 
            this.CHB_From.AutoSize = true;
            this.CHB_From.Dock = DockStyle.Left;
            this.CHB_From.Location = new Point(0, 15);
            this.CHB_From.Name = "CHB_From";
            this.CHB_From.Size = new Size(15, 23);
            this.CHB_From.TabIndex = 24;
            this.toolTip.SetToolTip(this.CHB_From, "from time will show the database entries from this time");
            this.CHB_From.UseVisualStyleBackColor = true;
            this.CHB_From.CheckedChanged += new EventHandler(this.CHB_From_CheckedChanged);
            // 
            // L_From
            // 
            this.L_From.Dock = DockStyle.Top;
            this.L_From.ForeColor = Color.White;
            this.L_From.Location = new Point(0, 0);
            this.L_From.Margin = new Padding(0);
            this.L_From.Name = "L_From";
            this.L_From.Size = new Size(190, 15);
            this.L_From.TabIndex = 22;
            this.L_From.Text = "FROM:";
            this.toolTip.SetToolTip(this.L_From, "from time will show the database entries from this time");
            // 
            // P_Timespan
            // 
            this.P_Timespan.Controls.Add(this.CB_Timespan);
            this.P_Timespan.Controls.Add(this.L_Timespan);
            this.P_Timespan.Dock = DockStyle.Left;
            this.P_Timespan.Location = new Point(90, 0);
            this.P_Timespan.Margin = new Padding(0);
            this.P_Timespan.Name = "P_Timespan";
            this.P_Timespan.Size = new Size(90, 38);
            this.P_Timespan.TabIndex = 12;
            // 
            // CB_Timespan
            // 
            this.CB_Timespan.Dock = DockStyle.Fill;
            this.CB_Timespan.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.CB_Timespan.Location = new Point(0, 15);
            this.CB_Timespan.Margin = new Padding(0);
            this.CB_Timespan.Name = "CB_Timespan";
            this.CB_Timespan.Size = new Size(90, 23);
            this.CB_Timespan.TabIndex = 14;
            this.toolTip.SetToolTip(this.CB_Timespan, "select timespan");
            this.CB_Timespan.SelectedIndexChanged += new EventHandler(this.CB_Timespan_SelectedIndexChanged);
            // 
            // L_Timespan
            // 
            this.L_Timespan.Dock = DockStyle.Top;
            this.L_Timespan.ForeColor = Color.White;
            this.L_Timespan.Location = new Point(0, 0);
            this.L_Timespan.Margin = new Padding(0);
            this.L_Timespan.Name = "L_Timespan";
            this.L_Timespan.Size = new Size(90, 15);
            this.L_Timespan.TabIndex = 13;
            this.L_Timespan.Text = "TIMESPAN:";
            // 
            // P_Level
            // 
            this.P_Level.Controls.Add(this.CB_Level);
            this.P_Level.Controls.Add(this.L_Level);
            this.P_Level.Dock = DockStyle.Left;
            this.P_Level.Location = new Point(0, 0);
            this.P_Level.Margin = new Padding(0);
            this.P_Level.Name = "P_Level";
            this.P_Level.Size = new Size(90, 38);
            this.P_Level.TabIndex = 18;
            // 
            // CB_Level
            // 
            this.CB_Level.Dock = DockStyle.Fill;
            this.CB_Level.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_Level.FormattingEnabled = true;
            this.CB_Level.Items.AddRange(new object[] {
            "all",
            "debug",
            "info",
            "warning",
            "error",
            "fatal"});
            this.CB_Level.Location = new Point(0, 15);
            this.CB_Level.Margin = new Padding(0);
            this.CB_Level.Name = "CB_Level";
            this.CB_Level.Size = new Size(90, 23);
            this.CB_Level.TabIndex = 20;
            this.toolTip.SetToolTip(this.CB_Level, "select log level to show");
            this.CB_Level.SelectedIndexChanged += new EventHandler(this.CB_Level_SelectedIndexChanged);
            // 
            // L_Level
            // 
            this.L_Level.Dock = DockStyle.Top;
            this.L_Level.ForeColor = Color.White;
            this.L_Level.Location = new Point(0, 0);
            this.L_Level.Margin = new Padding(0);
            this.L_Level.Name = "L_Level";
            this.L_Level.Size = new Size(90, 15);
            this.L_Level.TabIndex = 19;
            this.L_Level.Text = "LEVEL:";
            // 
            // P_Selectors
            // 
            this.P_Selectors.Controls.Add(this.P_ShowFilter);
            this.P_Selectors.Controls.Add(this.P_NumEntries);
            this.P_Selectors.Controls.Add(this.P_Domain);
            this.P_Selectors.Controls.Add(this.P_GetLog);
            this.P_Selectors.Dock = DockStyle.Left;
            this.P_Selectors.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.P_Selectors.Location = new Point(0, 0);
            this.P_Selectors.Margin = new Padding(0);
            this.P_Selectors.Name = "P_Selectors";
            this.P_Selectors.Size = new Size(300, 38);
            this.P_Selectors.TabIndex = 3;
            // 
            // P_ShowFilter
            // 
            this.P_ShowFilter.Controls.Add(this.B_ShowFilter);
            this.P_ShowFilter.Dock = DockStyle.Fill;
            this.P_ShowFilter.Location = new Point(270, 0);
            this.P_ShowFilter.Name = "P_ShowFilter";
            this.P_ShowFilter.Size = new Size(30, 38);
            this.P_ShowFilter.TabIndex = 15;
            // 
            // B_ShowFilter
            // 
            this.B_ShowFilter.Font = new Font("Wingdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.B_ShowFilter.ForeColor = Color.Black;
            this.B_ShowFilter.Location = new Point(0, 14);
            this.B_ShowFilter.Margin = new Padding(0);
            this.B_ShowFilter.Name = "B_ShowFilter";
            this.B_ShowFilter.Size = new Size(30, 25);
            this.B_ShowFilter.TabIndex = 16;
            this.B_ShowFilter.Text = "Ø";
            this.toolTip.SetToolTip(this.B_ShowFilter, "database filters show/hide. this is not used for the read request.");
            this.B_ShowFilter.UseVisualStyleBackColor = false;
            this.B_ShowFilter.Click += new EventHandler(this.B_ShowFilter_Click);
            // 
            // P_NumEntries
            // 
            this.P_NumEntries.Controls.Add(this.CB_Entrys);
            this.P_NumEntries.Controls.Add(this.L_NumEntries);
            this.P_NumEntries.Dock = DockStyle.Left;
            this.P_NumEntries.Location = new Point(180, 0);
            this.P_NumEntries.Margin = new Padding(0);
            this.P_NumEntries.Name = "P_NumEntries";
            this.P_NumEntries.Size = new Size(90, 38);
            this.P_NumEntries.TabIndex = 6;
            // 
            // CB_Entrys
            // 
            this.CB_Entrys.Dock = DockStyle.Fill;
            this.CB_Entrys.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_Entrys.FormattingEnabled = true;
            this.CB_Entrys.Items.AddRange(new object[] {
            "all",
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100",
            "200",
            "300",
            "400",
            "500"});
            this.CB_Entrys.Location = new Point(0, 15);
            this.CB_Entrys.Margin = new Padding(0);
            this.CB_Entrys.Name = "CB_Entrys";
            this.CB_Entrys.Size = new Size(90, 23);
            this.CB_Entrys.TabIndex = 8;
            this.toolTip.SetToolTip(this.CB_Entrys, "select num entries to read");
            this.CB_Entrys.SelectedIndexChanged += new EventHandler(this.CB_Entrys_SelectedIndexChanged);
            // 
            // L_NumEntries
            // 
            this.L_NumEntries.Dock = DockStyle.Top;
            this.L_NumEntries.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.L_NumEntries.ForeColor = Color.White;
            this.L_NumEntries.Location = new Point(0, 0);
            this.L_NumEntries.Margin = new Padding(0);
            this.L_NumEntries.Name = "L_NumEntries";
            this.L_NumEntries.Size = new Size(90, 15);
            this.L_NumEntries.TabIndex = 7;
            this.L_NumEntries.Text = "NUM ENTRIES:";
            // 
            // P_Domain
            // 
            this.P_Domain.Controls.Add(this.CB_Domain);
            this.P_Domain.Controls.Add(this.L_Domain);
            this.P_Domain.Dock = DockStyle.Left;
            this.P_Domain.Location = new Point(90, 0);
            this.P_Domain.Margin = new Padding(0);
            this.P_Domain.Name = "P_Domain";
            this.P_Domain.Size = new Size(90, 38);
            this.P_Domain.TabIndex = 9;
            // 
            // CB_Domain
            // 
            this.CB_Domain.Dock = DockStyle.Fill;
            this.CB_Domain.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_Domain.FormattingEnabled = true;
            this.CB_Domain.Items.AddRange(new object[] {
            "system",
            "calibration",
            "manufactor",
            "consumer",
            "import"});
            this.CB_Domain.Location = new Point(0, 15);
            this.CB_Domain.Margin = new Padding(0);
            this.CB_Domain.Name = "CB_Domain";
            this.CB_Domain.Size = new Size(90, 23);
            this.CB_Domain.TabIndex = 11;
            this.toolTip.SetToolTip(this.CB_Domain, "select log table");
            this.CB_Domain.SelectedIndexChanged += new EventHandler(this.CB_Domain_SelectedIndexChanged);
            // 
            // L_Domain
            // 
            this.L_Domain.Dock = DockStyle.Top;
            this.L_Domain.ForeColor = Color.White;
            this.L_Domain.Location = new Point(0, 0);
            this.L_Domain.Margin = new Padding(0);
            this.L_Domain.Name = "L_Domain";
            this.L_Domain.Size = new Size(90, 15);
            this.L_Domain.TabIndex = 10;
            this.L_Domain.Text = "DOMAIN:";
            // 
            // P_GetLog
            // 
            this.P_GetLog.Controls.Add(this.B_GetEntries);
            this.P_GetLog.Dock = DockStyle.Left;
            this.P_GetLog.Location = new Point(0, 0);
            this.P_GetLog.Name = "P_GetLog";
            this.P_GetLog.Padding = new Padding(0, 15, 0, 0);
            this.P_GetLog.Size = new Size(90, 38);
            this.P_GetLog.TabIndex = 4;
            // 
            // B_GetEntries
            // 
            this.B_GetEntries.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.B_GetEntries.ForeColor = Color.Black;
            this.B_GetEntries.Location = new Point(0, 14);
            this.B_GetEntries.Margin = new Padding(0);
            this.B_GetEntries.Name = "B_GetEntries";
            this.B_GetEntries.Size = new Size(90, 25);
            this.B_GetEntries.TabIndex = 5;
            this.B_GetEntries.Text = "READ";
            this.B_GetEntries.UseVisualStyleBackColor = false;
            this.B_GetEntries.Click += new EventHandler(this.B_GetLog_Click);
            // 
            // L_Title
            // 
            this.L_Title.AutoSize = true;
            this.L_Title.BackColor = Color.Transparent;
            this.L_Title.Font = new Font("Lucida Sans Unicode", 14.25F, FontStyle.Bold);
            this.L_Title.ForeColor = Color.AliceBlue;
            this.L_Title.Location = new Point(2, -2);
            this.L_Title.Name = "L_Title";
            this.L_Title.Size = new Size(114, 35);
            this.L_Title.TabIndex = 1;
            this.L_Title.Text = "LOG TABLE";
            this.L_Title.UseCompatibleTextRendering = true;
            // 
            // CHB_NoCount
            // 
            this.CHB_NoCount.Checked = true;
            this.CHB_NoCount.CheckState = CheckState.Checked;
            this.CHB_NoCount.ForeColor = SystemColors.Control;
            this.CHB_NoCount.Location = new Point(180, 1);
            this.CHB_NoCount.Name = "CHB_NoCount";
            this.CHB_NoCount.Padding = new Padding(3, 0, 0, 0);
            this.CHB_NoCount.Size = new Size(114, 18);
            this.CHB_NoCount.TabIndex = 34;
            this.CHB_NoCount.Text = "continuous";
            this.toolTip.SetToolTip(this.CHB_NoCount, "Select if the request should be splitted or done at once.\r\nWhen done at once, you can face errors for large time windows.");
            this.CHB_NoCount.UseVisualStyleBackColor = true;
            this.CHB_NoCount.Visible = false;
            // 
            // UCLogTable
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.P_Body);
            this.Controls.Add(this.P_Head);
            this.Name = "UCLogTable";
            this.Size = new Size(1264, 656);
            this.TabIndexChanged += new EventHandler(this.UCLog_TabIndexChanged);
            this.P_Body.ResumeLayout(false);
            ((ISupportInitialize)(this.DGV)).EndInit();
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
            this.P_NumEntries.ResumeLayout(false);
            this.P_Domain.ResumeLayout(false);
            this.P_GetLog.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
