/*
 * Shows gateway system information in two tables and sends system commands through the nested
 * ReqMgr. On load it restores the EVP id from the settings, sets the EVP buttons' state and, when
 * connected, starts a GETSYSTEMCORE request. Each button starts its own command via reqMgr.Begin,
 * and ReqMgr's overrides react to the outcome. Both tables are rebuilt from the parent's received
 * content by GetAnswerRows and UpdateViewRows. A successful core request fills TLP_Info and passes
 * the device id on to the parent, while any other successful command fills TLP_Answer under its
 * command name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ObdeVik
{
    public partial class UCSystem : UserControl
    {
        /// <summary>
        /// Main form that supplies the connection state, the settings database, tooltip texts and
        /// the last received content.
        /// </summary>
        FMain parent;
        private ReqMgr reqMgr;

        public UCSystem(FMain _parent)
        {
            parent = _parent;
            InitializeComponent();
            ExtControl.DoubleBufferRecursive(this, true);
            // Created after InitializeComponent because ReqMgr's callbacks fill and clear the
            // designer's tables and label.
            reqMgr = new ReqMgr(this, _parent);
        }

        /// <summary>
        /// Export layout: one "key;value;" line per shown row, the system information first, then
        /// the last answer.
        /// </summary>
        public override string ToString()
        {
            return P_Body.ToStringCSV();
        }

        /// <summary>
        /// One row per value element below each element of the answer. An element that occurs more
        /// than once prefixes its rows with its name and number, e.g. "evp-status[2] count".
        /// </summary>
        private List<string[]> GetAnswerRows()
        {
            List<string[]> rows = new List<string[]>();
            // Reads the last received content; if it does not parse or has no root element, the
            // list stays empty.
            XmlDocument xdoc = XmlIO.GetXmlDocumentFromString(parent.tlsMgr.InContent);
            if (xdoc == null || xdoc.DocumentElement == null)
                return rows;
            List<XmlElement> groups = xdoc.DocumentElement.ChildNodes.OfType<XmlElement>().ToList();
            Dictionary<string, int> numbers = new Dictionary<string, int>();
            foreach (XmlElement group in groups)
            {
                string prefix = "";
                // Counts same-named siblings of the whole root, so three "evp-status" elements get
                // the prefixes [1], [2] and [3], while a single element gets no prefix.
                if (groups.Count(g => g.Name == group.Name) > 1)
                {
                    numbers[group.Name] = numbers.ContainsKey(group.Name) ? numbers[group.Name] + 1 : 1;
                    prefix = group.Name + "[" + numbers[group.Name] + "] ";
                }
                List<XmlElement> values = group.ChildNodes.OfType<XmlElement>().ToList();
                // A leaf element is its own value, so <uptime>5</uptime> yields the row {"uptime",
                // "uptime", "5"}.
                if (values.Count == 0)
                    values.Add(group);
                foreach (XmlElement value in values)
                    rows.Add(new string[] { prefix + value.Name, value.Name, value.InnerText });
            }
            return rows;
        }

        private void UpdateViewRows(TableLayoutPanel tlp, List<string[]> rows)
        {
            // The table is hidden while it is rebuilt and shown again at the end, even when there
            // are no rows.
            tlp.Visible = false;
            tlp.Controls.Clear();
            tlp.RowStyles.Clear();
            tlp.RowCount = rows.Count;
            for (int i = 0; i < tlp.RowCount; i++)
            {
                tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            }
            // 30 px per row plus one pixel per row and 2 for the single cell borders; for example,
            // 3 rows give 90 + 3 + 2 = 95 px.
            tlp.Size = new Size(tlp.Size.Width, tlp.RowCount * 30 + tlp.RowCount + 2);
            int row = 0;
            foreach (string[] r in rows)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Padding = new Padding(0, 6, 0, 0);
                label.Text = r[0] + ":";
                toolTip1.SetToolTip(label, parent.GetTooltipInfo(r[1]));
                label.Dock = DockStyle.Left;

                Panel panel = new Panel();
                panel.Controls.Add(label);
                panel.Dock = DockStyle.Fill;

                // The tag makes the row a "key;value" line of ToString.
                RichTextBox tb = new RichTextBox();
                // The table name is part of the name, so the same key in both tables still gives
                // distinct control names.
                tb.Name = tlp.Name + "_" + r[0];
                tb.Tag = r[0];
                tb.ReadOnly = true;
                tb.Text = r[2];
                tb.Dock = DockStyle.Fill;

                tlp.Controls.Add(panel, 0, row);
                tlp.Controls.Add(tb, 1, row);
                row++;
            }
            tlp.Visible = true;
        }

        private void UpdateViewCore()
        {
            List<string[]> rows = GetAnswerRows();
            UpdateViewRows(TLP_Info, rows);
            // Matches the bare element name, so a numbered prefix does not hide the id; if several
            // match, the first one is used.
            string[] deviceid = rows.FirstOrDefault(r => r[1] == "device-id");
            if (deviceid != null)
            {
                parent.UpdateDatabasePath(deviceid[2]);
            }
        }

        private void UpdateViewAnswer()
        {
            // The heading is the enum member name of the command that produced the answer.
            L_Answer.Text = Enum.GetName(typeof(Request.Command), reqMgr.RequestId);
            L_Answer.Visible = true;
            UpdateViewRows(TLP_Answer, GetAnswerRows());
        }

        private void UCSystem_Load(object sender, EventArgs e)
        {
            // The text box tag "evpid" is the tooltip lookup key.
            toolTip1.SetToolTip(TB_EvpId, parent.GetTooltipInfo(TB_EvpId.Tag.ToString()));
            TB_EvpId.Text = parent.systemDB.GetSetting(colOptions.evpid);
            // EnableButton decides whether EVP Status is enabled from the EVP id box; EVP Current
            // always mirrors that state.
            parent.EnableButton(B_EvpStatus, new List<TextBox>() { TB_EvpId });
            B_EvpCurrent.Enabled = B_EvpStatus.Enabled;
            // Core information is requested only if the connection already exists when the control
            // loads.
            if (parent.IsConnected)
            {
                reqMgr.Begin(Request.Command.GETSYSTEMCORE);
            }
        }

        private void UCSystem_TabIndexChanged(object sender, EventArgs e)
        {
            // Ends the running request and passes on whether the connection manager reports a
            // timeout.
            reqMgr.End(parent.tlsMgr.IsTimeout);
        }

        #region control events
        private void B_Status_Click(object sender, EventArgs e)
        {
            reqMgr.Begin(Request.Command.GETSYSTEMSTATI);
        }

        private void B_Selftest_Click(object sender, EventArgs e)
        {
            // The scope text is the fourth argument; the designer sets it to "all".
            reqMgr.Begin(Request.Command.SELFTEST, "", "", TB_Scope.Text);
        }

        private void B_Reboot_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show("Are you sure to reboot the gateway?", "Confirm reboot", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                reqMgr.Begin(Request.Command.REBOOT);
            }
        }

        private void B_ChooseFile_Click(object sender, EventArgs e)
        {
            FileIO.ChooseFile(TB_File, "*.*", "Choose Firmware File");
        }

        private void B_Update_Click(object sender, EventArgs e)
        {
            reqMgr.Begin(Request.Command.UPDATEFIRMWARE, "FILE:" + TB_File.Text);
        }

        private void TB_File_TextChanged(object sender, EventArgs e)
        {
            // Update is only enabled while the path names an existing file; the designer creates
            // the button disabled.
            B_Update.Enabled = FileIO.Exists(TB_File.Text);
        }

        private void TB_EvpId_TextChanged(object sender, EventArgs e)
        {
            parent.EnableButton(B_EvpStatus, new List<TextBox>() { TB_EvpId });
            B_EvpCurrent.Enabled = B_EvpStatus.Enabled;
        }

        private void B_EvpStatus_Click(object sender, EventArgs e)
        {
            // Storing the id first lets the next load restore it into the text box.
            parent.systemDB.SetSetting(colOptions.evpid, TB_EvpId.Text);
            reqMgr.Begin(Request.Command.GETEVPSTATUS, "", TB_EvpId.Text);
        }

        private void B_EvpCurrent_Click(object sender, EventArgs e)
        {
            parent.systemDB.SetSetting(colOptions.evpid, TB_EvpId.Text);
            reqMgr.Begin(Request.Command.GETEVPCURRENT, "", TB_EvpId.Text);
        }
        #endregion

        /// <summary>
        /// The system information fills the left table, every other answer the right one.
        /// </summary>
        class ReqMgr : Request
        {
            UCSystem parent;
            public ReqMgr(UCSystem _parent, FMain _grandparent)
                : base(_grandparent)
            {
                parent = _parent;
            }

            public override void OnRequest()
            {
            }

            public override void OnSuccess()
            {
                if (RequestId == Command.GETSYSTEMCORE)
                    parent.UpdateViewCore();
                else
                    parent.UpdateViewAnswer();
            }

            public override void OnTimeout()
            {
            }

            public override void OnFailed()
            {
                // A failed core request leaves the information table as it is; any other failure
                // hides and empties the answer area, so no earlier answer stays visible.
                if (RequestId != Command.GETSYSTEMCORE)
                {
                    parent.L_Answer.Visible = false;
                    parent.TLP_Answer.Visible = false;
                    parent.TLP_Answer.Controls.Clear();
                }
            }
        }
    }
}
