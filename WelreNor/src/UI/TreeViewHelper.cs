/*
 * Builds a TreeView from XML text, writes a tree's node paths back out as XML through
 * DBService.XML, and searches a tree by check state or Tag. Every search first flattens the tree
 * with GetAllNodes, a depth-first pre-order walk, so results list a parent before its children and
 * earlier siblings before later ones. FillByXml stores each XML node's Value as the tree node's
 * Tag; elements have a null Value, so only text-like nodes carry tags the searches can match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace WelreNor.UI
{
    /// <summary>
    /// 建立treeveiw時，可運用此手法大幅縮減treeview功能開發時間！
    /// 需要對treeview有儲存、讀取功能嗎?（自行產生xml字串，讀取/儲存）
    /// 需要指定樹狀的tag值，用來別人找出哪一個這個tag對應到的值嗎？
    /// 需要抓到treeview有哪些勾選值（單線，一次性抓出來值）？
    /// 需要抓到treeview所有node的值（xml型態）還傳入到別台treeview呈現嗎？
    /// </summary>
    public class TreeViewHelper
    {
        /// <summary>
        /// 傳遞正確XmlText，一次新增完該treeview！
        /// </summary>
        public static void FillByXml(TreeView tv, string xmlText)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities.
            doc.XmlResolver = null;
            doc.LoadXml(xmlText);
            // Top-level children include any XML declaration or comment as well as the root
            // element, and each becomes its own top-level tree node; nodes already in the tree are
            // kept and new ones are appended.
            foreach (XmlNode nodeChild in doc.ChildNodes)
            {
                TreeNode n = tv.Nodes.Add(nodeChild.Name);
                // For <a>x</a>, node "a" gets a null Tag because elements have no Value, while its
                // child "#text" gets Tag "x".
                n.Tag = nodeChild.Value;
                foreach (XmlNode nodeChildChild in nodeChild.ChildNodes)
                {
                    AddChild_And_ChildOfChild(n, nodeChildChild);
                }
            }
        }
        /// <summary>
        /// Recurses once per XML child, so the tree mirrors the XML nesting to any depth.
        /// </summary>
        private static void AddChild_And_ChildOfChild(TreeNode treeNodeParent, XmlNode xmlNodeChild)
        {
            TreeNode n = treeNodeParent.Nodes.Add(xmlNodeChild.Name);
            n.Tag = xmlNodeChild.Value;
            foreach (XmlNode nodeChildChild in xmlNodeChild.ChildNodes)
            {
                AddChild_And_ChildOfChild(n, nodeChildChild);
            }
        }
        /// <summary>
        /// 產生treeview的xml字串！
        /// </summary>
        public static string GenerateXml(TreeView tv)
        {
            DBService.XML xml = new DBService.XML();
            foreach (TreeNode tNode in tv.Nodes)
            {
                GenerateXmlNode_And_AllChild(tNode, xml);
            }
            return xml.XmlDoc.InnerXml;
        }
        private static void GenerateXmlNode_And_AllChild(TreeNode tNode, DBService.XML xml)
        {
            // FullPath joins ancestor texts with the TreeView's PathSeparator; only node texts are
            // passed here, not Tags or check states, and the pre-order recursion passes a parent's
            // path before any child's.
            xml.EnsureExist_Node(tNode.FullPath);
            foreach (TreeNode node in tNode.Nodes)
            {
                GenerateXmlNode_And_AllChild(node, xml);
            }
        }
        /// <summary>
        /// 找出treeview被打勾的tag！
        /// </summary>
        public static object[] GetCheckedNodeTag(TreeView tv)
        {
            List<object> tags = new List<object>();
            foreach (TreeNode node in GetAllNodes(tv))
            {
                // A checked node whose Tag is null is skipped, so the result can be shorter than
                // the number of checked nodes.
                if (node.Checked)
                {
                    if (node.Tag != null)
                    {
                        tags.Add(node.Tag);
                    }
                }
            }
            return tags.ToArray();
        }
        /// <summary>
        /// 得到 treeview 有設定 tag 的 object[] 值呈現 ！
        /// </summary>
        public static object[] GetAllNodeTag(TreeView tv)
        {
            List<object> tags = new List<object>();
            foreach (TreeNode node in GetAllNodes(tv))
            {
                if (node.Tag != null)
                {
                    tags.Add(node.Tag);
                }
            }
            return tags.ToArray();
        }
        /// <summary>
        /// 得到 treeview 所有的 treenode ！
        /// </summary>
        public static TreeNode[] GetAllNodes(TreeView tv)
        {
            List<TreeNode> nodes = new List<TreeNode>();

            foreach (TreeNode n in tv.Nodes)
            {
                AddNode_And_AllChildNodes(tv, n, ref nodes);
            }
            return nodes.ToArray();
        }

        private static void AddNode_And_AllChildNodes(TreeView tv, TreeNode node, ref List<TreeNode> nodes)
        {
            // Adding the node before recursing gives the pre-order sequence that the searches rely
            // on.
            nodes.Add(node);
            foreach (TreeNode n in node.Nodes)
            {
                AddNode_And_AllChildNodes(tv, n, ref nodes);
            }
        }
        /// <summary>
        /// treeview 找吻合所有tag值的TreeNode！
        /// </summary>
        public static TreeNode[] GetNodesByTag(TreeView tv, object tag)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode node in GetAllNodes(tv))
            {
                // object.Equals treats two nulls as equal, so a null tag returns every untagged
                // node; otherwise the Tag's own Equals decides, so a boxed 1 matches another boxed
                // 1.
                if (object.Equals(node.Tag, tag))
                {
                    nodes.Add(node);
                }
            }
            return nodes.ToArray();
        }
        /// <summary>
        /// treeview 找吻合 tag值的TreeNode！
        /// </summary>
        public static TreeNode GetNodeByTag(TreeView tv, object tag)
        {
            // Returns the first match in pre-order, or null when nothing matches; with a null tag
            // this is the first untagged node.
            foreach (TreeNode node in GetAllNodes(tv))
            {
                if (object.Equals(node.Tag, tag))
                {
                    return node;
                }
            }
            return null;
        }
    }
}
