/*
 * Shows a profile from a request answer as an editable two-column table of labels and text boxes,
 * and sends the edited values back. Building the control starts the first read. On success, ReqMgr
 * rebuilds the table from parent.tlsMgr.InContent. AddRows walks the profile tree depth first and
 * adds one row per leaf element. It stores the leaf name and its parent's name on each text box,
 * and B_Set_Click uses them to nest the values again. profileName and listTb are shared between
 * the rebuild and the send, so Set relies on an earlier successful read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ObdeVik
{
    public partial class UCNetwork : UserControl
    {
        FMain parent;
        private ReqMgr reqMgr;
        /// <summary>
        /// Text boxes in row order; its count is both the index of the next row and the final row
        /// count.
        /// </summary>
        private List<TextBox> listTb;
        /// <summary>
        /// Name of the profile element from the last shown answer; null until the first successful
        /// answer.
        /// </summary>
        private string profileName;

        public UCNetwork(FMain _parent)
        {
            parent = _parent;
            InitializeComponent();
            ExtControl.DoubleBufferRecursive(this, true);
            listTb = new List<TextBox>();
            reqMgr = new ReqMgr(this, _parent);
            // Starts the first read at once; the table stays invisible until an answer has been
            // shown.
            B_Reload_Click(null, null);
        }

        /// <summary>
        /// Export layout: one "tag;value;" line per profile value.
        /// </summary>
        public override string ToString()
        {
            return TLP.ToStringCSV();
        }

        /// <summary>
        /// The first element in the answer's envelope is the profile. Each value element gets a
        /// row with its name as Tag and its parent's name as AccessibleName, as UpdateRecursiv
        /// reads them.
        /// </summary>
        private void UpdateView()
        {
            // Null when the document has no root or the root has no child element; the view then
            // keeps its old contents.
            XmlNode profile = XmlIO.GetXmlDocumentFromString(parent.tlsMgr.InContent).DocumentElement?.SelectSingleNode("*");
            if (profile == null)
                return;
            profileName = profile.Name;
            TLP.Visible = false;
            TLP.Controls.Clear();
            TLP.RowStyles.Clear();
            listTb.Clear();
            AddRows(profile);
            // For example, five leaf values give five rows, and the next line sets the height to 5
            // * 31 + 2 = 157 px.
            TLP.RowCount = listTb.Count;
            // Each row takes 30 px plus 1 px of cell border, plus 2 px in total.
            TLP.Size = new Size(TLP.Size.Width, TLP.RowCount * 31 + 2);
            parent.EnableButton(B_Set, listTb);
            TLP.Visible = true;
        }

        private void AddRows(XmlNode node)
        {
            foreach (XmlNode n in node.ChildNodes)
            {
                if (n.NodeType != XmlNodeType.Element)
                    continue;
                // An element with a child element is a group: it gets no row of its own and only
                // its leaves are added, so nesting of any depth becomes a flat list.
                if (n.SelectSingleNode("*") != null)
                {
                    AddRows(n);
                    continue;
                }
                int row = listTb.Count;
                TLP.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));

                Label label = new Label();
                label.Name = "label" + row.ToString();
                label.AutoSize = true;
                label.Padding = new Padding(0, 6, 0, 0);
                // Leaves directly under the profile show only their name, as "name:"; deeper
                // leaves get their immediate parent as a prefix, as "group / name:".
                label.Text = (n.ParentNode.Name == profileName ? "" : n.ParentNode.Name + " / ") + n.Name + ":";
                label.Dock = DockStyle.Left;

                Panel panel = new Panel();
                panel.Name = "panel" + row.ToString();
                panel.Size = new Size(125, 30);
                panel.Controls.Add(label);
                panel.Dock = DockStyle.Fill;

                TextBox tb = new TextBox();
                tb.Name = "TB_" + row.ToString();
                tb.Tag = n.Name;
                // Only the immediate parent's name is kept, and B_Set_Click builds one group level
                // below the profile from it.
                tb.AccessibleName = n.ParentNode.Name;
                tb.Text = n.InnerText;
                tb.Dock = DockStyle.Fill;
                tb.TextChanged += new EventHandler(this.TB_TextChanged);
                listTb.Add(tb);

                TLP.Controls.Add(panel, 0, row);
                TLP.Controls.Add(tb, 1, row);
            }
        }

        private void TB_TextChanged(object sender, EventArgs e)
        {
            parent.EnableButton(B_Set, listTb);
        }

        private void UCNetwork_TabIndexChanged(object sender, EventArgs e)
        {
            // Runs whenever the control's TabIndex changes and ends the request handled by reqMgr.
            reqMgr.End(parent.tlsMgr.IsTimeout);
        }

        #region control events
        private void B_Reload_Click(object sender, EventArgs e)
        {
            reqMgr.Begin(Request.Command.GETNETWORKPROFILE);
        }

        /// <summary>
        /// Values go under their group element (AccessibleName) below the profile element. Empty
        /// boxes send nothing, and a group without values is left out.
        /// </summary>
        private void B_Set_Click(object sender, EventArgs e)
        {
            // The profile element goes under the envelope's root and takes the name from the last
            // shown answer.
            XmlDocument xdoc = XmlIO.CreateXmlDocument(parent.tlsMgr.GetEnvelopeIn(), parent.tlsMgr.Namespace);
            XmlNode profile = xdoc.DocumentElement.AppendNode(profileName, "");
            foreach (TextBox tb in listTb)
            {
                // Values directly under the profile are written even when empty; grouped values
                // are written only when filled.
                if (tb.AccessibleName == profileName)
                    profile.CreateXmlNodeByControl(tb);
                else if (tb.Text != "")
                    profile.AppendNode(tb.AccessibleName, "").CreateXmlNodeByControl(tb);
            }
            // The answer to the set request is shown again through ReqMgr.OnSuccess.
            reqMgr.Begin(Request.Command.SETNETWORKPROFILE, xdoc.AsString());
        }
        #endregion

        /// <summary>
        /// Both commands answer with the profile, which is shown again.
        /// </summary>
        class ReqMgr : Request
        {
            UCNetwork parent;
            public ReqMgr(UCNetwork _parent, FMain _grandparent)
                : base(_grandparent)
            {
                parent = _parent;
            }

            /// <summary>
            /// Nothing is done when a request starts, times out or fails, so the table keeps its
            /// last contents.
            /// </summary>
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
            }
        }
    }
}
