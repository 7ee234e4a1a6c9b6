/*
 * Reads measurement records for one meter and tariff list, stores them in the local meters table
 * and shows a filtered view of that table in the grid. A read starts with the READ button:
 * GetFilter builds the query, and ReqMgr sends it. On success, ReqMgr calls UpdateView, which
 * parses the XML, writes the rows in one transaction and collects their ids. For "all" reads, a
 * full page triggers the next page, ending at the oldest recording time seen so far. Once no
 * further page is requested, DoUpdate reloads the grid through UpdateDGV and marks the ids of that
 * read. The wait flag and the Enabled state keep handlers from refreshing while code changes
 * controls itself.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ObdeVik
{
    public partial class UCMeterTable : UserControl
    {
        #region Member
        /// <summary>
        /// Set by GetFilter: true when "all" is chosen and a from or to bound is checked, so
        /// HasReachedEntryDates enforces those bounds while paging.
        /// </summary>
        private bool bIsAllCombinedWithFromTo;
        /// <summary>
        /// True while later pages of an "all" read are still pending; MarkResponseIds does nothing
        /// during that time.
        /// </summary>
        private bool bPartRequestRunning;
        /// <summary>
        /// Ids gathered over every page of the current read; replaced by a new set on each READ
        /// click, so duplicates across pages count once.
        /// </summary>
        private HashSet<long> lIdsLastRequest;
        private FMain parent = null;
        private ReqMgr reqMgr = null;
        private bool IsALLRequest{ get { return CB_Entrys.Text == "all"; } }
        /// <summary>
        /// Smallest recording time, as a file time, in the current page; reset to long.MaxValue
        /// before each non-empty page and used as the next page's "to".
        /// </summary>
        private long lastEntryTimestamp = long.MaxValue;
        /// <summary>
        /// File-time bounds stored by GetFilter, seconds stripped, and compared against recording
        /// times in HasReachedEntryDates.
        /// </summary>
        private long timestampFromReach;
        private long timestampToReach;
        /// <summary>
        /// While true, DoUpdate returns at once and column width changes are not saved.
        /// </summary>
        private bool wait;
        #endregion
        #region Constructor and Destructor

        public UCMeterTable(FMain _parent)
        {
            // Runs before the fields below are set, so the control is disabled next to make the
            // index-changed handlers' DoUpdate calls do nothing.
            this.InitializeComponent();

            parent = _parent;
            reqMgr = new ReqMgr(this, _parent);
            this.DGV.ContextMenuStrip = parent.CMSdgv;
            this.Enabled = false;
            wait = false;

            lIdsLastRequest = new HashSet<long>();

            // Index 5 selects "50"; CB_Entrys_SelectedIndexChanged then hides CHB_NoCount, because
            // only "all" shows it.
            CB_Entrys.SelectedIndex = 5;
            CB_TAFList.SelectedIndex = 0;
            CB_Timespan.SelectedIndex = 0;
            CB_Column.Items.Clear();
            // The empty first item comes before the table's column names.
            CB_Column.Items.Add("");
            CB_Column.Items.AddRange(SQLiteDatabase.GetArrayOfColumns(tables.meters));

            // Restores the stored meter id, then lets dataDB check it against both combo boxes.
            CB_Meter.Text = parent.systemDB.GetSetting(colOptions.evpid);
            parent.dataDB.CheckAndAddMeter(CB_Meter, CB_TAFList);

            CB_Meter.Tag = CB_Meter.Text;

            this.DoubleBufferRecursive(true);
            // Pending messages are processed while enabled, then the control is disabled again so
            // the picker changes below don't trigger DoUpdate.
            this.Enabled = true;
            Application.DoEvents();
            this.Enabled = false;

            // Drops the seconds so both pickers hold whole minutes, matching their HH:mm display
            // and the truncation in GetFilter.
            var tmp = DTP_From.Value;
            DTP_From.Value = tmp.AddSeconds(-1 * tmp.Second);
            tmp = DTP_To.Value;
            DTP_To.Value = tmp.AddSeconds(-1 * tmp.Second);

            // From here on, control changes refresh the grid.
            this.Enabled = true;
        }

        public override string ToString()
        {
            // The grid's contents as CSV text.
            return this.DGV.ToStringCSV();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Refreshes the grid from the database. The body is hidden and DoEvents runs first, so the
        /// hide is painted before the query; the body is shown again even if UpdateDGV fails.
        /// </summary>
        private void DoUpdate()
        {
            if (this.Enabled && !this.wait)
            {
                P_Body.Visible = false;
                parent.MenuLeiste.Enabled = false;
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;

                // When CheckAndAddMeter returns false, the current meter text is saved as the
                // evpid setting.
                if (!parent.dataDB.CheckAndAddMeter(CB_Meter, CB_TAFList))
                    parent.systemDB.SetSetting(colOptions.evpid, CB_Meter.Text);

                UpdateDGV();

                parent.MenuLeiste.Enabled = true;
                P_Body.Visible = true;
                DGV.Focus();
            }
        }

        /// <summary>
        /// Keeps the oldest recording time of the page. When "all" is combined with bounds, a
        /// record at or before the from bound sets parent.bIsAborted. So does a record at or after
        /// the to bound when only to is checked. Example: from 10:00; a page that reaches 09:58
        /// stops paging at UpdateView.
        /// </summary>
        private void HasReachedEntryDates(long timestamp)
        {
            if (timestamp < lastEntryTimestamp)
                lastEntryTimestamp = timestamp;

            if (bIsAllCombinedWithFromTo)
            {
                if (CHB_From.Checked && CHB_To.Checked && timestamp <= timestampFromReach)
                    parent.bIsAborted = true;
                else if (CHB_From.Checked && timestamp <= timestampFromReach)
                    parent.bIsAborted = true;
                else if (CHB_To.Checked && timestamp >= timestampToReach)
                    parent.bIsAborted = true;
            }
        }

        /// <summary>
        /// Colours the id cell of each row whose id came from the current read, and returns how
        /// many ids were found. It returns 0 while paging or when parent.bDoMark is off. Column 0
        /// is taken as the id column, and each id scans the rows until its first match, so the cost
        /// grows with ids times rows.
        /// </summary>
        private int MarkResponseIds()
        {
            if (bPartRequestRunning || !parent.bDoMark)
                return 0;

            Cursor.Current = Cursors.WaitCursor;
            int idColumnIndex = 0;

            // Hidden and layout suspended so the cell colouring doesn't repaint row by row.
            DGV.Visible = false;
            DGV.SuspendLayout();
            int countMarker = 0;

            foreach (long id in lIdsLastRequest)
            {
                foreach (DataGridViewRow item in DGV.Rows)
                {
                    object tempCell = DGV[idColumnIndex, item.Index].Value;

                    if (tempCell != null && (long)tempCell == id)
                    {
                        DGV.MarkColorCell(idColumnIndex, item.Index, Color.LightSteelBlue);
                        countMarker++;
                        break;
                    }
                }
            }

            DGV.ResumeLayout();
            DGV.Visible = true;

            return countMarker;
        }

        private bool UpdateDGV()
        {
            // The placeholder stored in Tag counts as no search text.
            string search = TB_Search.Text != (string)TB_Search.Tag ? TB_Search.Text : "";
            DGV.Visible = false;

            try
            {
                // Rows are selected by meter id plus list name, the key UpdateView writes them
                // under.
                DGV.DataSource = parent.dataDB.GetFiltered(tables.meters, CB_Meter.Text + CB_TAFList.Text, SQLiteDatabase.GetColName(colMeters.source), CB_TAFList.Text, CB_Column.Text, search, CHB_Not.Checked, DTP_From, DTP_To);

                // wait stops DGV_ColumnWidthChanged from writing each restored width back into the
                // settings.
                wait = true;
                Dictionary<string, string> width = parent.systemDB.GetTableRow(tables.meters, "", -1);
                foreach (string colName in width.Keys)
                    DGV.Columns[colName].Width = int.Parse(width[colName]);
                wait = false;

            }
            catch (System.Exception ex)
            {
                wait = false;
                DGV.Visible = true;
                // Whether a connection exists only chooses which message and icon are shown.
                if (!parent.tlsMgr.Connected)
                    MessageBox.Show(ex.Message + "\n\nThe database selection is done automatically during login. Because there was no connection, no database is currently selected! Please select your database manually under application->options", "Meter Database Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                else
                    MessageBox.Show(ex.Message + "\n\nPlease select your database manually under application->options", "Meter Database Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return false;
            }

            int countMarker = MarkResponseIds();
            // Example: 50 rows, 120 ids read, 48 marked gives "50 meter entries 120 from read
            // request 48 of these marked  | Database:" followed by the path.
            string s = DGV.Rows.Count.ToString() + ((DGV.Rows.Count == 1) ? " meter entry " : " meter entries ");
            s += lIdsLastRequest.Count.ToString() + " from read request ";
            s += countMarker.ToString() + " of these marked ";
            s += " | Database:" + parent.dataDB.DatabasePath;
            parent.Job = s;

            DGV.Visible = true;

            return true;
        }

        /// <summary>
        /// Handles a successful response through ReqMgr.OnSuccess. An abort set earlier is cleared
        /// here, and this response is dropped without parsing.
        /// </summary>
        private void UpdateView()
        {
            // if aborted by user
            if (parent.bIsAborted)
            {
                parent.bIsAborted = false;
                return;
            }

            XmlDocument doc = XmlIO.GetXmlDocumentFromString(parent.tlsMgr.InContent);
            List<XmlNode> entries = new List<XmlNode>();
            XmlIO.FindNodesByName(doc, ref entries, "measurement-record"); // finde die Zeilen für die einzelnen Requests

            // A page exactly iCountLimit long means more may follow. Example: with a limit of
            // 1000, 1000 records request another page, while 740 end the read.
            bool bTriggerPartRequest = IsALLRequest && entries.Count == parent.iCountLimit && !parent.bIsAborted;

            if (!entries.IsNullOrEmpty())
            {
                // Reset only for a non-empty page; an empty page leaves the previous value.
                lastEntryTimestamp = long.MaxValue;

                int numColumns = SQLiteDatabase.GetNumColumns(tables.meters);

                parent.dataDB.BeginTransaction();

                foreach (XmlNode node in entries)
                {
                    Dictionary<string, string> values = node.ToChildDictionary(false);
                    // Columns this loop doesn't set stay null in the row.
                    string[] inputs = new string[numColumns];

                    // idx|tafid|mstat|smgat|ptbstat|signature|rectime|tartime|obisid|value|scaler|unit|messtime
                    string id = values.GetValue("idx");
                    inputs[(int)colMeters.id] = id;
                    // long.Parse throws if idx is missing or not numeric.
                    lIdsLastRequest.Add(long.Parse(id));
                    inputs[(int)colMeters.source] = CB_TAFList.Text;
                    inputs[(int)colMeters.status_meter] = values.GetValue("status/meter");
                    inputs[(int)colMeters.status_smgw] = values.GetValue("status/smgw");
                    inputs[(int)colMeters.status_ptb] = values.GetValue("status/ptb");
                    inputs[(int)colMeters.signature] = values.GetValue("signature");
                    inputs[(int)colMeters.timestamp_rt] = values.GetValue("recording-time");
                    inputs[(int)colMeters.timestamp_tt] = values.GetValue("target-time");
                    inputs[(int)colMeters.obisid] = values.GetValue("measurement-entry/obis-id/decimal");
                    inputs[(int)colMeters.value] = values.GetValue("measurement-entry/value");
                    inputs[(int)colMeters.scaler] = values.GetValue("measurement-entry/scaler");
                    inputs[(int)colMeters.unit] = values.GetValue("measurement-entry/unit");
                    inputs[(int)colMeters.timestamp_mt] = values.GetValue("measurement-entry/measurement-time");

                    // convert date,time 2020-01-21T20:15:02Z in ISO8601 to a timestamp
                    long recordingTime = inputs[(int)colMeters.timestamp_rt].IsoDateStringToLong();
                    // Numeric copies of the three ISO times are stored beside the strings;
                    // recording time is treated as a file time, as FromFileTime below reads it
                    // back.
                    inputs[(int)colMeters.time_rt] = recordingTime.ToString();
                    inputs[(int)colMeters.time_tt] = inputs[(int)colMeters.timestamp_tt].IsoDateStringToLong().ToString();
                    inputs[(int)colMeters.time_mt] = inputs[(int)colMeters.timestamp_mt].IsoDateStringToLong().ToString();

                    if (bTriggerPartRequest)
                        HasReachedEntryDates(recordingTime);

                    parent.dataDB.AddTableRow(tables.meters, CB_Meter.Text + CB_TAFList.Text, inputs);
                }
                parent.dataDB.EndTransaction();
            }

            // The next page is asked for with "to" set to the oldest recording time read, plus the
            // to offset, and no "from". The view shows the rows so far, unmarked.
            if (bTriggerPartRequest && !parent.bIsAborted)
            {
                bPartRequestRunning = true;
                string request_to = System.DateTime.FromFileTime(lastEntryTimestamp).AsIsoDate();
                UpdateDGV();
                reqMgr.Begin(Request.Command.GETEVPQUERY, "", CB_Meter.Text, "&list=" + CB_TAFList.Text + "&to=" + request_to + (TB_ToOff.ForeColor == Color.Red ? TB_ToOff.Tag.ToString() : TB_ToOff.Text) + "&count=" + parent.iCountLimit.ToString());
                parent.P_Body.Enabled = true;
            }
            else
            {
                // Ends paging, so DoUpdate's refresh marks the ids again.
                bPartRequestRunning = false;
                DoUpdate();
            }
        }
        #endregion

        #region Events
        private void UCMeter_TabIndexChanged(object sender, System.EventArgs e)
        {
            // Passes the parent's timeout state to reqMgr.End and returns focus to the grid.
            reqMgr.End(parent.tlsMgr.IsTimeout);
            DGV.Focus();
        }

        private void B_GetEntries_Click(object sender, System.EventArgs e)
        {
            if (!parent.dataDB.CheckAndAddMeter(CB_Meter, CB_TAFList))
                parent.systemDB.SetSetting(colOptions.evpid, CB_Meter.Text);

            // Each read starts unaborted with an empty id set, so marking covers only this read
            // across all its pages.
            parent.bIsAborted = false;
            lIdsLastRequest = new HashSet<long>();
            reqMgr.Begin(Request.Command.GETEVPQUERY, "", CB_Meter.Text, GetFilter());
        }

        private void B_ShowFilter_Click(object sender, System.EventArgs e)
        {
            P_Filters.Visible = !P_Filters.Visible;
            // The panel's vertical position is reset to 0 on each toggle.
            P_Filters.Location = new Point(P_Filters.Location.X, 0);
            if (P_Filters.Visible)
            {
                B_ShowFilter.Text = "×";
            }
            else
            {
                B_ShowFilter.Text = "Ø";
            }
        }

        /// <summary>
        /// Builds the query string. When the offset text is red, its Tag is sent in its place. The
        /// count rule is: a number other than "all" sends that count; "all" with continuous checked
        /// sends iCountLimit and drops "from"; "all" unchecked sends "from" and no count. Example:
        /// "50" with to checked gives "&amp;list=OML&amp;to=…+01:00&amp;count=50".
        /// </summary>
        private string GetFilter()
        {
            string req = "&list=" + CB_TAFList.Text;

            if (CHB_From.Checked)
            {
                var tmp = DTP_From.Value;
                tmp = tmp.AddSeconds(-1 * tmp.Second);
                string dateframe = tmp.AsIsoDate();
                // Stored even when "from" is left out of the request, since paging then checks
                // this bound locally.
                timestampFromReach = tmp.ToFileTime();
                if (!IsALLRequest || !CHB_NoCount.Checked)
                {
                    string timezone = TB_FromOff.ForeColor == Color.Red ? TB_FromOff.Tag.ToString() : TB_FromOff.Text;
                    req += "&from=" + dateframe + timezone;
                }
            }

            if (CHB_To.Checked)
            {
                var tmp = DTP_To.Value;
                tmp = tmp.AddSeconds(-1 * tmp.Second);
                string dateframe = tmp.AsIsoDate();
                timestampToReach = tmp.ToFileTime();
                string timzone = TB_ToOff.ForeColor == Color.Red ? TB_ToOff.Tag.ToString() : TB_ToOff.Text;
                req += "&to=" + dateframe + timzone;
            }

            bIsAllCombinedWithFromTo = IsALLRequest && (CHB_From.Checked || CHB_To.Checked);

            // CHB_NoCount is visible only for "all", so every other choice always sends a count.
            if (!CHB_NoCount.Visible || CHB_NoCount.Checked)
                req += "&count=" + (IsALLRequest ? parent.iCountLimit.ToString() : CB_Entrys.Text);

            return req;
        }

        private void CB_Column_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DoUpdate();
        }

        private void CB_Entrys_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Shows the continuous option only for "all".
            CHB_NoCount.Visible = CB_Entrys.Text == "all";
        }

        private void CB_Meter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DoUpdate();
        }

        private void CB_TAFList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DoUpdate();
        }

        private void CB_Timespan_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectDateTimePredefined changes the pickers and checkboxes; wait keeps their
            // handlers from refreshing once per change, leaving a single refresh at the end.
            wait = true;
            parent.SelectDateTimePredefined(CB_Timespan, DTP_From, DTP_To, CHB_From, CHB_To);
            wait = false;
            DoUpdate();
        }

        private void TB_FromOff_TextChanged(object sender, System.EventArgs e)
        {
            // Accepts "+00:00" to "+12:59"; any other text, for example "-03:00" or "+13:00",
            // turns red, and GetFilter then sends the Tag.
            var isValidTimeZone = Regex.Match(TB_FromOff.Text, @"^([+]1[0-2][:][0-5][0-9]|[+]0[0-9][:][0-5][0-9])$").Success;
            TB_FromOff.ForeColor = isValidTimeZone ? Color.Black : Color.Red;
        }

        private void TB_Search_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter runs the search; any other key pressed while the placeholder is shown clears
            // it first.
            if (e.KeyCode == Keys.Return)
                DoUpdate();
            else if (TB_Search.Text == (string)TB_Search.Tag)
            {
                TB_Search.Text = "";
                TB_Search.ForeColor = Color.Black;
            }
        }

        private void TB_Search_TextChanged(object sender, System.EventArgs e)
        {
            if (TB_Search.Text != (string)TB_Search.Tag)
                TB_Search.ForeColor = Color.Black;
        }

        private void TB_ToOff_TextChanged(object sender, System.EventArgs e)
        {
            var isValidTimeZone = Regex.Match(TB_ToOff.Text, @"^([+]1[0-2][:][0-5][0-9]|[+]0[0-9][:][0-5][0-9])$").Success;
            TB_ToOff.ForeColor = isValidTimeZone ? Color.Black : Color.Red;
        }

        private void DTP_From_ValueChanged(object sender, System.EventArgs e)
        {
            // Skipped while disabled, as during the constructor's seconds trimming.
            if (this.Enabled)
                DoUpdate();
        }

        private void DTP_To_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.Enabled)
                DoUpdate();
        }

        private void CHB_From_CheckedChanged(object sender, System.EventArgs e)
        {
            // The picker and its offset box follow the checkbox, so an unchecked bound can't be
            // edited.
            DTP_From.Enabled = CHB_From.Checked;
            TB_FromOff.Enabled = CHB_From.Checked;
            DoUpdate();
        }

        private void CHB_To_CheckedChanged(object sender, System.EventArgs e)
        {
            DTP_To.Enabled = CHB_To.Checked;
            TB_ToOff.Enabled = CHB_To.Checked;
            DoUpdate();
        }

        private void DGV_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The column index is cast to colMeters, so the setting is keyed by the column's
            // position.
            if (!wait)
                parent.systemDB.SetSetting((colMeters)e.Column.Index, e.Column.Width.ToString());
        }

        private void DGV_Sorted(object sender, System.EventArgs e)
        {
            // Re-applies the id marks after each sort; nothing is marked during paging or when
            // bDoMark is off.
            MarkResponseIds();
        }

        #endregion

        #region Request Manager
        /// <summary>
        /// Ties the base Request lifecycle to this control.
        /// </summary>
        private class ReqMgr : Request
        {
            UCMeterTable parent = null;

            public ReqMgr(UCMeterTable _parent, FMain _grandparent) : base(_grandparent)
            {
                parent = _parent;
            }

            public override void OnFailed()
            {
                // A failed request is retried through the base Retry.
                Retry();
            }

            public override void OnRequest()
            {
            }

            public override void OnSuccess()
            {
                // Each successful response, including every page of an "all" read, goes through
                // UpdateView.
                parent.UpdateView();
            }

            public override void OnTimeout()
            {
            }
        }
        #endregion
    }
}
