/*
 * Converts between XML documents, Windows Forms controls, dictionaries, tree views and plain
 * strings, and prepares XML bytes for signing. Controls are bound through their Tag, which names
 * the element or attribute they mirror; AccessibleName can limit matches to elements with a given
 * parent, and a CheckBox maps to lowercase "true"/"false" while other controls use Text. The
 * dictionary helpers flatten child elements into name/value maps, joining repeated names with "|",
 * and then split those joined values back into numbered rows. The signing path reads a file, can
 * splice a signature block before a closing tag, cuts out the root element, applies exclusive
 * canonicalization, and then strips line breaks, tabs and indentation before writing the namespace
 * in front of the Id attribute. Everything is static and no state is kept between calls, so the
 * calls can come in any order.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Drawing;
using System.Web;

namespace ObdeVik {

    /// <summary>
    /// Holds only static extension and helper methods with no fields, so every result depends only
    /// on its arguments and on the objects passed in.
    /// </summary>
    public static class XmlIO {

        #region XML create

        /// <summary>
        /// Searches every descendant of the root element named nodeName, in document order. Without
        /// an id it wraps the first match; with an id it wraps the first match whose "id" attribute
        /// equals id exactly, compared case-sensitively. The match's OuterXml becomes the content
        /// of a fresh envelope root in BuildXml. It returns an empty string when xdoc is null or
        /// nothing matches, so callers can test with IsNullOrEmpty.
        /// </summary>
        public static string CreateXmlFromNode(this XmlDocument xdoc, string envelope, string _namespace, string nodeName, string id = "") {   // create xml document from tree node by its name
            string xml = "";
            if (xdoc == null)
                return xml;
            XmlNodeList nodelist = xdoc.DocumentElement.GetElementsByTagName(nodeName);
            if (string.IsNullOrEmpty(id)) { //Node ohne Id
                if (nodelist.Count > 0)
                    xml = BuildXml(nodelist[0].OuterXml, envelope, _namespace);
            }
            else {
                foreach (XmlNode node in nodelist) {
                    foreach (XmlAttribute a in node.Attributes)
                        if (a.Name == "id" && a.Value == id) {
                            xml = BuildXml(node.OuterXml, envelope, _namespace);    // Node an inner xmlDocument
                            break;
                        }
                    // The break above only leaves the attribute loop; this check stops the node
                    // loop once a match has produced XML, so later nodes with the same id are
                    // ignored.
                    if (!string.IsNullOrEmpty(xml))
                        break;
                }
            }
            return xml;
        }

        /// <summary>
        /// The fragment is parsed again as the InnerXml of the new root, so it must be well-formed
        /// on its own. The output has the declaration from CreateXmlDocument followed by the
        /// envelope root that holds the fragment.
        /// </summary>
        public static string BuildXml(string innerXml, string envelope, string headNamespace) {      // Create XmlDocument            
            XmlDocument xDoci = CreateXmlDocument(envelope, headNamespace);
            xDoci.DocumentElement.InnerXml = innerXml;
            return xDoci.AsString();
        }

        /// <summary>
        /// The root gets headNamespace as its namespace URI. AppendNode later reads
        /// DocumentElement.NamespaceURI and creates every new child in that same namespace, so
        /// children built here never carry an empty xmlns. No other attributes or children are
        /// added.
        /// </summary>
        public static XmlDocument CreateXmlDocument(string envelope, string headNamespace) {    // create minimal xml document with the given envelope (XDomea) and namespace (the most other namespaces depends on it)
            XmlDocument xdoc = new System.Xml.XmlDocument();
            XmlDeclaration xmlDeclaration = xdoc.CreateXmlDeclaration("1.0", "UTF-8", null);            // create a declaration and add it to the document
            xdoc.AppendChild(xmlDeclaration);
            XmlNode root = xdoc.CreateElement(envelope, headNamespace);                         // create the root element and add it to the document
            xdoc.AppendChild(root);
            return xdoc;
        }

        /// <summary>
        /// Does nothing for a null control, a control without a Tag, a hidden control or an empty
        /// value. Control.Visible also reports false when any parent is hidden, so controls on a
        /// page that is not shown are skipped. AppendNode reuses an existing child with the same
        /// name, so a second control with the same Tag overwrites the text and adds no second
        /// element.
        /// </summary>
        public static void CreateXmlNodeByControl(this XmlNode parentNode, Control con) {    // create an XML node using the Text attribute of the given form control (tag = NodeName)
            if (con == null || con.Tag == null || !con.Visible)
                return;
            string tag = con.Tag.ToString();
            // The exact type check means a class derived from CheckBox falls through to Text,
            // which for a CheckBox is its caption and not its state.
            string val = (con.GetType() == typeof(CheckBox)) ? ((CheckBox)con).Checked.ToString().ToLower() : con.Text;
            if (string.IsNullOrEmpty(val))
                return;
            parentNode.AppendNode(tag, val);
        }

        #endregion

        #region Xml update - advanced

        /// <summary>
        /// Copies the first attribute whose name equals the control's Tag into the control. The
        /// comparison with "true" is exact, so "True" or "1" leaves a CheckBox unchecked.
        /// </summary>
        public static void Update(this Control con, XmlAttributeCollection xcol) {                // update the control with the value from XmlAttributCollection. The names must correspond to one another.
            if (con == null || xcol == null)
                return;
            foreach (XmlAttribute attr in xcol)
                if (attr.Name == con.Tag.ToString()) {  // equal
                    if (con.GetType() == typeof(CheckBox))
                        ((CheckBox)con).Checked = (attr.Value == "true");
                    else
                        con.Text = attr.Value;
                    break;
                }
        }

        /// <summary>
        /// The optional attrName lets a control write into an attribute named differently from its
        /// Tag. Attributes are checked in collection order, and the first one that matches either
        /// name receives the value; the others keep theirs.
        /// </summary>
        public static void Update(this XmlAttributeCollection xcol, Control con, string attrName = "") {             // update xml attribute with the value from control. The names must correspond to one another.
            if (con == null || xcol == null)
                return;
            foreach (XmlAttribute attr in xcol)
                if (attr.Name == con.Tag.ToString() || attr.Name == attrName) { // equal
                    if (con.GetType() == typeof(CheckBox))
                        attr.Value = ((CheckBox)con).Checked.ToString().ToLower();
                    else
                        attr.Value = con.Text;
                    break;
                }
        }

        /// <summary>
        /// Walks the control tree depth first. For each tagged control it collects every element
        /// with that name at any depth and applies them in document order, so the last match wins.
        /// When AccessibleName is set, only elements whose direct parent has that name count.
        /// Example: Tag "Name" with AccessibleName "Person" on
        /// &lt;Person&gt;&lt;Name&gt;A&lt;/Name&gt;&lt;/Person&gt;&lt;Firm&gt;&lt;Name&gt;B&lt;/Name&gt;&lt;/Firm&gt;
        /// shows "A".
        /// </summary>
        public static void UpdateRecursiv(this Control con, XmlDocument xdoc) {                // updates all windows.forms controls with the xml contents according to their Tag to node iteration
            if (con == null || xdoc == null)
                return;
            if (con.Tag != null) {
                XmlNodeList nodes = xdoc.DocumentElement.GetElementsByTagName(con.Tag.ToString());
                string parentName = con.AccessibleName ?? "";
                foreach (XmlNode node in nodes)
                    if (string.IsNullOrEmpty(parentName) ||     // nur Kinder der gesuchen parentNode
                        parentName == node.ParentNode.Name)
                        con.Update(node);
            }
            // Child controls are visited even when the parent had its own Tag, so tagged controls
            // nested inside a tagged container are filled too.
            if (con.Controls.Count > 0) {
                foreach (Control subCon in con.Controls)
                    UpdateRecursiv(subCon, xdoc);
            }
        }

        /// <summary>
        /// When the control itself matches the node name it takes the node's InnerText, which joins
        /// the text of all descendants, and its children are not visited. Otherwise every
        /// descendant is searched, so all descendant controls with that Tag receive the same value.
        /// </summary>
        public static void Update(this Control con, XmlNode node) {            // update controls recursively based on node/control names
            if (con == null || node == null)
                return;
            if (con.Tag != null && con.Tag.ToString() == node.Name) {            // equal
                if (con.GetType() == typeof(CheckBox))
                    ((CheckBox)con).Checked = (node.InnerText == "true");
                else
                    con.Text = node.InnerText;
                return;
            }
            foreach (Control subCon in con.Controls)
                subCon.Update(node);
        }

        /// <summary>
        /// This is the reverse of the method above. Setting InnerText replaces all child content of
        /// the node with a single text node. Because every matching descendant control writes in
        /// turn, the last one in Controls order decides the final text.
        /// </summary>
        public static void Update(this XmlNode node, Control con) {    // update XmlNode based on control name and set node value to control value
            if (con == null || node == null)
                return;
            if (con.Tag != null && con.Tag.ToString() == node.Name) {
                if (con.GetType() == typeof(CheckBox))
                    node.InnerText = ((CheckBox)con).Checked.ToString().ToLower();
                else
                    node.InnerText = con.Text;
                return;
            }
            foreach (Control subCon in con.Controls)
                node.Update(subCon);
        }

        /// <summary>
        /// Returns null for a null document. The writer sets no indentation, so the string keeps
        /// whatever whitespace nodes the document holds, including those from the loaded source.
        /// </summary>
        public static string AsString(this XmlDocument xmlDoc) {                 // This returns XmlDocrument content as XML string.
            if (xmlDoc == null)
                return null;
            string xmlString = "";
            using (StringWriter sw = new StringWriter()) {
                using (XmlTextWriter xw = new XmlTextWriter(sw)) {
                    xmlDoc.WriteTo(xw);
                    xmlString = sw.ToString();
                }
            }
            return xmlString;
        }

        #endregion

        #region  xml parsing - advanced

        /// <summary>
        /// Keys are attribute names, and the first attribute wins for a repeated name. Then the
        /// node's own name is mapped to its InnerText. Example: &lt;Meter
        /// id="7"&gt;12&lt;/Meter&gt; gives {id:"7", Meter:"12"}. A null node, or a node without an
        /// attribute collection such as a text node, yields an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> ToDictionary(this XmlNode node) {                        // all attributes (tag, name+value) and text into dictionary
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (node != null && node.Attributes != null) {
                foreach (XmlAttribute xa in node.Attributes)
                    if (!dic.ContainsKey(xa.Name))
                        dic.Add(xa.Name, xa.Value);
                if (!string.IsNullOrEmpty(node.InnerText))
                    dic.Add(node.Name, node.InnerText);
            }
            return dic;
        }

        /// <summary>
        /// Turns the "|"-joined values from ToChildDictionary into rows numbered from 0. The i-th
        /// value of every key lands in row i under the key shortened by SubstringBackwardFrom("/").
        /// Example: one key holding "1|2" and another holding "x|y" give row 0 {first:"1",
        /// second:"x"} and row 1 {first:"2", second:"y"}.
        /// </summary>
        public static Dictionary<int, Dictionary<string, string>> ToParameterDictionary(this XmlNode node, bool ignoreNullValues) { // all child properties (tag, name+value) into dictionary of dictionaries
            Dictionary<int, Dictionary<string, string>> dic = new Dictionary<int, Dictionary<string, string>>();
            Dictionary<string, string> subDic = ToChildDictionary(node, ignoreNullValues);            // alle Kind-Attribute/Values in Dictionary
            // A key named exactly "xml" is dropped before splitting, so it never becomes a column
            // in any row.
            if (subDic.ContainsKey("xml"))
                subDic.Remove("xml");   // drop this att (is the xsd bas64)
            foreach (string key in subDic.Keys) {
                string k = key.SubstringBackwardFrom("/", true);
                string[] values = subDic[key].Split(new char[] { '|' });
                for (int i = 0; i < values.Length; i++) {
                    Dictionary<string, string> subSub = new Dictionary<string, string>();
                    subSub.Add(k, values[i]);
                    // Rows are always appended in index order, so dic.Count equals i whenever a
                    // new row is needed. A later key with more values than earlier keys creates
                    // rows that lack the earlier columns, so rows can have different key sets.
                    if (dic.Count <= i) { // treat different attribute row the same attrib}
                        dic.Add(dic.Count, subSub);
                    }
                    else {
                        dic[i].Add(k, values[i]);
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Flattens element content into path keys. For each child, recursion returns the child's
        /// own map, and each key is prefixed with the child's name, or replaced by that name when
        /// the key is empty. Repeated keys are joined with "|". Example:
        /// &lt;Root&gt;&lt;Item&gt;&lt;A&gt;1&lt;/A&gt;&lt;/Item&gt;&lt;Item&gt;&lt;A&gt;2&lt;/A&gt;&lt;/Item&gt;&lt;/Root&gt;
        /// gives {"Item/A":"1|2"}. Attributes are ignored. ignoreNullValues only filters the first
        /// level, because nested calls pass false.
        /// </summary>
        public static Dictionary<string, string> ToChildDictionary(this XmlNode node, bool ignoreNullValues) {  // not so easy recursion
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (node != null) {
                foreach (XmlNode c in node.ChildNodes) {
                    // When filtering is on, a child whose whole text is empty is skipped entirely,
                    // including empty elements such as <B/>. When filtering is off, such an
                    // element yields key "B" with an empty value.
                    if (!ignoreNullValues || !string.IsNullOrEmpty(c.InnerText)) {
                        if (c.ChildNodes.Count > 0) {
                            var childDic = c.ToChildDictionary(false);
                            foreach (string k in childDic.Keys) {
                                string name = string.IsNullOrEmpty(k) ? c.Name : c.Name + "/" + k;
                                if (dic.ContainsKey(name))
                                    dic[name] = dic[name] + "|" + childDic[k];  // merge into one dictionary index
                                else
                                    dic.Add(name, childDic[k]);
                            }
                        }
                        else {
                            // A text node has no children, so it arrives here under the name
                            // "#text". It becomes the empty key, which the caller one level up
                            // replaces with the element's own name; that is how <A>1</A> ends up
                            // as "A" and not "A/#text".
                            string k = c.Name.StartsWith("#text") ? c.Name.Replace("#text", "") : c.Name;    // do not allow #text as key
                            if (dic.ContainsKey(k))
                                dic[k] = dic[k] + "|" + c.InnerText;
                            else
                                dic.Add(k, c.InnerText);
                        }
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Only the descendants of the root element are visited. Attributes are not child nodes in
        /// the DOM, so attribute values stay unchanged. The document is modified in place before it
        /// is serialized, and serialization escapes again, so a text "&amp;" is stored as
        /// "&amp;amp;" and written out as "&amp;amp;amp;".
        /// </summary>
        public static string HtmlEncode(this XmlDocument xdoc) {
            if (xdoc == null)
                return null;
            if (xdoc.DocumentElement != null)
                foreach (XmlNode n in xdoc.DocumentElement.ChildNodes)
                    n.HtmlEncodeNode();
            return xdoc.AsString();
        }

        /// <summary>
        /// Element nodes have a null Value, so only value-carrying nodes such as text, CDATA and
        /// comments are changed; the recursion reaches every depth.
        /// </summary>
        public static void HtmlEncodeNode(this XmlNode node) {
            if (node == null)
                return;
            if (node.Value != null)
                node.Value = HttpUtility.HtmlEncode(node.Value);
            foreach (XmlNode n in node.ChildNodes)
                n.HtmlEncodeNode();
        }

        /// <summary>
        /// Mirrors HtmlEncode: node values stored as "&amp;lt;" become "&lt;" in the DOM and are
        /// escaped again by AsString, and attribute values are not touched.
        /// </summary>
        public static string HtmlDecode(this XmlDocument xdoc) {
            if (xdoc == null)
                return null;
            if (xdoc.DocumentElement != null)
                foreach (XmlNode n in xdoc.DocumentElement.ChildNodes)
                    n.HtmlDecodeNode();
            return xdoc.AsString();
        }

        /// <summary>
        /// As in HtmlEncodeNode, only nodes with a non-null Value change, and the recursion covers
        /// all descendants.
        /// </summary>
        public static void HtmlDecodeNode(this XmlNode node) {
            if (node == null)
                return;
            if (node.Value != null)
                node.Value = HttpUtility.HtmlDecode(node.Value);
            foreach (XmlNode n in node.ChildNodes)
                n.HtmlDecodeNode();
        }

        /// <summary>
        /// xsdAllowed starts as true and stays true when loading fails. It becomes false when the
        /// text "DOCTYPE" appears anywhere in the loaded markup, including inside text content. Any
        /// load error shows a message box and returns null, so callers must check for null.
        /// </summary>
        public static XmlDocument GetXmlDocument(string filepath, out bool xsdAllowed) {                    // selects xml-file, check wich encoding is used and returns loaded xmlDocument ()
            XmlDocument xdoc = new XmlDocument();
            xsdAllowed = true;
            try {
                xdoc.Load(filepath);
                xsdAllowed = !xdoc.InnerXml.Contains("DOCTYPE");    // das muss für xsd auf jeden Fall raus!!!
            }
            catch (Exception e) {
                MessageBox.Show("Can't load or create XmlDocument. " + e.Message, "XmlIO - GetXmlDocument Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                xdoc = null;
            }
            return xdoc;
        }

        /// <summary>
        /// First tries the string as it is. If that fails, it turns the string into UTF-8 bytes
        /// with AsBytes, turns them back with AsString1252 and retries. If both attempts fail it
        /// returns a new empty XmlDocument, never null, and that document's DocumentElement is
        /// null.
        /// </summary>
        public static XmlDocument GetXmlDocumentFromString(string content) {    // tries to find encoding of content and load into a document. If no encoding is included, 1252 will be used. UTF8 will be preferred as first try.
            try {
                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(content);
                return xdoc;
            }
            catch {
                try {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml(content.AsBytes(Encoding.UTF8).AsString1252());
                    return xdoc;
                }
                catch { }
            }
            return new XmlDocument();
        }

        /// <summary>
        /// GetElementsByTagName matches the qualified name among the root's descendants, never the
        /// root itself, and returns the first match in document order, or null.
        /// </summary>
        public static XmlNode GetXmlNode(this XmlDocument xdoc, string nodeName) {                            // get specific parent node by name 
            if (xdoc == null || xdoc.DocumentElement == null)
                return null;
            XmlNodeList nodelist = xdoc.DocumentElement.GetElementsByTagName(nodeName);
            if (nodelist != null && nodelist.Count > 0)
                return nodelist[0];
            return null;
        }

        public static XmlNode ChildByName(this XmlNode xnode, string name) {
            return ChildByName(xnode, name, null);
        }

        /// <summary>
        /// Looks only at direct children and returns the first one with that exact name. Passing
        /// xexclude skips that one node, so a caller holding the first &lt;A&gt; can find the next
        /// sibling &lt;A&gt;.
        /// </summary>
        public static XmlNode ChildByName(this XmlNode xnode, string name, XmlNode xexclude) {
            if (xnode != null)
                foreach (XmlNode node in xnode.ChildNodes)
                    if (xexclude == null) {
                        if (node.Name != name)
                            continue;
                        else
                            return node;
                    }
                    else
                if (node.Name == name && node != xexclude)
                        return node;
            return null;
        }

        /// <summary>
        /// Parses the string through GetXmlDocumentFromString and returns the first tagname element
        /// whose "id" attribute equals id, or null. The returned node still belongs to the parsed
        /// document, which stays reachable through node.OwnerDocument.
        /// </summary>
        public static XmlNode GetNodeById(string xmlcontent, string tagname, string id) {    // node mit der entsprechenden eid als inner xml             
            XmlNode node = null;
            {
                XmlDocument xmlDoc = XmlIO.GetXmlDocumentFromString(xmlcontent);
                XmlNodeList nodelist = xmlDoc.DocumentElement.GetElementsByTagName(tagname);
                foreach (XmlNode xn in nodelist) {
                    foreach (XmlAttribute xa in xn.Attributes)
                        if (xa.Name == "id" && xa.Value == id) {
                            node = xn;
                            break;
                        }
                    // The inner break only leaves the attribute loop; this check ends the search
                    // at the first matching element.
                    if (node != null)
                        break;
                }
            }
            return node;
        }

        /// <summary>
        /// Unlike GetXmlDocumentFromString there is no fallback here, so malformed content throws
        /// XmlException to the caller.
        /// </summary>
        public static List<string> GetIdList(string xmlcontent, string tagname) {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlcontent);
            return GetIdList(xmlDoc, tagname);
        }

        /// <summary>
        /// Returns the "id" values in document order. Duplicates are kept, and elements without an
        /// id contribute nothing. A null document gives an empty list.
        /// </summary>
        public static List<string> GetIdList(this XmlDocument xdoc, string tagname) {
            List<string> idList = new List<string>();
            if (xdoc != null) {
                XmlNodeList nodelist = xdoc.DocumentElement.GetElementsByTagName(tagname);
                foreach (XmlNode node in nodelist)
                    foreach (XmlAttribute attr in node.Attributes)
                        if (attr.Name == "id")
                            idList.Add(attr.Value);
            }
            return idList;
        }

        #endregion

        #region multiple node values

        /// <summary>
        /// Each element named name, at any depth including inside another match, becomes one row of
        /// its child nodes' name to InnerText. A repeated child name gets the row's current count
        /// appended: children A, A, A give keys A, A1, A2. The row key is the "id" attribute parsed
        /// as int, which is 0 when parsing fails; without an id the key is the current row count.
        /// dic is passed by ref so it can be created when the caller passes null.
        /// </summary>
        public static void GetXmlNodeList(ref Dictionary<int, Dictionary<string, string>> dic, XmlNode node, string name) {    // iterate throughout all childnodes and look for the entrys with the given name und fill them into the dictionary 
            if (node == null)
                return;
            if (node.Name == name) {
                Dictionary<string, string> row = new Dictionary<string, string>();
                bool hasId = false;
                int nodeId = 0;
                if (node.Attributes != null)
                    foreach (XmlAttribute att in node.Attributes)
                        if (att.Name == "id") {
                            hasId = true;
                            int.TryParse(att.Value, out nodeId);
                            break;
                        }
                foreach (XmlNode n in node.ChildNodes) {    // alle Kindelemente des gesuchten Elements einlesen
                    if (row.ContainsKey(n.Name))
                        row.Add(n.Name + row.Count.ToString(), n.InnerText);
                    else
                        row.Add(n.Name, n.InnerText);
                }
                if (dic == null)
                    dic = new Dictionary<int, Dictionary<string, string>>();
                // Dictionary.Add throws ArgumentException on a key that already exists, for
                // example two rows with id="1", or an id equal to a later row count. In
                // GetXmlNodeListByName that ends the walk and keeps the rows gathered so far.
                if (hasId)
                    dic.Add(nodeId, row);    // do not use TryAdd as it would change the order of the values in the list
                else
                    dic.Add(dic.Count, row);    // do not use TryAdd as it would change the order of the values in the list
            }
            foreach (XmlNode subNode in node.ChildNodes)
                GetXmlNodeList(ref dic, subNode, name);
        }

        /// <summary>
        /// The walk starts at the root's children, so the root itself never becomes a row even when
        /// it is named name. Parse errors and duplicate-key errors are swallowed, so the result is
        /// empty or partly filled and never null.
        /// </summary>
        public static Dictionary<int, Dictionary<string, string>> GetXmlNodeListByName(string xmlcontent, string name) {   // iterate throughout all childnodes and look for the entrys with the given name und returns them back
            Dictionary<int, Dictionary<string, string>> dic = new Dictionary<int, Dictionary<string, string>>();
            try {
                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(xmlcontent);
                foreach (XmlNode node in xdoc.DocumentElement.ChildNodes)
                    GetXmlNodeList(ref dic, node, name);
            }
            catch { }
            return dic;
        }

        /// <summary>
        /// The int keys, meaning the ids or row counts, are dropped; only the row dictionaries are
        /// kept, in the order the dictionary enumerates them.
        /// </summary>
        public static List<Dictionary<string, string>> GetAsListedDictionary(string xmlcontent, string name) {  // for all nodes extrackt all child-values (names and their related values) into seperated dictionaries and put it all into a list
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            Dictionary<int, Dictionary<string, string>> dic = new Dictionary<int, Dictionary<string, string>>();
            dic = GetXmlNodeListByName(xmlcontent, name);
            foreach (int key in dic.Keys)
                list.Add(dic[key]);
            return list;
        }

        #endregion

        #region add/remove

        /// <summary>
        /// Because ToDictionary also maps the node's own name to its text, asking for that name
        /// returns the node's InnerText rather than an attribute.
        /// </summary>
        public static string GetAttribute(this XmlNode node, string attrName) {    // attribute value for the given name in a node
            return ToDictionary(node).GetValue<string, string>(attrName);
        }

        /// <summary>
        /// Without allowDuplicate, the first direct child with that name is reused; with it, a new
        /// element is always added. New elements take the document root's namespace URI, not the
        /// parent's. An empty val leaves the existing text unchanged: AppendNode("A","1") followed
        /// by AppendNode("A","") leaves a single &lt;A&gt;1&lt;/A&gt;. A null xnode returns null.
        /// </summary>
        public static XmlNode AppendNode(this XmlNode xnode, string name, string val, bool allowDuplicate = false) {  // returns existing matching name/node or creates a new one and returns it
            if (xnode == null)
                return null;
            XmlNode node = xnode.ChildByName(name);
            // The non-short-circuit | evaluates both operands. The result is the same as ||,
            // because both operands are plain values.
            if (node == null | allowDuplicate) {
                node = xnode.OwnerDocument.CreateElement(name, xnode.OwnerDocument.DocumentElement.NamespaceURI);
                xnode.AppendChild(node);
            }
            if (!string.IsNullOrEmpty(val))
                node.InnerText = val;
            return node;
        }

        /// <summary>
        /// Builds or reuses the element through AppendNode and then adds one attribute per
        /// dictionary entry. Entries with empty values are skipped by AppendAttr.
        /// </summary>
        public static XmlNode AppendNodeWithAttr(this XmlNode xnode, string name, string val, Dictionary<string, string> dic, bool allowDuplicate = false) {    // returns existing matching name/node or creates a new one and returns it
            XmlNode node = xnode.AppendNode(name, val, allowDuplicate);
            if (dic != null) {
                foreach (string key in dic.Keys)
                    node.AppendAttr(key, dic[key]);
            }
            return node;
        }

        /// <summary>
        /// Returns null and adds nothing when the node is null or the value is empty. The attribute
        /// has no namespace. XmlAttributeCollection.Append removes an existing attribute of the
        /// same name, so calling this twice updates the value instead of adding a duplicate.
        /// </summary>
        public static XmlAttribute AppendAttr(this XmlNode xnode, string name, string val) {
            XmlAttribute attr = null;
            if (xnode != null && !string.IsNullOrEmpty(val)) {
                attr = xnode.OwnerDocument.CreateAttribute(name);
                xnode.Attributes.Append(attr).InnerText = val;
            }
            return attr;
        }

        /// <summary>
        /// Parses xmlInput with the fallback of GetXmlDocumentFromString. Every element named
        /// appendFromNodeName at any depth is deep-imported and appended at the end of xmlDoc's
        /// root. A match nested inside another match is therefore imported twice, once inside its
        /// parent and once on its own.
        /// </summary>
        public static void AppendNodeToDoc(this XmlDocument xmlDoc, string xmlInput, string appendFromNodeName) {
            if (xmlDoc == null)
                return;
            XmlDocument newDoc = GetXmlDocumentFromString(xmlInput);
            XmlNodeList xmlDocList = newDoc.DocumentElement.GetElementsByTagName(appendFromNodeName);
            foreach (XmlNode appendNode in xmlDocList) {
                XmlNode importNode = xmlDoc.ImportNode(appendNode, true);
                xmlDoc.DocumentElement.AppendChild(importNode);
            }
        }

        /// <summary>
        /// Removes children one at a time from the front until none remain. Attributes are not
        /// children, so they stay on the node.
        /// </summary>
        public static void RemoveChilds(this XmlNode xnode) {
            if (xnode == null)
                return;
            while (xnode.FirstChild != null)
                xnode.RemoveChild(xnode.FirstChild);
        }

        #endregion

        /// <summary>
        /// Reads the root's grandchildren. The first attribute value is the key; the long map
        /// stores the element text and the short map stores the second attribute's value, and the
        /// first occurrence of a key wins. Example: &lt;e k="a" s="b"&gt;Text&lt;/e&gt; gives long
        /// {a:"Text"} and short {a:"b"}. A missing file gives empty maps, and a load or read error
        /// is swallowed and leaves whatever was collected so far.
        /// </summary>
        public static Dictionary<string, string> GetObisMap(string obispath, bool longformat) {
            Dictionary<string, string> dicLong = new Dictionary<string, string>();
            Dictionary<string, string> dicShort = new Dictionary<string, string>();
            if (File.Exists(obispath))
                try {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(obispath);
                    foreach (XmlNode n in xdoc.DocumentElement.ChildNodes)
                        foreach (XmlNode c in n.ChildNodes) {
                            if (c.Attributes.Count > 0 && !dicLong.ContainsKey(c.Attributes[0].Value))
                                dicLong.Add(c.Attributes[0].Value, c.InnerText);
                            if (c.Attributes.Count > 1 && !dicShort.ContainsKey(c.Attributes[0].Value))
                                dicShort.Add(c.Attributes[0].Value, c.Attributes[1].Value);
                        }
                }
                catch { }
            if (longformat)
                return dicLong;
            else
                return dicShort;
        }

        #region Xml-to-Tree

        /// <summary>
        /// Builds the root tree node first. Children are added only when the root's first child is
        /// not text, because GetTreeNodeFromXmlNode already folds such text into the label.
        /// </summary>
        public static TreeNode CreateTreeFromXml(XmlDocument doc) {
            if (doc == null)
                return null;
            TreeNode rootNode = null;
            bool hasChildren = true;
            rootNode = GetTreeNodeFromXmlNode(doc.DocumentElement, out hasChildren);
            if (hasChildren)
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                    AddXmlNode(ref rootNode, node);
            return rootNode;
        }

        /// <summary>
        /// When the first child is a text node, the label becomes a one-line element, &lt;A
        /// x="1"&gt;5&lt;/A&gt;, with newlines removed from the text, and hasChildren turns false,
        /// so any further children are not shown. Otherwise the label is only the opening tag with
        /// its attributes. Attribute values are copied without escaping.
        /// </summary>
        private static TreeNode GetTreeNodeFromXmlNode(XmlNode xmlNode, out bool hasChildren) {
            hasChildren = true;
            string nodeText = "";
            if (xmlNode.ChildNodes != null && xmlNode.ChildNodes.Count > 0 && xmlNode.ChildNodes[0].Name == "#text")    // special case
                hasChildren = false;
            nodeText = "<" + xmlNode.Name;
            if (xmlNode.Attributes != null) {
                foreach (XmlAttribute attribute in xmlNode.Attributes)
                    nodeText += " " + attribute.Name + "=\"" + attribute.Value + "\"";
            }
            nodeText += ">";
            if (!hasChildren) {     // special case
                nodeText += xmlNode.ChildNodes[0].InnerText.Replace("\n", "");
                nodeText += "</" + xmlNode.Name + ">";
            }
            // A new Guid is appended to Name so that sibling tree nodes built from elements with
            // the same name still have distinct keys in Nodes.
            return new TreeNode() { Name = xmlNode.Name + Guid.NewGuid(), Text = nodeText, ToolTipText = xmlNode.Name };
        }

        /// <summary>
        /// Each parent is expanded as a child is added, so the finished tree shows fully expanded.
        /// Children are added recursively unless the node's text was folded into its label.
        /// </summary>
        private static void AddXmlNode(ref TreeNode parent, XmlNode xmlNode) {
            if (parent == null)
                return;
            bool hasChildren = true;
            TreeNode node = GetTreeNodeFromXmlNode(xmlNode, out hasChildren);
            parent.Nodes.Add(node);
            parent.Expand();
            if (hasChildren)
                foreach (XmlNode child in xmlNode.ChildNodes)
                    AddXmlNode(ref node, child);
        }

        #endregion

        #region  Node with Attribute - String Parsing

        /// <summary>
        /// Each non-empty value adds a space, the key, = and the quoted value, with no escaping.
        /// Example: {a:"1", b:""} gives ` a="1"`, and a null or empty dictionary gives "".
        /// </summary>
        public static string GetXmlAttributesString(Dictionary<string, string> keyValues) {      // convert Dictionary to an xml attributes string  
            string s = "";
            if (keyValues != null)
                foreach (string key in keyValues.Keys)
                    if (!string.IsNullOrEmpty(keyValues[key]))
                        s += " " + key + "=\"" + keyValues[key] + "\"";
            return s;
        }

        /// <summary>
        /// An entry whose key equals nodeName supplies the inner text; other non-empty entries
        /// become attributes. Example: ("A", {id:"7", A:"5"}) gives &lt;A id="7"&gt;5&lt;/A&gt;.
        /// When the inner value is missing, empty or "-", only the opening tag &lt;A id="7"&gt; is
        /// returned, with no closing tag.
        /// </summary>
        public static string CreateNodeText(string nodeName, Dictionary<string, string> dic) {   // show node as xml string                        
            string nodeText = "<" + nodeName;   // Wort berechnen
            string s = "";
            if (dic != null)
                foreach (string key in dic.Keys) {
                    if (key == nodeName)    // nodename has been used as inner-value
                        s = dic[key];
                    else
                    if (!string.IsNullOrEmpty(dic[key]))
                        nodeText += " " + key + "=\"" + dic[key] + "\"";
                }
            nodeText += ">";
            if (!string.IsNullOrEmpty(s) && s != "-")         // is this an unary node ?            
                nodeText += s + "</" + nodeName + ">";
            return nodeText;
        }

        /// <summary>
        /// Collects characters up to the first space or '&gt;', skipping every '&lt;'. Example:
        /// `&lt;A id="7"&gt;` gives "A". Text with no space or '&gt;' is returned whole, minus any
        /// '&lt;'.
        /// </summary>
        public static string ExtractNodeNameFromXmlText(string text) {
            if (text == null)
                return null;
            string s = "";
            for (int i = 0; i < text.Length; i++) {
                if (text[i] != '<' && text[i] != ' ' && text[i] != '>')
                    s += text[i];
                else
                if (text[i] == '>' || text[i] == ' ')
                    break;
            }
            return s;
        }

        /// <summary>
        /// Example: `&lt;A id="7" n="x"&gt;5&lt;/A&gt;`. The name is "A"; removing "&lt;A" and
        /// cutting at the first '&gt;' leaves `id="7" n="x"`. Characters gather into a key until
        /// '='; the value is taken between the next pair of quotes, and i jumps to the closing
        /// quote. The result is {id:"7", n:"x"}. A tag with no attributes, such as `&lt;A&gt;`,
        /// leaves '&gt;' at index 0 and returns an empty dictionary. A '&gt;' inside an attribute
        /// value cuts the text short there.
        /// </summary>
        public static Dictionary<string, string> ExtractAttrDicFromXmlText(string text) {       // extract node-name and rest of attributes into separate information
            Dictionary<string, string> attr = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(text)) {
                string name = XmlIO.ExtractNodeNameFromXmlText(text);
                string rest = text.Replace("<" + name, "");
                int index = rest.IndexOf(">");
                if (index <= 0)
                    return attr;
                rest = rest.Substring(0, index);
                rest = rest.Trim();
                string s = "";
                for (int i = 0; i < rest.Length; i++)
                    if (rest[i] != '=')
                        s += rest[i];
                    else {
                        string val = "";
                        int start = rest.IndexOf("\"", i);
                        if (start > 0) {
                            int end = rest.IndexOf("\"", start + 1);
                            if (end > 0) {
                                val = rest.Substring(start + 1, end - start - 1);
                                i = end;
                            }
                        }
                        s = s.Trim();
                        attr.Add(s, val);
                        s = "";
                    }
            }
            return attr;
        }

        #endregion

        #region Node with Attribute

        /// <summary>
        /// The search starts at the root and includes the root itself. From each matching node it
        /// takes the value of the first attribute named attrName. Any error is shown in a message
        /// box, and the values gathered so far are returned.
        /// </summary>
        public static List<string> GetListOfAttributeValues(string xmlcontent, string nodeName, string attrName) {  // extrackts for all nodes with the given name with the given attributes all the values into a list
            List<string> values = new List<string>();
            try {
                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(xmlcontent);
                List<XmlNode> nodes = xdoc.DocumentElement.FindNodesWithAttrName(nodeName, attrName);
                foreach (XmlNode node in nodes)
                    foreach (XmlAttribute attr in node.Attributes)
                        if (attr.Name == attrName) {
                            values.Add(attr.Value);
                            break;
                        }
            }
            catch (Exception e) {
                MessageBox.Show(e.Message);
            }
            return values;
        }

        /// <summary>
        /// The ref list is replaced, not appended to. The method returns true when at least one
        /// value was found.
        /// </summary>
        public static bool ExtractListOfAttributeValues(string xmlcontent, string nodeName, string attrName, ref List<string> values) {      // extrackts for all nodes from the given tree with the given attributes all the values into a list                    
            values = GetListOfAttributeValues(xmlcontent, nodeName, attrName);
            return values.Count > 0;
        }

        /// <summary>
        /// Pre-order, depth-first walk that includes the starting node itself, so a root with the
        /// searched name comes first in the list. With a null list the walk still runs but collects
        /// nothing.
        /// </summary>
        public static void FindNodesByName(this XmlNode node, ref List<XmlNode> foundNodes, string nodeName) { // simple way to look for node by name directly
            if (node == null)
                return;
            if (node.Name == nodeName)  // node without specific attr
                if (foundNodes != null)
                    foundNodes.Add(node);
            foreach (XmlNode subNode in node.ChildNodes)
                FindNodesByName(subNode, ref foundNodes, nodeName);
        }

        /// <summary>
        /// Collects every node named nodeName and keeps those that carry an attrName attribute, in
        /// document order. An empty attrName returns an empty list.
        /// </summary>
        public static List<XmlNode> FindNodesWithAttrName(this XmlNode node, string nodeName, string attrName) { // for a given node search recursively for childnodes with the given attribute
            if (node == null || string.IsNullOrEmpty(attrName))
                return new List<XmlNode>();
            List<XmlNode> foundNodes = new List<XmlNode>();
            if (node == null)
                return foundNodes;
            node.FindNodesByName(ref foundNodes, nodeName);
            if (foundNodes.Count == 0)
                return foundNodes;
            List<XmlNode> subfNode = new List<XmlNode>();
            foreach (XmlNode subNode in foundNodes) // filter by attrName
                foreach (XmlAttribute att in subNode.Attributes)
                    if (att.Name == attrName) {
                        subfNode.Add(subNode);
                        break;
                    }
            return subfNode;
        }

        #endregion

        #region Datagrid

        /// <summary>
        /// The string[] converts to the params object[] through array covariance, so each list
        /// entry fills its own cell of the one new row, in list order, instead of the whole array
        /// filling the first cell.
        /// </summary>
        public static void RowFromList(this DataGridView dgv, List<string> list) {
            if (dgv == null || list == null)
                return;
            string[] row = new string[list.Count];
            int i = 0;
            foreach (string s in list) {
                row[i] = s;
                i++;
            }
            dgv.Rows.Add(row);
        }

        #endregion

        #region Create XML from Dictionary

        /// <summary>
        /// One child element per dictionary key is added under a new envelope root, using the name
        /// cleanup in AppendNodesFromDictionary.
        /// </summary>
        public static XmlDocument CreateXMLDocumentFromDic(        // the dictionary is the nodeName/value pair (the "-" will be removed)
            Dictionary<string, string> dic, string envelope, string namespaceName) {
            XmlDocument xdoc = CreateXmlDocument(envelope, namespaceName);
            xdoc.DocumentElement.AppendNodesFromDictionary(dic);
            return xdoc;
        }

        /// <summary>
        /// allowDuplicate is true, so every entry gets its own wrapper element named elementName,
        /// even though all wrappers share that name. The int keys themselves are not written.
        /// </summary>
        public static XmlDocument CreateXMLDocumentFromDic(        // the sorted dictionary is the list-element for the array around it (to keep the array to be list), then come the nodeName/value pair
            Dictionary<int, Dictionary<string, string>> dic, string envelope, string namespaceName, string elementName) {
            XmlDocument xdoc = CreateXmlDocument(envelope, namespaceName);
            if (dic != null)
                foreach (int id in dic.Keys)
                    xdoc.DocumentElement.AppendNode(HttpUtility.HtmlEncode(elementName), "", true)    // create array element
                        .AppendNodesFromDictionary(dic[id]);
            return xdoc;
        }

        /// <summary>
        /// Each key is cleaned into an element name. RemoveCharsFromTo is applied with the range
        /// '*' to 'z' and the listed characters, ':' and '*' become '_', and a leading digit gets a
        /// '_' prefix because XML names cannot start with a digit; a key that reaches that check as
        /// "1_a" becomes "_1_a". Two keys that clean to the same name share one element through
        /// AppendNode, and the later non-empty value wins.
        /// </summary>
        public static void AppendNodesFromDictionary(this XmlNode node, Dictionary<string, string> dic) {
            if (node == null || dic == null)
                return;
            List<char> removedChars = new List<char>(@"<=>?[\]^`;+,/".ToCharArray());

            foreach (string key in dic.Keys) {
                string k = key.RemoveCharsFromTo('*', 'z', removedChars);
                k = k.Replace(":", "_").Replace("*", "_");
                if (k[0] >= '0' && k[0] <= '9')
                    k = "_" + k;
                node.AppendNode(HttpUtility.HtmlEncode(k), dic[key]);
            }
        }

        #endregion

        #region Get XML-Signature-Block

        /// <summary>
        /// Opens a modal window that renders the text through WebBrowser.DocumentText, so the
        /// content is shown as HTML. Only the button returns OK, which opens FileIO.SaveDialog with
        /// the text converted by AsBytes1252. Closing the window any other way saves nothing.
        /// </summary>
        public static void ShowXml(string title, string xml, bool german = true) {
            using (Form frm = new Form()) {
                frm.Text = title;
                using (WebBrowser wb = new WebBrowser()) {   // Shows the xml as html
                    wb.Dock = DockStyle.Fill;
                    frm.Controls.Add(wb);
                    wb.DocumentText = xml;
                    using (Button btn = new Button()) {
                        btn.Dock = DockStyle.Bottom;
                        btn.Height = 30;
                        btn.Text = german ? "Speichern" : "Save";
                        btn.DialogResult = DialogResult.OK;
                        frm.Controls.Add(btn);
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.Size = new Size(640, 700);
                        if (frm.ShowDialog() == DialogResult.OK)
                            FileIO.SaveDialog(xml.AsBytes1252(), "", "xml", "Save File", null);
                    }
                }
            }
        }

        /// <summary>
        /// Works on raw text, not on a parsed document. The content is split at every occurrence of
        /// nodeName, including occurrences inside values, and each piece that contains
        /// attributeName= gives one value, read from the opening quote up to the next quote.
        /// Example: &lt;N a="1"/&gt;&lt;N a="2"/&gt; with nodeName N and attribute a gives "1" and
        /// "2". Only the first such attribute in each piece counts.
        /// </summary>
        public static List<string> GetListOfSameAttributesByNodename(string xmlcontent, string nodeName, string attributName) {
            List<string> attList = new List<string>();
            if (!string.IsNullOrEmpty(xmlcontent) && !string.IsNullOrEmpty(nodeName) && !string.IsNullOrEmpty(attributName)) {
                string[] content = xmlcontent.Split(new string[] { nodeName }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in content)
                    if (s.Contains(attributName + "=")) {
                        string attval = s.SubstringFrom(attributName + "=\"", true).SubstringTo("\"", true);
                        attList.Add(attval);
                    }
            }
            return attList;
        }

        /// <summary>
        /// Inserts the block just before the first closing tag of lastNodeName, leaving that tag
        /// and the following text after it. When the tag is absent, the content comes back
        /// unchanged, re-encoded as UTF-8.
        /// </summary>
        public static byte[] GetXmlWithAppendedSignatureBlock(string filePath, string lastNodeName, string signatureBlock) {        // append signatureBlock at last position of the XML signatureBlock must be ended with </ds:Signature> end block
            string xmlContent = FileIO.Read(filePath).AsString(Encoding.UTF8);
            string[] bottom = xmlContent.Split(new string[] { "</" + lastNodeName + ">" }, StringSplitOptions.None);
            if (bottom.Length > 1) {
                xmlContent = bottom[0];
                xmlContent += signatureBlock;
                xmlContent += "</" + lastNodeName + ">";
                xmlContent += bottom[1];
            }
            return xmlContent.AsBytes(Encoding.UTF8);
        }

        /// <summary>
        /// The order is file bytes, with the signature block spliced in when one is given, then
        /// root extraction in GetEnvelopedXml, then exclusive canonicalization.
        /// </summary>
        public static byte[] GetTransformedXmlEnvelopedC14(string filePath, string envelopedNodeName, string namespaceName, string signatureBlock = null) {                          // transform naked xml (with appended signature block) into canonical c14n                       
            return XmlIO.GetExclusiveC14Xml(XmlIO.GetEnvelopedXml((signatureBlock == null) ? FileIO.Read(filePath) : XmlIO.GetXmlWithAppendedSignatureBlock(filePath, envelopedNodeName, signatureBlock), envelopedNodeName, namespaceName));
        }

        /// <summary>
        /// Runs the whitespace and namespace post-processing after canonicalization, so its changes
        /// are not undone by the canonicalizer.
        /// </summary>
        public static byte[] TransformToCanonical(string filePath, string envelopedNodeName, string namespaceName, string signatureBlock = null) {
            return XmlIO.PostProcessRemoveLfTabSpace(XmlIO.GetTransformedXmlEnvelopedC14(filePath, envelopedNodeName, namespaceName, signatureBlock), namespaceName);
        }

        /// <summary>
        /// Null or empty input returns null. The text is trimmed to start at the opening root tag
        /// and to end at its closing tag. When namespaceName appears nowhere in the remaining text,
        /// the opening is rebuilt with xmlns set to namespaceName.
        /// </summary>
        public static byte[] GetEnvelopedXml(byte[] input, string envelopeNodeName, string namespaceName) {      // catch xml content between <envelope NAMESPACE> and </envelope> and insert the namespace
            if (input.IsNullOrEmpty())
                return null;
            string xml = input.AsString(Encoding.UTF8);
            xml = xml.SubstringFrom("<" + envelopeNodeName, false);     // remove stuff like xml declaration and doctype before the root element (namespace has been respected previously)
            if (!xml.Contains(namespaceName))
                xml = "<" + envelopeNodeName + " xmlns=\"" + namespaceName + "\"" + xml.SubstringFrom("<" + envelopeNodeName, true);
            xml = xml.SubstringTo("</" + envelopeNodeName + ">", false);     // remove stuff like Nachricht-Anhang after the root element
            return xml.AsBytes(Encoding.UTF8);
        }

        /// <summary>
        /// The constructor argument false makes the transform leave out comments. LoadInput parses
        /// the stream, and the output stream is copied out with ToArray. Null or empty input
        /// returns null.
        /// </summary>
        public static byte[] GetExclusiveC14Xml(byte[] input) {                 // c14n exclusive http://www.w3.org/2001/10/xml-exc-c14n#
            if (input.IsNullOrEmpty())
                return null;
            byte[] output = null;
            using (MemoryStream sin = new MemoryStream(input)) {
                XmlDsigExcC14NTransform c14 = new XmlDsigExcC14NTransform(false);
                c14.Algorithm = SignedXml.XmlDsigExcC14NTransformUrl;
                c14.LoadInput(sin);
                output = ((MemoryStream)c14.GetOutput(typeof(Stream))).ToArray();
            }
            return output;
        }

        /// <summary>
        /// The result is always the 32-byte SHA-256 digest of the whole input array.
        /// </summary>
        public static byte[] GetSHA256Hash(byte[] input) {      // returns the hash code of the byte array
            return SHA256.Create().ComputeHash(input);
        }

        /// <summary>
        /// Line feeds with their indentation are removed first, then tabs. The xmlns value of the
        /// first tag is read, and every occurrence of that text is deleted from the whole document.
        /// Finally the namespace is written again in front of the Id attribute found by XMLGetId.
        /// </summary>
        public static byte[] PostProcessRemoveLfTabSpace(byte[] c14xml, string namespaceName) {
            string xmlsg = c14xml.AsString(Encoding.UTF8);
            xmlsg = XMLRemoveLFAndSpace(xmlsg);
            xmlsg = XMLRemoveTabspace(xmlsg);
            string nsvalue = xmlsg.SubstringTo(">", true).SubstringFrom("xmlns=", false).SubstringTo("\"", 2);
            if (!nsvalue.IsNullOrEmpty())
                xmlsg = xmlsg.Replace(nsvalue, "");
            xmlsg = XMLAddNamespaceBeforeId(xmlsg, XMLGetId(xmlsg), namespaceName);    // add namespace to canonicalization
            return xmlsg.AsBytes(Encoding.UTF8);
        }

        /// <summary>
        /// The element span found through SubstringFrom and SubstringTo is removed, and every
        /// identical copy of that exact text goes with it.
        /// </summary>
        public static string XMLCleanup(this string xml, string elementToRemove) {
            return xml.Replace(xml.SubstringFrom("<" + elementToRemove, false).SubstringTo("</" + elementToRemove + ">", false), "");
        }

        /// <summary>
        /// Only the first Id attribute in the text is used.
        /// </summary>
        private static string XMLGetId(string xml) {
            return xml.SubstringFrom("Id=\"", true).SubstringTo("\"", true);
        }

        private static string XMLRemoveLFAndSpace(string xml) {
            // Patterns run from twelve spaces down to none; shorter patterns first would consume
            // the newline and leave spaces behind. Deeper indentation keeps its extra spaces: a
            // newline followed by fourteen spaces loses the newline and twelve spaces, and two
            // spaces remain.
            return xml.Replace("\n            ", "").Replace("\n           ", "").Replace("\n          ", "").Replace("\n         ", "").Replace("\n        ", "").Replace("\n       ", "").Replace("\n      ", "").Replace("\n     ", "").Replace("\n    ", "").Replace("\n   ", "").Replace("\n  ", "").Replace("\n ", "").Replace("\n", "");
        }

        private static string XMLRemoveTabspace(string xml) {
            // Every tab is removed, including tabs inside text and attribute values.
            return xml.Replace("\t", "");
        }

        // ID Block 
        private static string XMLMakeIdBlock(string id) {
            return "Id=\"" + id + "\"";
        }

        private static string XMLMakeAttributBlock(string key, string name) {
            return key + "=\"" + name + "\"";
        }

        private static string XMLAddNamespaceBeforeId(string xml, string id, string ns) {
            // Replaces every occurrence where the Id attribute comes directly before '>'. Example:
            // with id "x" and ns "urn:a", <Sig Id="x"> becomes <Sig xmlns="urn:a" Id="x">.
            return xml.Replace(XMLMakeIdBlock(id) + ">", XMLMakeAttributBlock("xmlns", ns) + " " + XMLMakeIdBlock(id) + ">");
        }

        #endregion
    }
}
