/*
 * Lists meters in a tree grouped by interface (RS485, RF868) and by status (configured,
 * connected), shows the selected meter's attributes in a two-column table and its current
 * measurements in a grid. Refresh rebuilds the empty group nodes and sends a GETLMNBYINTERFACE
 * request for RS485; ReqMgr.OnSuccess then reads the response text in parent.tlsMgr.InContent to
 * fill the tree and, if that text contains "RS485", chains the same request for RF868. Selecting a
 * meter under a "configured" group sends GETLMNMETERCURRENT, whose response fills the grid. The
 * checkbox on the seconds picker drives pollTimer, which repeats that request for the selected
 * node. ToString exports tree and grid as semicolon-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ObdeVik
{
    public partial class UCMeterStatus : UserControl
    {
        /// <summary>
        /// Host form: supplies the grid's context menu, the response text in tlsMgr.InContent, the
        /// timeout flag and the tooltip text for each attribute key.
        /// </summary>
        FMain parent;
        /// <summary>
        /// Runs only while the poll checkbox is checked; the 2000 ms set in the constructor is
        /// replaced by the picker's seconds once polling is switched on.
        /// </summary>
        private Timer pollTimer;

        /// <summary>
        /// Each of these four strings is used both as node text or name in the tree and as the
        /// marker searched for in the response text.
        /// </summary>
        private const string TEXT_CONFIGURED = "configured";
        private const string TEXT_CONNECTED = "connected";
        private const string TEXT_RS485 = "RS485";
        private const string TEXT_RF868 = "RF868";
        private ReqMgr reqMgr;

        /// <summary>
        /// Order matters: controls must exist before DGV is used, and reqMgr must exist before
        /// B_Refresh_Click calls reqMgr.Begin.
        /// </summary>
        public UCMeterStatus(FMain _parent)
        {
            parent = _parent;
            InitializeComponent();
            ExtControl.DoubleBufferRecursive(this, true);
            DGV.ContextMenuStrip = parent.CMSdgv;

            reqMgr = new ReqMgr(this, _parent);
            pollTimer = new Timer();
            pollTimer.Interval = 2000;
            pollTimer.Tick += new EventHandler(OnTimerTick);
            pollTimer.Stop();
            // Replaces the tree nodes built by the designer with nodes named "configuredRS485" and
            // so on, the names AddMeter looks up, and starts the first request.
            B_Refresh_Click(null, null);
        }

        /// <summary>
        /// Output order: a header line of attribute keys, one value line per meter node, then
        /// "current of &lt;lmn-id&gt;" when a meter is selected, then the grid's headers and rows;
        /// every field ends in ";" and every line in "\r\n".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            AddPrintText(sb, true);
            AddPrintText(sb, false);
            if (tvMeter.SelectedNode != null && tvMeter.SelectedNode.Tag != null)
            {
                sb.Append("current of ");
                Dictionary<String, String> dict = (Dictionary<String, String>)tvMeter.SelectedNode.Tag;
                String lmnid = "";
                // If the key is missing, lmnid becomes null and only the line break is appended.
                dict.TryGetValue("lmn-id", out lmnid);
                sb.Append(lmnid + "\r\n");
            }
            foreach (DataGridViewColumn col in DGV.Columns)
            {
                sb.Append(col.HeaderText);
                sb.Append(";");
            }
            sb.Append("\r\n");
            foreach (DataGridViewRow row in DGV.Rows)
            {
                foreach (DataGridViewColumn col in DGV.Columns)
                {
                    sb.Append(DGV[col.Index, row.Index].Value);
                    sb.Append(";");
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Stops first and restarts only while the checkbox is still checked, so unchecking it
        /// between ticks ends polling after the current request.
        /// </summary>
        private void OnTimerTick(Object o, EventArgs args)
        {
            pollTimer.Stop();
            // Only meter nodes are polled. Group nodes carry no Tag, even when they have no children.
            if (tvMeter.SelectedNode == null || tvMeter.SelectedNode.Tag == null)
            {
                DTP_Poll.Checked = false;
                return;
            }

            // The node's Text is the lmn-id set by AddMeter.
            reqMgr.Begin(Request.Command.GETLMNMETERCURRENT, "", tvMeter.SelectedNode.Text, "");
            if (DTP_Poll.Checked)
            {
                pollTimer.Start();
            }
            else
            {
                pollTimer.Stop();
            }
        }

        /// <summary>
        /// Appends every "lmn-sensor" entry of the last response without clearing the tree, so the
        /// RS485 and RF868 responses add to the skeleton B_Refresh_Click built.
        /// </summary>
        private void UpdateViewTree()
        {
            Dictionary<int, Dictionary<string, string>> NodeList = XmlIO.GetXmlNodeListByName(parent.tlsMgr.InContent, "lmn-sensor");
            foreach (int i in NodeList.Keys)
            {
                AddMeter(NodeList[i]);
            }
        }
        
        /// <summary>
        /// Clears rows but not columns, so columns added for earlier meters stay.
        /// </summary>
        private void UpdateViewCurrent()
        {
            DGV.Rows.Clear();
            Dictionary<int, Dictionary<string, string>> NodeList = XmlIO.GetXmlNodeListByName(parent.tlsMgr.InContent, "measurement-entry");
            foreach (int i in NodeList.Keys)
            {
                AddMeasurement(NodeList[i]);
            }
            DGV.Visible = true;
            // Lets the grid lay out its AllCells-sized columns before their widths are summed.
            Application.DoEvents();
            int width = 0;
            foreach (DataGridViewColumn col in DGV.Columns)
            {
                width += col.Width;
            }
            // Fits the grid to its content: for 3 rows and a 23 px header the height is 3 * 22 +
            // 23 = 89.
            int height = DGV.Rows.Count * 22 + DGV.ColumnHeadersHeight;
            DGV.Size = new Size(width, height);
        }

        /// <summary>
        /// Name is the key later used by Nodes[name] lookups; Text is what the tree shows.
        /// </summary>
        private TreeNode CreateNode(String name, String text)
        {
            return new TreeNode { Name=name, Text=text};
        }

        /// <summary>
        /// Entries without "lmn-id" are skipped. The attribute dictionary is kept as the node's
        /// Tag, which marks meter nodes apart from group nodes.
        /// </summary>
        private void AddMeter(Dictionary<string, string> meter)
        {
            string lmnid = "";
            if (meter.TryGetValue("lmn-id", out lmnid))
            {
                TreeNode meterNode = new TreeNode();
                meterNode.Tag = meter;
                meterNode.Name = "N" + lmnid;
                meterNode.Text = lmnid;

                // A TreeNode can belong to only one parent, so the connected group gets a clone
                // with its own Name.
                TreeNode connectedNode = (TreeNode)meterNode.Clone();
                connectedNode.Name = "N2" + lmnid;

                String status = "";
                // The interface is chosen by whether the whole response text contains "RF868", not
                // per meter. Status must equal "true" exactly; a meter that is both configured and
                // connected appears in both groups, one that is neither is not added.
                if (parent.tlsMgr.InContent.Contains(TEXT_RF868))
                {
                    if (meter.TryGetValue(TEXT_CONFIGURED, out status) && status == "true")
                    {
                        tvMeter.Nodes[TEXT_RF868].Nodes["configuredRF868"].Nodes.Add(meterNode);
                    }
                    if (meter.TryGetValue(TEXT_CONNECTED, out status) && status == "true")
                    {
                        tvMeter.Nodes[TEXT_RF868].Nodes["connectedRF868"].Nodes.Add(connectedNode);
                    }
                }
                else
                {
                    if (meter.TryGetValue(TEXT_CONFIGURED, out status) && status == "true")
                    {
                        tvMeter.Nodes[TEXT_RS485].Nodes["configuredRS485"].Nodes.Add(meterNode);
                    }
                    if (meter.TryGetValue(TEXT_CONNECTED, out status) && status == "true")
                    {
                        tvMeter.Nodes[TEXT_RS485].Nodes["connectedRS485"].Nodes.Add(connectedNode);
                    }
                }
            }
        }

        /// <summary>
        /// Column name is "C" plus the key with '-' replaced by '_': key "meter-value" gives column
        /// "Cmeter_value" with header "meter-value". Missing columns are added first so the new row
        /// has a cell for every key.
        /// </summary>
        private void AddMeasurement(Dictionary<string, string> measurement)
        {
            foreach (String key in measurement.Keys)
            {
                String name = ""+'C'+key.Replace('-', '_');
                if (!DGV.Columns.Contains(name))
                    DGV.Columns.Add(name, key);
            }
            // With user-added rows disabled, Rows.Count is the index the row appended next gets.
            int row = DGV.Rows.Count;
            DGV.Rows.Add();
            
            foreach (String key in measurement.Keys)
            {
                String name = ""+'C'+key.Replace('-', '_');
                DGV[name, row].Value = measurement[key];
            }
        }

        /// <summary>
        /// Group nodes have no Tag and leave the table as it is. For a meter, the table is rebuilt
        /// with one 30 px row per attribute, label on the left and read-only text on the right,
        /// hidden while rebuilding.
        /// </summary>
        private void UpdateViewMeter(TreeNode node)
        {
            if (node.Tag == null)
                return;
            Dictionary<String, String> meter = (Dictionary<String, String>)node.Tag;
            Cursor.Current = Cursors.WaitCursor;
            if (meter != null)
            {
                TLP.Visible = false;
                // The rows of the previous meter are disposed, not only removed.
                foreach (Control c in TLP.Controls.Cast<Control>().ToList())
                    c.Dispose();
                TLP.Controls.Clear();
                TLP.RowStyles.Clear();
                TLP.RowCount = meter.Keys.Count;
                for (int i = 0; i < TLP.RowCount; i++)
                {
                    TLP.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
                }
                // The extra RowCount + 2 pixels cover the single-pixel cell borders: 5 attributes
                // give 5 * 30 + 5 + 2 = 157.
                TLP.Size = new Size(TLP.Size.Width, TLP.RowCount * 30 + TLP.RowCount + 2);
                int row = 0;
                foreach (string key in meter.Keys)
                {
                    Label label = new Label();
                    label.Name = "label" + row.ToString();
                    label.AutoSize = true;
                    label.Padding = new Padding(0, 6, 0, 0);
                    label.Text = key + ":";
                    toolTip1.SetToolTip(label, parent.GetTooltipInfo(key));
                    label.Dock = DockStyle.Left;

                    Panel panel = new Panel();
                    panel.Name = "panel" + row.ToString();
                    panel.Location = new Point(0, 0);
                    panel.Size = new Size(125, 30);
                    panel.Controls.Add(label);
                    panel.Dock = DockStyle.Fill;

                    RichTextBox tb = new RichTextBox();
                    tb.Name = "richtextbox" + row.ToString();
                    tb.ReadOnly = true;
                    tb.Text = meter[key];
                    tb.Dock = DockStyle.Fill;

                    TLP.Controls.Add(panel, 0, row);
                    TLP.Controls.Add(tb, 1, row);
                    row++;
                }
                TLP.Visible = true;
            }
        }

        private void UCMeter_TabIndexChanged(object sender, EventArgs e)
        {
            reqMgr.End(parent.tlsMgr.IsTimeout);
        }

        private void UCMeter_Leave(object sender, EventArgs e)
        {
            pollTimer.Stop();
        }

        #region control events
        /// <summary>
        /// Stops polling and resets the tree to the four empty group nodes; only RS485 is requested
        /// here, RF868 follows from OnSuccess.
        /// </summary>
        private void B_Refresh_Click(object sender, EventArgs e)
        {
            pollTimer.Stop();
            DTP_Poll.Checked = false;
            tvMeter.Nodes.Clear();
            tvMeter.Nodes.Add(CreateNode(TEXT_RS485, TEXT_RS485));
            tvMeter.Nodes.Add(CreateNode(TEXT_RF868, TEXT_RF868));
            tvMeter.Nodes[TEXT_RS485].Nodes.Add(CreateNode("configuredRS485", TEXT_CONFIGURED));
            tvMeter.Nodes[TEXT_RS485].Nodes.Add(CreateNode("connectedRS485", TEXT_CONNECTED));
            tvMeter.Nodes[TEXT_RF868].Nodes.Add(CreateNode("configuredRF868", TEXT_CONFIGURED));
            tvMeter.Nodes[TEXT_RF868].Nodes.Add(CreateNode("connectedRF868", TEXT_CONNECTED));
            tvMeter.ExpandAll();
            reqMgr.Begin(Request.Command.GETLMNBYINTERFACE, "", "", TEXT_RS485);
        }

        /// <summary>
        /// Ignored while the control is disabled. Details are shown for any meter node, but current
        /// values are only requested for nodes under a "configured" group; selecting a group node
        /// unchecks polling.
        /// </summary>
        private void tvMeter_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.Enabled == false)
            {
                return;
            }

            UpdateViewMeter(e.Node);

            if (tvMeter.SelectedNode == null || tvMeter.SelectedNode.Tag == null)
            {
                DTP_Poll.Checked = false;
                return;
            }

            if (e.Node.Parent != null && e.Node.Parent.Text == TEXT_CONFIGURED)
            {
                reqMgr.Begin(Request.Command.GETLMNMETERCURRENT, "", e.Node.Text, "");
            }
        }

        /// <summary>
        /// Fires for both the checkbox and a change of seconds. Tag holds "true" or "false" as text
        /// and records whether polling was already on, so the Right key is only sent when the box
        /// is first checked. The interval is the picker's seconds, limited to 1 to 59 by MinDate
        /// and MaxDate: 5 gives 5000 ms.
        /// </summary>
        private void DTP_Poll_ValueChanged(object sender, EventArgs e)
        {
            if (DTP_Poll.Checked == true)
            {
                if (Boolean.Parse(DTP_Poll.Tag.ToString()) == false)
                {
                    //uppon selection of DateTimePicker, automatically time selector moves right
                    //if not quite nice
                    SendKeys.Send("{right}");
                }

                pollTimer.Start();
                DTP_Poll.Tag = "true";
                pollTimer.Interval = DTP_Poll.Value.Second * 1000;
            }
            else
            {
                DTP_Poll.Tag = "false";
                pollTimer.Stop();
            }
        }

        /// <summary>
        /// Walks interface, group, meter levels. Header mode writes the keys of the first meter
        /// node found and returns; value mode writes one line per meter node, so a meter in both
        /// groups appears twice.
        /// </summary>
        private void AddPrintText(StringBuilder sb, Boolean header)
        {
            foreach (TreeNode node in tvMeter.Nodes)
            {
                foreach (TreeNode subNode in node.Nodes)
                {
                    foreach (TreeNode meterNode in subNode.Nodes)
                    {
                        if (meterNode.Tag != null)
                        {
                            Dictionary<String, String> dict = (Dictionary<String, String>)meterNode.Tag;
                            foreach (String key in dict.Keys)
                            {
                                if(header){
                                    sb.Append(key);
                                    sb.Append(";");
                                }
                                else
                                {
                                    sb.Append(dict[key]);
                                    sb.Append(";");
                                }
                            }
                            if (header)
                            {
                                sb.Append("\r\n");
                                return;
                            }
                        }
                        sb.Append("\r\n");
                    }
                }
            }
        }


        #endregion

        /// <summary>
        /// Request subclass bound to this control; RequestId tells the callbacks which command
        /// finished.
        /// </summary>
        class ReqMgr : Request
        {
            UCMeterStatus parent;
            public ReqMgr(UCMeterStatus _parent, FMain _grandparent)
                : base(_grandparent)
            {
                parent = _parent;
            }

            public override void OnRequest()
            {
            }

            /// <summary>
            /// Running the RF868 request only from the RS485 success keeps the two lookups in
            /// sequence, both feeding the same tree.
            /// </summary>
            public override void OnSuccess()
            {
                switch (RequestId)
                {
                    case Command.GETLMNBYINTERFACE:
                        {
                            parent.UpdateViewTree();

                            if (parent.parent.tlsMgr.InContent.Contains(TEXT_RS485))
                            {
                                Begin(Command.GETLMNBYINTERFACE, "", "", TEXT_RF868);
                            }
                            break;
                        }
                    case Command.GETLMNMETERCURRENT:
                        {
                            parent.UpdateViewCurrent();
                            break;
                        }
                }
            }



            public override void OnTimeout()
            {
            }

            /// <summary>
            /// Hides the view the failed command would have filled and unchecks polling.
            /// </summary>
            public override void OnFailed()
            {
                switch (RequestId)
                {
                    case Command.GETLMNBYINTERFACE:
                        {
                            parent.TLP.Visible = false;
                            break;
                        }
                    case Command.GETLMNMETERCURRENT:
                        {
                            parent.DGV.Visible = false;
                            break;
                        }
                }
                if (parent.DTP_Poll.Checked)
                    parent.DTP_Poll.Checked = false;
            }
        }
    }
}
