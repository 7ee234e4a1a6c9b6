using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdeVik
{
    /// <summary>
    /// Erweiterungsmethoden für TreeNode
    /// </summary>
    public static class ExtensionTreeNode
    {
        #region Public

        /// <summary>
        /// Liefert den ersten Node, dessen Checked-Status auf false eingestellt ist
        /// sonst null.
        /// </summary>
        /// <param name="tcol">Die Collection</param>
        /// <returns>Der TreeNode</returns>
        public static TreeNode NextNotChecked(this TreeNodeCollection tcol)
        {
            if (tcol != null)
            {
                foreach (TreeNode node in tcol)
                {
                    if (node.Checked == false)
                    {
                        return node;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Liefert den ersten Node, dessen ImageIndex nicht auf 1 eingestellt ist
        /// sonst null.
        /// </summary>
        /// <param name="tcol">Die Collection</param>
        /// <returns>Der TreeNode</returns>
        public static TreeNode NextUntested(this TreeNodeCollection tcol)
        {
            if (tcol != null)
            {
                foreach (TreeNode node in tcol)
                {
                    // ImageIndex 1 marks a tested node, and ResetImageIndex sets every node back
                    // to 0.
                    if (node.ImageIndex != 1)
                    {
                        return node;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Zählt rekursiv die Vorkommen in der Node.Nodes-Collection.
        /// </summary>
        /// <param name="node">Die Node</param>
        /// <param name="nodeToCount">Gleiche Node wie zu finden</param>
        /// <param name="count">Anzahl der gleichen Namen</param>
        /// <param name="rekursiv">rekursiv in den Nodes suchen</param>
        public static void CountNode(this TreeNode node, TreeNode nodeToCount, ref int count, bool rekursiv)
        {
            if (nodeToCount == null)
            {
                return;
            }

            node.CountNodeByToolTip(nodeToCount.ToolTipText, ref count, rekursiv);
        }

        /// <summary>
        /// Zählt rekursiv die Vorkommen in der Node.Nodes-Collection.
        /// </summary>
        /// <param name="node">Die Node</param>
        /// <param name="toolTipText">ToolTipText welcher zu finden ist</param>
        /// <param name="count">Anzahl der gleichen Namen</param>
        /// <param name="rekursiv">rekursiv in den Nodes suchen</param>
        public static void CountNodeByToolTip(this TreeNode node, string toolTipText, ref int count, bool rekursiv)
        {
            if (node == null)
            {
                return;
            }

            if (node.ToolTipText == toolTipText)
            {
                count++;
            }

            // In both modes node itself is counted. Without recursion, only its direct children
            // are counted as well.
            if (rekursiv)
            {
                foreach (TreeNode tree in node.Nodes)
                {
                    tree.CountNodeByToolTip(toolTipText, ref count, rekursiv);
                }
            }
            else
            {
                foreach (TreeNode tree in node.Nodes)
                {
                    if (tree.ToolTipText == toolTipText)
                    {
                        count++;
                    }
                }
            }
        }

        /// <summary>
        /// Zählt die Nodes mit gleichen Namen auf derselben Eben im Parent.Nodes.
        /// </summary>
        /// <param name="node">Die Node</param>
        /// <param name="parentNode">aktueller Node</param>
        /// <param name="nodeIndex">Die Position des eigentlichen Nodes</param>
        /// <returns>Die Anzahl der Nodes</returns>
        public static int CountSameNodeInParent(this TreeNode node, TreeNode parentNode, out int nodeIndex)
        {
            int count = 0;
            nodeIndex = 0;

            if (node == null || parentNode == null)
            {
                return count;
            }

            foreach (TreeNode tree in parentNode.Nodes)
            {
                if (tree.ToolTipText == node.ToolTipText)
                {
                    count++;
                    if (tree.Name == node.Name)
                    {
                        // nodeIndex is the 1-based rank among siblings sharing the ToolTipText. It
                        // stays 0 when no sibling has the same Name.
                        nodeIndex = count;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Findet im Baum node ein Tree mit dem Namen des zu suchenen Node toToukNode
        /// und gibt es index. Tritt zum ersten mal der zu findenden Name im Baum auf
        /// wird die Node an der Positon 0 ausgegeben.
        /// </summary>
        /// <param name="node">Der Baum in welchem gesucht werden soll</param>
        /// <param name="indexToFind">zml Anzahl der Nodes zum Toolthi..</param>
        /// <param name="toolTipText">Der Text des ToolTips</param>
        /// <returns>Die Node oder null</returns>
        public static TreeNode GetNodeByIndex(this TreeNode node, uint indexToFind, string toolTipText)
        {
            List<TreeNode> all = new List<TreeNode>();
            node.FindNodesByToolTipText(ref all, toolTipText);
            TreeNode ret = null;
            long diff = long.MaxValue;

            foreach (TreeNode t in all)
            {
                int index = 0;
                node.GetNodeIndex(t.Name, ref index);

                // The subtraction mixes uint and int, so C# widens both to long and the delta
                // cannot wrap. Example: candidates at positions 3, 7 and 12 with indexToFind 8
                // give deltas 5, 1 and 4, so the loop stops at 12 and returns the node at 7.
                long delta = Math.Abs(indexToFind - index);

                // Das Array all ist aufsteigen nach Index sortiert.
                // Sobald das Delta steigt, kann abgebrochen werden
                if (diff <= delta)
                {
                    break;
                }

                diff = delta;
                ret = t;
            }

            return ret;
        }

        /// <summary>
        /// Findet den Index eines TreeNodes und gibt diesen als Parameter zurück.
        /// Es wird rekursiv gesucht.
        /// </summary>
        /// <param name="node">TreeNode welcher durchsucht wird</param>
        /// <param name="name">Name des zu findenen Nodes</param>
        /// <param name="nodeIndex">Index</param>
        /// <returns>True wenn suche erfolgreich</returns>
        public static bool GetNodeIndex(this TreeNode node, string name, ref int nodeIndex)
        {
            if (node != null)
            {
                if (node.Name == name)
                {
                    return true;
                }

                foreach (TreeNode child in node.Nodes)
                {
                    // Every visited child increments the counter before it is searched, so the
                    // result is the pre-order position with the start node at 0. Example: a root
                    // with children A (which has child A1) and B gives A=1, A1=2 and B=3. The
                    // counter also keeps the counts from subtrees that were searched without a
                    // hit.
                    nodeIndex++;
                    if (child.GetNodeIndex(name, ref nodeIndex) == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Findet den Index eines TreeNodes im XML-Code und gibt diesen als Parameter zurück.
        /// Es wird rekursiv gesucht.
        /// Dabei ist die unterschiedlichen Struktur von leeren und nicht leeren Elementen zu beachten.
        /// </summary>
        /// <param name="node">TreeNode welcher durchsucht wird</param>
        /// <param name="name">Name des zu findenen Nodes</param>
        /// <param name="nodeIndex">Index</param>
        /// <returns>True wenn suche erfolgreich</returns>
        public static bool GetXMLNodeIndex(this TreeNode node, string name, ref int nodeIndex)
        {
            if (node != null)
            {
                if (node.Name == name)
                {
                    return true;
                }

                foreach (TreeNode child in node.Nodes)
                {
                    nodeIndex++;
                    // A Tag that is null or is not a Dictionary<string,string> throws here.
                    System.Collections.Generic.Dictionary<string, string> dic = (Dictionary<string, string>)child.Tag;

                    // An entry whose only dictionary key equals the child's ToolTipText counts as
                    // one extra line. Any other entry counts as two, one for the opening tag and
                    // one for the closing tag. Together with the increment above, a child
                    // therefore adds 2 or 3 to the index.
                    if (dic.Count == 1 && dic.ContainsKey(child.ToolTipText) == true)
                    {
                        // ToolTipText<Wert>
                        // Zeile 1
                        // Zeile 2
                        nodeIndex += 1;
                    }
                    else
                    {
                        // ToolTipText attributVar="TQS_1_2#580400" attribut2="Xyz">
                        // Zeile 1
                        // Zeile 2
                        //</ToolTipText>
                        nodeIndex += 2;
                    }

                    if (child.GetXMLNodeIndex(name, ref nodeIndex) == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// Zählt rekursiv die nach ToolTipText in der Nodes-Collection und
        /// gibt dabei in einer Dictionary aus.
        /// </summary>
        /// <param name="node">der Baum</param>
        /// <param name="stats">Key : ToolTiptText, Value : Anzahl = 0</param>
        public static void StatCountNodes(this TreeNode node, ref Dictionary<string, int> stats)
        {
            if (node == null || stats == null)
            {
                return;
            }

            stats.IncValue(node.ToolTipText, 1);
            foreach (TreeNode tree in node.Nodes)
            {
                tree.StatCountNodes(ref stats);
            }
        }

        /// <summary>
        /// Ändern des Names der Node.
        /// </summary>
        public static void ChangeNodeName(this TreeNode node)
        {
            if (node == null)
            {
                return;
            }

            // The GUID suffix makes Name unique, so Nodes.Find(name, true) hits a single node.
            // Name still begins with ToolTipText, which Update, UpdateByName and UpdateByNode rely
            // on when they rename by string replacement.
            node.Name = node.ToolTipText + System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Ändern der Namen der gesamten Nodeversion
        /// </summary>
        public static void ChangeNodeNameRekursiv(this TreeNode node)
        {
            if (node == null)
            {
                return;

            }

            node.Name = node.ToolTipText + System.Guid.NewGuid().ToString();
            foreach (TreeNode childNode in node.Nodes)
            {
                childNode.ChangeNodeNameRekursiv();
            }
        }

        /// <summary>
        /// Kopiert die gesamte Nodeversion
        /// </summary>
        /// <returns>Die neue Node mit neuen Namen</returns>
        public static TreeNode CopyNode(this TreeNode node)
        {
            if (node == null)
            {
                return null;
            }

            // Clone copies the whole subtree with its names. Renaming every node keeps the copy
            // from being found by Find together with the original.
            TreeNode nodeCpy = (TreeNode)node.Clone();
            nodeCpy.ChangeNodeNameRekursiv();
            return nodeCpy;
        }

        /// <summary>
        /// Sortiert die ChildNodes einer Node nach der Sortierliste.
        /// </summary>
        /// <param name="node">die Node</param>
        /// <param name="orderList">die Sortierliste</param>
        /// <param name="rekursiv">Rekursiv sortieren.</param>
        public static void SortNodeByList(this TreeNode node, List<string> orderList, bool rekursiv)
        {
            if (node == null || orderList == null)
            {
                return;
            }

            foreach (string sortElem in orderList)
            {
                foreach (TreeNode child in node.Nodes)
                {
                    // StartsWith matches the name prefix, which is the ToolTipText followed by a
                    // GUID, so a list entry catches every element of that name and also any longer
                    // name with the same prefix. Only the first matching child per entry is moved.
                    if (child.Name.StartsWith(sortElem) == true)
                    {
                        string sCh1Name = child.Name;
                        TreeNode tmpTreeNode = (TreeNode)child.Clone();

                        // The clone is inserted and the original removed, so the node keeps its
                        // Name but is a new object. Outside references to the old child no longer
                        // point into the tree.
                        child.Remove();
                        tmpTreeNode.Name = sCh1Name;
                        tmpTreeNode.ExpandAll();

                        // Each moved child is inserted at position 0, so the last list entry ends
                        // up first. Example: the list [a, b] yields b, a, followed by the rest.
                        node.Nodes.Insert(0, tmpTreeNode);
                        // The collection was just changed, so enumeration must stop here.
                        break;
                    }
                }
            }

            if (rekursiv == true)
            {
                foreach (TreeNode child1 in node.Nodes)
                {
                    child1.SortNodeByList(orderList, true);
                }
            }
        }

        /// <summary>
        /// Sortiert die ChildNodes einer Node nach dem Text.
        /// </summary>
        /// <param name="node">die Node</param>
        /// <param name="rekursiv">Rekursiv sortieren.</param>
        public static void SortNodeByText(this TreeNode node, bool rekursiv)
        {
            if (node != null)
            {
                foreach (TreeNode child1 in node.Nodes)
                {
                    foreach (TreeNode child2 in node.Nodes)
                    {
                        // The nodes before child1 are already sorted; child1 goes before the
                        // first of them with a greater text.
                        if (child2 == child1)
                        {
                            break;
                        }
                        if (string.Compare(child2.Text, child1.Text) > 0)
                        {
                            string sCh1Name = child1.Name;
                            TreeNode tmpTreeNode = (TreeNode)child1.Clone();

                            child1.Remove();
                            tmpTreeNode.Name = sCh1Name;
                            tmpTreeNode.ExpandAll();

                            node.Nodes.Insert(child2.Index, tmpTreeNode);
                            // Leaving the inner loop is required because Nodes was changed during
                            // enumeration.
                            break;
                        }
                    }
                }

                if (rekursiv == true)
                {
                    foreach (TreeNode child in node.Nodes)
                    {
                        child.SortNodeByText(true);
                    }
                }
            }
        }

        /// <summary>
        /// Prüft ob das übergebene Textelement im ToolTip eine TreeNodes gefunden wird
        /// </summary>
        /// <param name="nodes">TreeNodes</param>
        /// <param name="text">der gesuchter Inhalt im ToolTip</param>
        /// <returns>wenn vorhanden True, ansonsen False</returns>
        public static bool ContainsToolTip(this TreeNodeCollection nodes, string text)
        {
            if (nodes != null)
            {
                foreach (TreeNode treeNode in nodes)
                {
                    if (treeNode.ToolTipText.Equals(text) == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Findet in den ChildNodes der Node,den TreeNode mit dem übergebenen Textelement im ToolTip.
        /// </summary>
        /// <param name="node">TreeNode</param>
        /// <param name="text">der gesuchter Inhalt im ToolTip</param>
        /// <returns>wenn gefunden den TreeNode sonst null</returns>
        public static TreeNode FindChildByToolTipText(this TreeNode node, string text)
        {
            TreeNode childNode = null;
            if (node != null)
            {
                foreach (TreeNode child in node.Nodes)
                {
                    if (child.ToolTipText == text)
                    {
                        childNode = child;
                        break;
                    }
                }
            }

            return childNode;
        }

        /// <summary>
        /// Findet den übergebenen Parent.
        /// </summary>
        /// <param name="node">der Ausgangsnode</param>
        /// <param name="parentName">der Name des Parents oder null</param>
        /// <returns>den gefundenen Parent oder null</returns>
        public static TreeNode FindNextParent(this TreeNode node, string parentName)
        {
            if (node == null)
            {
                return null;
            }

            // The search starts at the parent, so node itself is never returned. The result is
            // null when no ancestor matches.
            TreeNode parent = node.Parent;

            while (parent != null)
            {
                if (parent.ToolTipText == parentName)
                {
                    break;
                }

                parent = parent.Parent;
            }

            return parent;
        }

        /// <summary>
        /// Findet einem gleichen Node wie node im TreeNodes und gibt es zurück.
        /// </summary>
        /// <param name="n">der Node aus dem gesucht wird</param>
        /// <param name="node">der zu findende Node</param>
        /// <param name="index">der index von mehreren identischen Nodes</param>
        /// <returns>der Node sonst null</returns>
        public static TreeNode FindNode(this TreeNode n, TreeNode node, int index = 0)
        {
            if (node == null)
            {
                return null;
            }
            return n.FindNodeByName(node.Name, index);
        }

        /// <summary>
        /// Findet einem gleichen Node.Namen wie name im TreeNode und gibt es zurück.
        /// </summary>
        /// <param name="node">der Node aus dem gesucht wird</param>
        /// <param name="name">der Name der zu findenden Node</param>
        /// <param name="index">der index von mehreren identischen Nodes</param>
        /// <returns>der Node sonst null</returns>
        public static TreeNode FindNodeByName(this TreeNode node, string name, int index = 0)
        {
            if (node == null)
            {
                return null;
            }

            // Find searches only the descendants, so node itself is never returned.
            TreeNode[] nodes = node.Nodes.Find(name, true);

            if (nodes == null || nodes.Length <= index)
            {
                return null;
            }

            return nodes[index];
        }

        /// <summary>
        /// Findet einem gleichen TreeNode.ToolTipText wie text im TreeNodes und gibt es zurück.
        /// </summary>
        /// <param name="node">der Node aus dem gesucht wird</param>
        /// <param name="text">der gleiche Text in TreeNode.ToolTipText</param>
        /// <param name="index">der index von mehreren identischen Nodes</param>
        /// <returns>der Node sonst null</returns>
        public static TreeNode FindNodeByToolTipText(this TreeNode node, string text, int index = 0)
        {
            if (node == null)
            {
                return null;
            }

            List<TreeNode> nodes = new List<TreeNode>();
            node.FindNodesByToolTipText(ref nodes, text);
            if (nodes.Count <= index)
            {
                return null;
            }

            return nodes[index];
        }

        /// <summary>
        /// Findet die gleiche TreeNodes wie node im TreeNodes und gibt es zurück.
        /// </summary>
        /// <param name="node">aus welchem der Name gesucht wird</param>
        /// <param name="foundNodes">Liste mit den gefundenen Nodes</param>
        /// <param name="text">der gleiche Text in TreeNode.ToolTipText</param>
        public static void FindNodesByToolTipText(this TreeNode node, ref List<TreeNode> foundNodes, string text)
        {
            if (node == null || foundNodes == null)
            {
                return;
            }

            // The start node is included, and the hits are collected in pre-order.
            if (node.ToolTipText == text)
            {
                foundNodes?.Add(node);
            }

            foreach (TreeNode n in node.Nodes)
            {
                n.FindNodesByToolTipText(ref foundNodes, text);
            }
        }

        /// <summary>
        /// Findet die gleiche TreeNodes wie node im TreeNodes und gibt es zurück.
        /// </summary>
        /// <param name="node">aus welchem der Name gesucht wird</param>
        /// <param name="toolTipText">der gleiche Text in TreeNode.ToolTipText</param>
        /// <param name="textToFind">Text im Attribut</param>
        /// <returns></returns>
        public static List<TreeNode> FindNodesContainsText(this TreeNode node, string toolTipText, string textToFind)
        {
            List<TreeNode> allNodes = new List<TreeNode>();
            if (node == null)
            {
                return allNodes;
            }

            node.FindNodesByToolTipText(ref allNodes, toolTipText);
            if (allNodes.Count == 0)
            {
                return allNodes;
            }

            List<TreeNode> nodesLst = new List<TreeNode>();
            foreach (TreeNode n in allNodes)
            {
                if (n.Text.Contains(textToFind))
                {
                    nodesLst.Add(n);
                }
            }

            return nodesLst;
        }

        /// <summary>
        /// Findet die gleiche TreeNodes wie node im TreeNodes und gibt es zurück.
        /// </summary>
        /// <param name="node">aus welchem der Name gesucht wird</param>
        /// <param name="toolTipText">der gleiche Text in TreeNode.ToolTipText</param>
        /// <param name="attrValue">Attributvariable im Attribut</param>
        /// <returns></returns>
        public static List<TreeNode> FindNodesWithAttrValue(this TreeNode node, string toolTipText, string attrValue)
        {
            if (node == null || string.IsNullOrEmpty(attrValue))
            {
                return new List<TreeNode>();
            }

            // The search pattern is ="value", which matches that value in any attribute. Example:
            // attrValue 5 matches both x="5" and y="5".
            string sSueche = "=\"" + attrValue + "\"";
            return node.FindNodesContainsText(toolTipText, sSueche);
        }

        /// <summary>
        /// Findet die gleiche TreeNodes wie node im TreeNodes und gibt es zurück.
        /// </summary>
        /// <param name="list">Liste mit den Nodes, in welchem gesucht wird</param>
        /// <param name="toolTipText">der gleiche Text in TreeNode.ToolTipText</param>
        /// <param name="attrValue">Attributvariable im Attribut</param>
        /// <returns></returns>
        public static List<TreeNode> FindNodesWithAttrValue(this List<TreeNode> list, string toolTipText, string attrValue)
        {
            List<TreeNode> nodesLst = new List<TreeNode>();
            if (list == null || string.IsNullOrEmpty(attrValue))
            {
                return nodesLst;
            }
            foreach (TreeNode n in list)
            {
                string sSueche = "=\"" + attrValue + "\"";
                foreach(TreeNode nFound in n.FindNodesContainsText(toolTipText, sSueche))
                {
                    nodesLst.Add(nFound);
                }
            }

            return nodesLst;
        }

        /// <summary>
        /// Findet als Parent den TreeNode der nicht den gesuchten pparentName als Parent hat
        /// </summary>
        /// <param name="node">der node, ab welchem gesucht wird</param>
        /// <param name="parentName">der Name des Parents</param>
        /// <param name="pparentName">der PPArent für den Parent</param>
        /// <returns></returns>
        public static List<TreeNode> FindParentByPParent(this TreeNode node, string parentName, string pparentName)
        {
            List<TreeNode> nodesLst = new List<TreeNode>();
            if(node == null)
            {
                return nodesLst;
            }

            node.FindNodesByToolTipText(ref nodesLst, parentName);
            // Filtering applies only when more than one node matches and pparentName is given. A
            // single match is returned without checking its parent.
            if (nodesLst.Count > 1 && string.IsNullOrEmpty(pparentName) == false)
            {
                List<TreeNode> nodesLstFound = new List<TreeNode>();
                foreach (TreeNode nFound in nodesLst)
                {
                    if(nFound.Parent != null)
                    {
                        if (nFound.Parent.ToolTipText == pparentName)
                        {
                            nodesLstFound.Add(nFound);
                        }
                    }
                }
                nodesLst = nodesLstFound;
            }

            return nodesLst;
        }

        /// <summary>
        /// Findet in den ParentNodes der Node,den TreeNode mit dem übergebenen Textelement im ToolTip.
        /// </summary>
        /// <param name="node">Der gegebene Node</param>
        /// <param name="text">der gesuchter Inhalt im ToolTip</param>
        /// <returns>der TreeNode wenn gefunden oder null</returns>
        public static TreeNode FindParentByToolTipText(this TreeNode node, string text)
        {
            if (node == null || node.Parent == null)
            {
                return null;
            }

            if (node.Parent.ToolTipText == text)
            {
                return node.Parent;
            }

            return node.Parent.FindParentByToolTipText(text);
        }

        /// <summary>
        /// Bereinigt die aus einem TreeNode.Text gelesene Dictionary vor dem recreate eines TreeNode.Texts
        /// </summary>
        /// <param name="node">der TreeNode</param>
        /// <returns>Der bereinigte Text</returns>
        public static string FormatNodeTextToXMLSpecialCharacters(this TreeNode node)
        {
            if (node == null)
            {
                return null;
            }

            Dictionary<string, string> dic = node.ToDictionary();
            Dictionary<string, string> dicOut = new Dictionary<string, string>();

            bool tagsChanged = false;
            string sCh;
            foreach (string key in dic.Keys)
            {
                sCh = dic[key];
                // '&' is escaped first so that the entities added for '<' and '>' are not escaped
                // again. Each character is skipped when its entity already occurs anywhere in the
                // value, and '&' also when "&lt;" or "&gt;" does. Because of that, a value holding
                // both a raw '&' and an entity keeps the raw '&'. Example: a&b<c becomes a&amp;b&lt;c.
                if (sCh.Contains("&") == true && sCh.Contains("&amp;") == false && sCh.Contains("&lt;") == false && sCh.Contains("&gt;") == false)
                {
                    sCh = sCh.Replace("&", "&amp;");
                    tagsChanged = true;
                }
                if (sCh.Contains("<") == true && sCh.Contains("&lt;") == false)
                {
                    sCh = sCh.Replace("<", "&lt;");
                    tagsChanged = true;
                }
                if (sCh.Contains(">") == true && sCh.Contains("&gt;") == false)
                {
                    sCh = sCh.Replace(">", "&gt;");
                    tagsChanged = true;
                }
                dicOut.Add(key, sCh);
            }

            // The text is rebuilt only when some value changed. Otherwise the original Text,
            // including its formatting, is returned unchanged.
            if (tagsChanged == true)
            {
                return XmlIO.CreateNodeText(node.ToolTipText, dicOut);
            }
            return node.Text;
        }

        /// <summary>
        /// Prüft, ob der Text Sonderzeichen enthält.
        /// </summary>
        /// <param name="node">zu prüfende node</param>
        /// <returns>Sonderzeichen -> true</returns>
        public static bool HasUmlaut(this TreeNode node)
        {
            if (node == null)
            {
                return false;
            }
            string sCh = node.Text;
            int length = sCh.Length;
            bool bUml = false;

            for (int i = 0; i < length; i++)
            {
                // Only these four lowercase code points are tested, so uppercase umlauts do not
                // count.
                if (sCh[i] == (char)228 ||     // ä
                    sCh[i] == (char)246 ||     // ö
                    sCh[i] == (char)252 ||     // ü
                    sCh[i] == (char)223)       // ß
                {
                    bUml = true;
                    break;
                }
            }

            return bUml;
        }

        /// <summary>
        /// Neuerstellen einer TreeNode mit geändertem Name(ToolTipText).
        /// </summary>
        /// <param name="nameNeu">neuer Name des TreeNodes beim Anlegen in TreeNode.Text</param>
        /// <param name="dic">neue Dictionary aus node.ToDictionary() ev mit geänderten Werten.</param>
        /// <returns>der neu erstellte TreeNode</returns>
        public static TreeNode RecreateNode(this TreeNode node, string nameNeu, Dictionary<string, string> dic)
        {
            if (node == null)
            {
                return null;
            }

            // The replacement is appended at the end of the parent's Nodes, so the node's position
            // among its siblings changes. The children are copied with new names, and the old ones
            // leave together with the old node.
            TreeNode nodeReCreated = CreateTreeNode(nameNeu, dic);
            foreach (TreeNode childNode in node.Nodes)
            {
                nodeReCreated.Nodes.Add(childNode.CopyNode());
            }

            TreeNode parent = node.Parent;
            node.Remove();
            // This requires a parent, so Normalize and RemoveSpace do not call it on the root.
            parent.Nodes.Add(nodeReCreated);

            return nodeReCreated;
        }

        /// <summary>
        /// Neuerstellen einer TreeNode mit geändertem Dictionary.
        /// </summary>
        /// <param name="node">zu ändernder TreeNode</param>
        /// <param name="key">Änderungselement</param>
        /// <param name="value">Wert des Elements</param>
        public static void RecreateNodeValues(this TreeNode node, string key, string value)
        {
            if (node == null)
            {
                return;
            }
            // The Tag dictionary is modified in place, so any other node sharing this Tag sees the
            // change as well. An empty or null value removes the key instead of storing it.
            Dictionary<string, string> dic = (Dictionary<string, string>)node.Tag;

            if (dic.ContainsKey(key))
            {
                if (string.IsNullOrEmpty(value))
                {
                    dic.Remove(key);
                }
                else
                {
                    dic[key] = value;
                }
            }
            else if(string.IsNullOrEmpty(value) == false)
            {
                dic.Add(key, value);
            }

            // A node with a parent is replaced by a renamed copy appended at the end of the
            // parent's list. A root node is updated in place.
            if (node.Parent != null)
            {
                TreeNode newNode = node.CopyNode();
                newNode.Text = XmlIO.CreateNodeText(newNode.ToolTipText, dic);
                newNode.Tag = dic;
                TreeNode parent = node.Parent;
                node.Remove();
                parent.Nodes.Add(newNode);
            }
            else
            {
                node.Text = XmlIO.CreateNodeText(node.ToolTipText, dic);
                node.Tag = dic;
            }
        }


        /// <summary>
        /// Ersetzt im Node.Text diee Zeichenkette.suche mit Zeichenkette ersetze.
        /// </summary>
        /// <param name="suche"></param>
        /// <param name="ersetze"></param>
        public static void ReplaceText(this TreeNode node, string suche, string ersetze)
        {
            if (node == null || string.IsNullOrEmpty(suche))
            {
                return;
            }

            node.Update(node.Text.Replace(suche, ersetze));
        }

        /// <summary>
        /// Aktualisiert die TreeNode.Text - die Dictionary mit den gelesenen Daten.
        /// </summary>
        /// <param name="node">der zu verwendete TreeNode</param>
        /// <param name="text">der gelesene zu verwendende Text</param>
        public static void Update(this TreeNode node, string text)
        {
            if (node == null || string.IsNullOrEmpty(text))
            {
                return;
            }

            // Text without both '<' and '>' is ignored, so the node keeps its old state.
            if(text.Contains('<') == false ||text.Contains('>') == false)
            {
                return;
            }

            string nameAlt = node.ToolTipText;
            // Text must be set before GetNodeNameFromText, which reads it.
            node.Text = text;
            string nameNeu = node.GetNodeNameFromText();
            node.ToolTipText = nameNeu;
            // Only the element-name part of Name is replaced, and the GUID suffix is kept. If the
            // old ToolTipText does not occur in Name, Name stays unchanged.
            node.Name = node.Name.Replace(nameAlt, nameNeu);
            node.Tag = node.ToDictionary();
        }

        /// <summary>
        /// Ändert die Node nur auf ein gleichen ToolTipText.
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="neuerName">der neue Name</param>
        public static void UpdateByName(this TreeNode node, string neuerName)
        {
            if (node == null)
            {
                return;
            }

            // Replace affects every occurrence in Text, including matches inside attribute values
            // or the element value.
            node.Text = node.Text.Replace(node.ToolTipText, neuerName);
            // This uses the old ToolTipText, so it must run before the next line changes it.
            node.Name = node.Name.Replace(node.ToolTipText, neuerName);
            node.ToolTipText = neuerName;
            node.Tag = node.ToDictionary();
        }

        /// <summary>
        /// Ändert die Node nur auf ein gleichen ToolTipText.
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="nodeFrom">Node</param>
        public static void UpdateByNode(this TreeNode node, TreeNode nodeFrom)
        {
            if (node == null || nodeFrom == null)
            {
                return;
            }

            node.Name = node.Name.Replace(node.ToolTipText, nodeFrom.ToolTipText);
            node.Text = nodeFrom.Text;
            node.ToolTipText = nodeFrom.ToolTipText;
            // Tag is assigned by reference, so both nodes then share one dictionary.
            node.Tag = nodeFrom.Tag;
        }

        /// <summary>
        /// Ändert eine Dictionary aus der Node.Tag.
        /// </summary>
        /// <param name="node">der zu verwendete TreeNode</param>
        /// <param name="key">Änderungselement</param>
        /// <param name="value">Wert des Elements</param>
        public static void UpdateNodeValues(this TreeNode node, string key, string value)
        {
            if (node == null)
            {
                return;
            }
            // The values come from re-parsing Text, not from Tag, so earlier in-place Tag edits
            // are ignored. The node stays at its position.
            Dictionary<string, string> dic = node.ToDictionary();

            if (dic.Keys.Contains(key))
            {
                if (string.IsNullOrEmpty(value))
                {
                    dic.Remove(key);
                }
                else
                {
                    dic[key] = value;
                }
            }
            else if (string.IsNullOrEmpty(value) == false)
            {
                dic.Add(key, value);
            }

            node.Text = XmlIO.CreateNodeText(node.ToolTipText, dic);
            node.Tag = dic;
        }

        /// <summary>
        /// Einen neuen Knoten hinzufügen.
        /// </summary>
        /// <param name="name">der Name des Knotens</param>
        /// <param name="dic">die Dictionary mit Key und Values</param>
        public static TreeNode AppendTreeNode(this TreeNode node, string name, Dictionary<string, string> dic)
        {
            if (node == null)
            {
                return null;
            }

            TreeNode n = CreateTreeNode(name, dic);
            node.Nodes.Add(n);

            return n;
        }

        /// <summary>
        /// Einen neuen Knoten hinzufügen.
        /// </summary>
        /// <param name="name">der Name des Knotens</param>
        /// <param name="key">der Schlüssel des Knotens (text in '<' und '>')</param>
        /// <param name="value">der Werte des Knotens (textbetween der Tags)</param>
        public static TreeNode AppendTreeNodeUnsorted(this TreeNode node, string name, string key, string value)
        {
            if (node == null)
            {
                return null;
            }
            
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(key) == false)
            {
                dic.Add(key, value);
            }

            TreeNode n = CreateTreeNode(name, dic);
            node.Nodes.Add(n);

            return n;
        }

        /// <summary>
        /// Erstellt in den Nodes die Dictionaries mit den Keys und Values der Nodes.
        /// Damit kann später ein Node.Text rekonstruiert werden.
        /// </summary>
        public static void CreateNodeDictionaries(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            node.Tag = node.ToDictionary();
            foreach (TreeNode n in node.Nodes)
            {
                CreateNodeDictionaries(n);
            }
        }

        /// <summary>
        /// Erstellt einen neuen Knoten.
        /// </summary>
        /// <param name="name">der Name des Knotens</param>
        /// <param name="dic">die Dictionary mit Key und Values</param>
        /// <returns>der neue TreeNode</returns>
        public static TreeNode CreateTreeNode(string name, Dictionary<string, string> dic)
        {
            TreeNode newNode = new TreeNode()
            {
                ToolTipText = name,
            };

            newNode.Name = name + System.Guid.NewGuid().ToString();
            newNode.Text = XmlIO.CreateNodeText(name, dic);
            // Tag is built by re-parsing the generated text, so it holds only what survives that
            // round trip. An empty attribute value, for example, is dropped.
            newNode.Tag = newNode.ToDictionary();

            return newNode;
        }

        /// <summary>
        /// Setzt den Checked-Status der Node und aller untergeordneten Nodes.
        /// </summary>
        public static void CheckNode(this TreeNode node, bool checkedState)
        {
            if (node == null)
            {
                return;
            }

            node.Checked = checkedState;

            foreach (TreeNode n in node.Nodes)
            {
                n.CheckNode(checkedState);
            }
        }

        /// <summary>
        /// Liefert aus Node.Text die Attribute als Dictionary.
        /// </summary>
        /// <param name="node">Der TreeNode</param>
        /// <returns>Die Dictionary mit den Keys und Values aus Node.Text</returns>
        public static Dictionary<string, string> GetNodeAttributes(this TreeNode node)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (node == null)
            {
                return dic;
            }
            int pos = node.Text.IndexOf('>');
            if (pos > 0)
            {
                // Tag "abc>" ... "">
                string sTag = node.Text.Substring(1, pos - 1);   // Tag abschneiden: "abc attributVar=""adfg"" att2=""lkj""

                pos = sTag.IndexOf(' ');
                if (pos > 0)
                {
                    // es gibt Attribute
                    string sH = sTag.Substring(pos);       // attributVar=""adfg"" att2=""1254""
                    sH = sH.Trim();
                    string sAttrVar = "";
                    string sAttrWert = "";
                    int start = 0;
                    int p1 = 0;
                    int p2 = 0;

                    // Each pass takes one name="value" pair. The loop ends when no further '='
                    // exists or when no blank follows the closing quote. Example: x="1" y="2"
                    // gives {x:1, y:2}.
                    while ((start >= 0) && (p2 >= 0))
                    {
                        p1 = sH.IndexOf('=', start);
                        if (p1 < 0)
                        {
                            break;
                        }

                        if (p1 >= 0)
                        {
                            if (start < p1)
                            {
                                sAttrVar = sH.Substring(start, p1 - start);
                                p1 = sH.IndexOf('"', p1);
                                if (p1 >= 0)
                                {
                                    p1++;           //Das 1. " überspringen
                                    p2 = sH.IndexOf('"', p1);
                                    if (p2 >= 0)
                                    {
                                        // An empty value ("") fails p1 < p2 and is not stored. For
                                        // a repeated attribute name, the first occurrence wins.
                                        if (p1 < p2)
                                        {
                                            sAttrWert = sH.Substring(p1, p2 - p1);
                                            if (!dic.Keys.Contains(sAttrVar))
                                            {
                                                dic.Add(sAttrVar, sAttrWert);
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        if (p2 >= 0)
                        {
                            // The next pair starts after the first blank that follows the closing
                            // quote, so blanks inside a value are skipped because the search
                            // begins at that quote.
                            start = sH.IndexOf(' ', p2);
                        }

                        if (start >= 0)
                        {
                            start++;           //Den Blank überspringen
                        }
                    }
                }
            }

            return dic;
        }

        /// <summary>
        /// Holt aus Node.Text den Wert der gleich dem Node.Name ist.
        /// Gibt <Wert Attribut="Wert"> zurück = Wert
        /// </summary>
        /// <param name="node">Der TreeNode</param>
        /// <returns>Name des TreeNodes</returns>
        public static string GetNodeNameFromText(this TreeNode node)
        {
            string sName = "";

            if (node == null)
            {
                return sName;
            }

            // Example: <abc att1="a">v</abc> gives abc. If there is no '>' at position 1 or later,
            // the name is the empty string.
            int pos = node.Text.IndexOf('>');
            if (pos > 0)
            {
                // Tag "abc>" ... "">
                sName = node.Text.Substring(1, pos - 1);       // Tag abschneiden: "abc att1="adfg" att2="1254"
            }

            pos = sName.IndexOf(' ');
            if (pos > 0)
            {
                // es gibt Attribute
                sName = sName.Substring(0, pos);     // Tag abschneiden: "abc
            }

            return sName;
        }
        /// <summary>
        /// Holt aus Node.Text den Wert des Nodes, alles zwischen ">...</".
        /// </summary>
        /// <param name="node">Der TreeNode</param>
        /// <returns>Den Wert des TreeNodes</returns>
        public static string GetNodeValue(this TreeNode node)
        {
            string sValue = "";

            if (node == null)
            {
                return sValue;
            }

            int pos = node.Text.IndexOf('>');
            // Incrementing first turns a missing '>' (-1) into 0, which the following check
            // rejects. Otherwise pos points just past '>'. Example: <abc x="1">v</abc> gives v.
            pos++;
            if (pos > 0)
            {
                // If no "</" follows, as in a self-closed element, the value stays empty.
                int pos2 = node.Text.IndexOf("</", pos);
                if (pos2 >= 0)
                {
                    sValue = node.Text.Substring(pos, pos2 - pos);
                }
            }

            return sValue;
        }

        /// <summary>
        /// Normalst alle Dictionary.Values des Node.Text
        /// </summary>
        /// <param name="node">der zu verwendete TreeNode</param>
        public static bool Normalize(this TreeNode node, bool rekursiv = true)
        {
            if (node == null)
            {
                return false;
            }

            Dictionary<string, string> dic = (Dictionary<string, string>)node.Tag;
            Dictionary<string, string> dicNeu = new Dictionary<string, string>();
            string cValue;
            bool normalized = false;
            foreach (string key in dic.Keys)
            {
                cValue = dic[key];
                cValue = cValue.RemoveCRLFTAB();
                cValue = cValue.Trim();
                dicNeu.Add(key, cValue);
                // This compares against the unchanged original so that any trim or CR/LF/TAB
                // removal marks the node.
                if (dic[key].Equals(cValue) == false)
                {
                    normalized = true;
                }
            }
            // The root is never recreated because RecreateNode needs a parent.
            if (normalized == true && node.Parent != null)
            {
                // node now refers to the replacement, so the recursion below walks the copied
                // children.
                node = node.RecreateNode(node.ToolTipText, dicNeu);
            }

            if (rekursiv == true)
            {
                // A recreated child moves to the end, so the children are walked from a copy.
                foreach (TreeNode n in node.Nodes.Cast<TreeNode>().ToList())
                {
                    // The flag is set when the node or any node below it changed.
                    normalized |= n.Normalize(rekursiv);
                }
            }
            return normalized;
        }

        /// <summary>
        /// Entfernt alle Leerzeichen im TreeNoda.Text
        /// </summary>
        /// <param name="node">der zu verwendete TreeNode</param>
        public static void RemoveSpace(this TreeNode node, string name, bool rekursiv = true)
        {
            if (node == null)
            {
                return;
            }
            // The root is never recreated because RecreateNode needs a parent.
            if (node.ToolTipText == name && node.Parent != null)
            {
                Dictionary<string, string> dic = (Dictionary<string, string>)node.Tag;
                Dictionary<string, string> dicNeu = new Dictionary<string, string>();
                foreach (string key in dic.Keys)
                {
                    dicNeu.Add(key, dic[key].Replace(" ",""));
                }
                // Recreation appends the node at the end of its parent's list. Its children are
                // walked through the new node.
                node = node.RecreateNode(name, dicNeu);
            }

            if (rekursiv == true)
            {
                foreach (TreeNode n in node.Nodes.Cast<TreeNode>().ToList())
                {
                    n.RemoveSpace(name, true);
                }
            }
        }

        /// <summary>
        /// Setzt den ImageIndex auf 0 (un verändert).
        /// </summary>
        /// <param name="node">der zu verwendete TreeNode</param>
        public static void ResetImageIndex(this TreeNode node)
        {
            if (node == null)
            {
                return;
            }

            node.ImageIndex = 0;
            foreach (TreeNode n in node.Nodes)
            {
                n.ResetImageIndex();
            }
        }

        /// <summary>
        /// Wandelt in einem Treenode, die in Text enthaltenen
        /// 'xml-value>' 'key="value"' in eine Disctionary um.
        /// Die Werte werden dabei "gerextrahiert".
        /// </summary>
        /// <param name="node">der TreeNode</param>
        /// <returns>die Dictionary</returns>
        public static Dictionary<string, string> ToDictionary(this TreeNode node)
        {
            if (node == null)
            {
                return null;
            }

            Dictionary<string, string> output = new Dictionary<string, string>();
            string cValue = node.GetNodeValue();

            if (string.IsNullOrEmpty(cValue) == false)
            {
                // The element value is stored under the ToolTipText key. An attribute with the
                // same name as the element is therefore dropped, because the value was added
                // first.
                output.Add(node.ToolTipText, cValue);
            }

            Dictionary<string, string> attributes = node.GetNodeAttributes();

            foreach (string key in attributes.Keys)
            {
                if (output.Keys.Contains(key) == false)
                {
                    output.Add(key, attributes[key]);
                }
            }

            return output;
        }

        /// <summary>
        /// Markieren aller TreeNodes mit den zu suchenden Namen.
        /// </summary>
        /// <param name="node">der zu suchende TreeNode</param>
        /// <param name="toolTipText">der zu suchende ToolTipNamen </param>
        /// <param name="back">Hintergrundfarbe</param>
        /// <param name="front">Schriftfarbe</param>
        public static void MarkNodes(this TreeNode node, string toolTipText, Color back, Color front)
        {
            List<TreeNode> nl = new List<TreeNode>();
            node.FindNodesByToolTipText(ref nl, toolTipText);
            foreach (TreeNode n in nl)
            {
                n.BackColor = back;
                n.ForeColor = front;
            }
        }
        #endregion Public

        #region TreeControl

        /// <summary>
        /// This is the highlight color for search hits. Nodes that do not match are reset to black.
        /// </summary>
        private static Color colorSelect = Color.Red;


        /// <summary>
        /// Liefert den Node der nächsten Fundstelle.
        /// </summary>
        /// <param name="tb">TextBox.Tag wird verwendet. Die dic-Fundstellen</param>
        /// <returns>der Node</returns>
        public static TreeNode NextTreeSearchNode(this Control tb)
        {
            if (tb == null)
            {
                return null;
            }

            // Tag holds the hits from StartTreeSearch, keyed 1..Count in pre-order. TabIndex
            // serves as the cursor and is 0 before the first step.
            Dictionary<int, TreeNode> dic = tb.Tag as Dictionary<int, TreeNode>;

            if (dic.IsNullOrEmpty() == false)
            {
                TreeNode node = null;
                // The cursor stops at the last hit, and further calls keep returning it.
                if (tb.TabIndex < dic.Count)
                {
                    tb.TabIndex++;
                    dic.TryGetValue(tb.TabIndex, out node);
                }
                else
                {
                    dic.TryGetValue(dic.Count, out node);
                }

                return node;
            }
            return null;
        }

        /// <summary>
        /// Liefert den Node der voherigen Fundstelle.
        /// </summary>
        /// <param name="tb">TextBox.Tag wird verwendet. Die dic-Fundstellen</param>
        /// <returns>der Node</returns>
        public static TreeNode PrevTreeSearchNode(this Control tb)
        {
            if (tb == null)
            {
                return null;
            }

            Dictionary<int, TreeNode> dic = tb.Tag as Dictionary<int, TreeNode>;

            if (dic.IsNullOrEmpty() == false)
            {
                TreeNode node = null;
                // The cursor stops at the first hit, key 1.
                if (tb.TabIndex - 1 > 0)
                {
                    tb.TabIndex--;
                    dic.TryGetValue(tb.TabIndex, out node);
                }
                else
                {
                    dic.TryGetValue(1, out node);
                }

                return node;
            }
            return null;
        }

        /// <summary>
        /// Startet die Stringsuche
        /// </summary>
        /// <param name="tb">das Eingabefeld mit dem zu suchenden String</param>
        /// <param name="node">der zu durchsuchende TreeNode</param>
        public static void StartTreeSearch(this TextBox tb, TreeNode node)
        {
            if (node == null || tb == null)
            {
                return;
            }

            // The hit keys start at 1 because TreeSearch uses a post-increment on TabIndex.
            tb.TabIndex = 1;
            tb.Tag = new Dictionary<int, TreeNode>();

            tb.TreeSearch(node);
            // Resetting to 0 makes the first NextTreeSearchNode call return hit 1.
            tb.TabIndex = 0;
        }

        /// <summary>
        /// Die rekursive Suchroutine.
        /// Fundstellen in TextBox.Tag als Dictionary speichern,
        /// Position in TabIndex hinterlegen
        /// </summary>
        /// <param name="tb">das Eingabefeld</param>
        /// <param name="node">der zu prüfende Node</param>
        private static void TreeSearch(this TextBox tb, TreeNode node)
        {
            // An empty search text marks nothing and resets the color of every node to black.
            if (string.IsNullOrEmpty(tb.Text) == false && node.Text.Contains(tb.Text))
            {
                node.ForeColor = colorSelect;
                ((Dictionary<int, TreeNode>)tb.Tag).Add(tb.TabIndex++, node);
            }
            else
            {
                node.ForeColor = Color.Black;
            }

            foreach (TreeNode childNode in node.Nodes)
            {
                tb.TreeSearch(childNode);
            }
        }
        #endregion treeControl

        #region Treecontrol

        /// <summary>
        /// Findet einem gleichen Node wie node im TreeView und gibt es zurück.
        /// </summary>
        /// <param name="tv">der TreeView aus dem gesucht wird</param>
        /// <param name="node">der zu findende Node</param>
        /// <param name="index">der index von mehreren identischen Nodes</param>
        /// <returns>der Node sonst null</returns>
        public static TreeNode FindNode(this TreeView tv, TreeNode node, int index = 0)
        {
            if (node == null)
            {
                return null;
            }

            // Nodes.Find compares the Name key through all levels. Names normally carry a GUID, so
            // index 0 is the usual case.
            TreeNode[] tna = tv?.Nodes?.Find(node.Name, true);

            if (tna == null || tna.Length <= index)
            {
                return null;
            }

            return tna[index];
        }

        /// <summary>
        /// Liefert den StartNode des TreeViews. Das ist node[0] eines TreeView.Nodes.
        /// </summary>
        /// <param name="tv">der TreeView</param>
        /// <returns>den Startnode oder null</returns>
        public static TreeNode GetStartnode(this TreeView tv)
        {
            if (tv == null)
            {
                return null;
            }
            // An empty Nodes collection throws here, so check IsValid first.
            return tv.Nodes[0];
        }

        /// <summary>
        /// Prüft ob die TreeView.Nodesauch wirklich Daten enthält.
        /// </summary>
        /// <returns>den Status der Prüfung</returns>
        public static bool IsValid(this TreeView tv)
        {
            return tv != null && tv.Nodes.IsNullOrEmpty() == false;
        }

        /// <summary>
        /// Schliesst den Knoten mit der Maus angeklickt.
        /// </summary>
        public static void PerformCollapseSelectedNode(this TreeView tv)
        {
            if (tv == null || tv.SelectedNode == null)
            {
                return;
            }

            // Hiding the view during the operation avoids repainting each step.
            tv.Visible = false;

            tv.SelectedNode.Collapse();
            tv.SelectedNode.EnsureVisible();

            tv.Visible = true;
        }

        /// <summary>
        /// Kopiert die Node mit der Maus angeklickt rekursiv in die Zwischenablage.
        /// </summary>
        public static void PerformCopySelectedNode(this TreeView tv)
        {
            if (tv == null)
            {
                return;
            }
            // A null SelectedNode returns without action, because the TreeNode overload checks for
            // null.
            tv.SelectedNode.PerformCopySelectedNode();
        }

        /// <summary>
        /// Kopiert die Node rekursiv in die Zwischenablage.
        /// </summary>
        public static void PerformCopySelectedNode(this TreeNode node)
        {
            if (node == null)
            {
                return;
            }

            TreeNode newNode = (TreeNode)node.Clone();
            newNode.ChangeNodeNameRekursiv();
            // The true argument keeps the data on the clipboard after the application exits. The
            // node is renamed at copy time, so pasting it twice inserts nodes with the same names.
            Clipboard.SetDataObject(newNode, true);
        }

        /// <summary>
        /// Fügt die kopierte Node in die als Parent ausgewählte Node ein.
        /// </summary>
        public static void PerformPasteSelectedNode(this TreeNode parentNode)
        {
            if (parentNode == null)
            {
                return;
            }

            IDataObject dataObj = Clipboard.GetDataObject();
            if (dataObj != null)
            {
                // GetData returns null when the clipboard holds no TreeNode, and nothing is pasted
                // then.
                TreeNode newNode = (TreeNode)dataObj.GetData(typeof(TreeNode));
                if (newNode != null)
                {
                    parentNode.Nodes.Add(newNode);
                }
            }
        }
        
        /// <summary>
        /// Löscht die mit der Maus angeklickte Node.
        /// </summary>
        public static void PerformDeleteSelectedNode(this TreeView tv)
        {
            if (tv == null || tv.SelectedNode == null)
            {
                return;
            }

            tv.SelectedNode.Remove();
        }

        /// <summary>
        /// Öffnet den Knoten mit der Maus angeklickte.
        /// </summary>
        public static void PerformExpandSelectedNode(this TreeView tv)
        {
            if (tv == null || tv.SelectedNode == null)
            {
                return;
            }

            tv.Visible = false;

            tv.SelectedNode.ExpandAll();
            tv.SelectedNode.EnsureVisible();

            tv.Visible = true;
        }

        /// <summary>
        /// Sucht nach dem nächsten TreeNode mit dem entsprechenden Text im ToolTip und wählt diesen aus.
        /// </summary>
        /// <param name="name">der zu suchende Name</param>
        public static void SeekAndSelectNext(this TreeView tv, TreeNode actualNode, string name)
        {
            if (tv == null || actualNode == null || actualNode.NextVisibleNode == null)
            {
                return;
            }
            if (actualNode.NextVisibleNode.ToolTipText == name)
            {
                // Cursor auf den gefundenen Knoten setzen
                tv.SelectedNode = actualNode.NextVisibleNode;
                return;
            }
            else
            {
                // Expanding makes the children of each passed node visible, so the walk descends
                // into them. The recursion depth grows with the number of nodes passed.
                actualNode.NextVisibleNode.Expand();
                SeekAndSelectNext(tv, actualNode.NextVisibleNode, name);
            }
        }

        /// <summary>
        /// Sucht nach dem vorherigen TreeNode mit dem entsprechenden Text im ToolTip und wählt diesen aus.
        /// </summary>
        /// <param name="name">der zu suchende Name</param>
        public static void SeekAndSelectPrev(this TreeView tv, TreeNode actualNode, string name)
        {
            if (tv == null || actualNode == null || actualNode.PrevVisibleNode == null)
            {
                return;
            }

            if (actualNode.PrevVisibleNode.ToolTipText == name)
            {
                // Cursor auf den gefundenen Knoten setzen
                tv.SelectedNode = actualNode.PrevVisibleNode;
                return;
            }
            else
            {
                // Expanding makes the children of each passed node reachable in the backward walk
                // as well. The recursion depth grows with the number of nodes passed.
                actualNode.PrevVisibleNode.Expand();
                SeekAndSelectPrev(tv, actualNode.PrevVisibleNode, name);
            }
        }

        /// <summary>
        /// Liefert in einem TreeVoiew den TreevIewNode node.
        /// </summary>
        /// <param name="tv">der TreeView</param>
        /// <param name="node">der zu suchende Node</param>
        public static void SelectNode(this TreeView tv, TreeNode node)
        {
            if(tv != null)
            {
                // The node is found by Name. If it is not found, the selection is cleared to null.
                tv.SelectedNode = tv.FindNode(node);
            }
        }
        #endregion Treecontrol
    }
}
