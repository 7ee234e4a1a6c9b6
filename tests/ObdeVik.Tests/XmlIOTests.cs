/*
 * Checks the XML and UI helper extensions on small inputs. The helpers flatten envelope nodes into
 * nested dictionaries and flatten an element into slash-separated paths. They also build,
 * normalize and sort TreeNode trees, and there is a set of string, RichTextBox, TextBox, panel and
 * DataGridView helpers. Each test builds its input in memory; only the grid check uses a form with
 * a window handle.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace ObdeVik.Tests
{
    public class XmlIOTests
    {
        /// <summary>
        /// The service-out envelope with its namespace; {0} takes the nodes under test.
        /// </summary>
        const string Env = "<envelope-service-out xmlns=\"urn:schema-smgw:hgp-3-0\">{0}</envelope-service-out>";

        [Fact]
        public void AuditRecordsAreKeyedByIdWithChildrenInOrderAndEmptyOnesKept()
        {
            string xml = string.Format(Env,
                "<audit-record id=\"12\"><source>system</source><level>2</level><event-id>7</event-id><subject/><user>u</user>" +
                "<audit-time>2026-12-01T10:00:00Z</audit-time><message>m</message><x/><description>d</description><signature/></audit-record>" +
                "<audit-record id=\"11\"><source>system</source></audit-record>");
            // Outer keys come from the id attribute and inner keys from the child element names.
            Dictionary<int, Dictionary<string, string>> nodes = XmlIO.GetXmlNodeListByName(xml, "audit-record");
            // Keys stay in document order, 12 before 11, and are not sorted.
            Assert.Equal(new[] { 12, 11 }, nodes.Keys.ToArray());
            // All ten children appear in order, the unknown x included, and each empty element
            // gives an empty string.
            Assert.Equal(new[] { "system", "2", "7", "", "u", "2026-12-01T10:00:00Z", "m", "", "d", "" }, nodes[12].Values.ToArray());
        }

        [Fact]
        public void NodesWithoutIdAreNumberedAndRepeatedChildrenGetASuffix()
        {
            string xml = string.Format(Env, "<lmn-sensor><lmn-id>a</lmn-id></lmn-sensor><lmn-sensor><lmn-id>b</lmn-id><lmn-id>c</lmn-id></lmn-sensor>");
            Dictionary<int, Dictionary<string, string>> nodes = XmlIO.GetXmlNodeListByName(xml, "lmn-sensor");
            // Without an id attribute, the nodes are numbered 0 and 1 in document order.
            Assert.Equal("a", nodes[0]["lmn-id"]);
            // The second lmn-id in one node is stored as lmn-id1, so both values survive.
            Assert.Equal("c", nodes[1]["lmn-id1"]);
            // Unparsable input gives an empty dictionary rather than an exception.
            Assert.Empty(XmlIO.GetXmlNodeListByName("<broken", "lmn-sensor"));
        }

        [Fact]
        public void MeasurementRecordFlattensToPathsAndJoinsRepeats()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<measurement-record><idx>5</idx><status><meter>1</meter><smgw>2</smgw></status>" +
                "<measurement-entry><obis-id><decimal>1-0:1.8.0*255</decimal></obis-id><value>42</value></measurement-entry>" +
                "<measurement-entry><value>43</value></measurement-entry></measurement-record>");
            // Nested elements become slash-separated paths that start below the given element.
            Dictionary<string, string> dic = doc.DocumentElement.ToChildDictionary(false);
            Assert.Equal("5", dic["idx"]);
            Assert.Equal("2", dic["status/smgw"]);
            Assert.Equal("1-0:1.8.0*255", dic["measurement-entry/obis-id/decimal"]);
            // Values seen twice under the same path are joined with |, so the two value elements
            // give 42|43. obis-id appears once and stays single.
            Assert.Equal("42|43", dic["measurement-entry/value"]);
        }

        [Fact]
        public void TreeNodesAreNormalizedSortedIndexedAndEscapedEachOnce()
        {
            TreeNode root = ExtensionTreeNode.CreateTreeNode("a", new Dictionary<string, string> { { "x", "1 2" } });
            // Each appended value starts with a space that Normalize has to remove.
            foreach (string v in new[] { " 3 4", " 5 6", " 7 8" })
                root.AppendTreeNodeUnsorted("a", "x", v);
            root.Normalize();
            // After Normalize the three appended children carry trimmed values, so " 3 4" becomes
            // "3 4".
            Assert.Equal(new[] { "<a x=\"3 4\">", "<a x=\"5 6\">", "<a x=\"7 8\">" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            root.RemoveSpace("a");
            // RemoveSpace drops the inner spaces in the attribute values of the a nodes.
            Assert.Equal(new[] { "<a x=\"34\">", "<a x=\"56\">", "<a x=\"78\">" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));

            root = ExtensionTreeNode.CreateTreeNode("r", null);
            foreach (string name in new[] { "c", "a", "d", "b" })
                root.AppendTreeNodeUnsorted(name, null, null);
            // Sorting by text puts the children appended as c, a, d, b into the order a, b, c, d.
            root.SortNodeByText(false);
            Assert.Equal(new[] { "<a>", "<b>", "<c>", "<d>" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));

            TreeNode w = root.Nodes[0].AppendTreeNodeUnsorted("w", "x", "2");
            // v is inserted ahead of w, so the index search below has to count past it.
            root.Nodes[0].Nodes.Insert(0, ExtensionTreeNode.CreateTreeNode("v", new Dictionary<string, string> { { "v", "a&lt;b>c" } }));
            int index = 0;
            // GetXMLNodeIndex reports whether the name was found and leaves the index in its ref
            // argument.
            Assert.True(root.GetXMLNodeIndex(w.Name, ref index));
            Assert.Equal(8, index);
            // The already escaped &lt; is kept, the bare > becomes &gt;, and the node's single
            // attribute value is written as element content.
            Assert.Equal("<v>a&lt;b&gt;c</v>", root.Nodes[0].Nodes[0].FormatNodeTextToXMLSpecialCharacters());
        }

        [Fact]
        public void TextAndControlHelpersKeepOrderMarkersTypesAndPositions()
        {
            // The highest byte, 01, comes first.
            Assert.Equal("01020304", 0x01020304.AsHex(true, true));
            Assert.Equal(new[] { "a", "b" }, "<<a>><<b>>".ExtractList("<<", ">>"));
            Assert.Equal("abc", "abc".InsertInto("x", "-"));

            Panel parent = new Panel(), inner = new Panel();
            inner.Controls.Add(new Label { Tag = "t" });
            parent.Controls.Add(inner);
            // The only control tagged t is a Label, so a search limited to TextBox finds nothing.
            Assert.Null(parent.GetControlByTagRecursive("t", typeof(TextBox)));
            parent.AddFillControl(new TextBox { Tag = "f" });
            Assert.Equal(DockStyle.Fill, parent.GetControlByTagRecursive("f").Dock);
            // AddFillControl docks the added child and leaves the parent's own Dock alone.
            Assert.Equal(DockStyle.None, parent.Dock);

            RichTextBox rtb = new RichTextBox { Text = "abab" };
            int at = 4;
            // From position 4, the two backward searches step over both matches of ab, leaving at
            // 0.
            rtb.MarkPrevSearch("ab", ref at);
            rtb.MarkPrevSearch("ab", ref at);
            Assert.Equal(0, at);
            rtb.Text = "a;b;c\n1;2;3";
            rtb.ToDictionary(0, out at);
            Assert.Equal(2, at);

            TextBox tb = new TextBox { Text = "a~" };
            tb.SelectionStart = 2;
            // '~' lies outside a to z and is not in the extra list, so the text turns red.
            tb.CheckValue((byte)'a', (byte)'z', new List<byte> { (byte)'q' });
            Assert.Equal(System.Drawing.Color.Red, tb.ForeColor);
            tb.Text = "1.2.3.4";
            tb.SelectionStart = 7;
            tb.FormatIPAdress();
            Assert.Equal(15, tb.SelectionStart);

            Form f = TestUtil.NewParent();
            // The grid sits on a form with a handle before its rows are added.
            DataGridView dgv = new DataGridView();
            f.Controls.Add(dgv);
            dgv.Columns.Add("c", "c");
            dgv.Rows.Add("1");
            dgv.Rows.Add("2");
            dgv.CurrentCell = dgv.Rows[1].Cells[0];
            // The current cell is on the last row, so moving it down leaves "2" in place.
            dgv.MoveLineDown();
            Assert.Equal("2", dgv.Rows[1].Cells[0].Value);
            f.Dispose();
        }
    }
}
