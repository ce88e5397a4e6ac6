/*
 * Wraps one XmlDocument, held in the public XmlDoc field, with XPath helpers for it: reading one
 * attribute, setting an attribute on every matching node, listing the names of matched nodes, and
 * creating a chain of elements on demand. Array paths are joined into absolute XPath strings, and
 * slash strings are split into arrays. Newly created elements get an ID attribute taken from the
 * clock ticks, and EnsureExist_Node returns it. Every helper works on the same document, so XmlDoc
 * must be loaded or built before it is queried. Serialisation writes an indented string through a
 * memory stream, and ToString removes the declaration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace WelreNor.DBService
{
    public class XML
    {
        public XmlDocument XmlDoc = new XmlDocument();

        public string GetAttribute(string xmlPath, string attributeName)
        {
            XmlNode node = XmlDoc.SelectSingleNode(xmlPath);
            // Only the first matching node is read; a missing node and a missing attribute both
            // give null.
            XmlAttribute attribute = node == null ? null : node.Attributes[attributeName];
            if (attribute != null)
            {
                return attribute.Value;
            }
            return null;
        }

        public string GetAttribute(string[] xmlPath, string attributeName)
        {
            StringBuilder pathbuilder = new StringBuilder();
            foreach (string s in xmlPath)
            {
                // Each segment gets a leading slash, so {"Root","Item"} becomes "/Root/Item", an
                // absolute path from the document root.
                pathbuilder.Append("/" + s);
            }
            return GetAttribute(pathbuilder.ToString(), attributeName);
        }

        public void SetAttribute(string xmlPath, string attributeName, string attributeValue)
        {
            XmlNodeList nodes = XmlDoc.SelectNodes(xmlPath);
            foreach (XmlNode node in nodes)
            {
                // A new attribute is created for each node so that every matched element gets its
                // own; Append replaces any existing attribute with the same name.
                XmlAttribute attr = XmlDoc.CreateAttribute(attributeName);
                attr.Value = attributeValue;
                node.Attributes.Append(attr);
            }
        }

        private XmlNode EnsureExist_ChildNode(XmlNode parent, string element)
        {
            if (parent == null || string.IsNullOrEmpty(element))
            {
                return null;
            }
            // element is used as an XPath relative to parent, so the first existing child with
            // that name is reused and no duplicate is created.
            XmlNode node = parent.SelectSingleNode(element);
            if (node == null)
            {
                node = XmlDoc.CreateElement(element);
                XmlAttribute attr = XmlDoc.CreateAttribute("ID");
                // The ID holds the clock ticks at creation and is set only on elements created
                // here, never on elements that already existed.
                attr.Value = DateTime.Now.Ticks.ToString();
                node.Attributes.Append(attr);
                parent.AppendChild(node);
            }
            return node;
        }

        public string EnsureExist_Node(string[] xmlPath)
        {
            if (xmlPath == null)
            {
                return null;
            }
            // The walk starts at the document itself, so the first segment matches or creates the
            // root element, and each later segment is found or created under the node before it.
            // An empty segment gives null, and every later step then also gives null.
            XmlNode node = EnsureExist_ChildNode(XmlDoc, xmlPath[0]);
            for (int i = 1; i < xmlPath.Length; i++)
            {
                node = EnsureExist_ChildNode(node, xmlPath[i]);
            }
            // The result is the ID attribute of the deepest node in the path.
            return node.Attributes["ID"].Value;
        }

        public string EnsureExist_Node(string xmlPath)
        {
            if (xmlPath == null)
            {
                return null;
            }
            // Both slash kinds separate segments and empty pieces are dropped, so "/Root//Item\"
            // gives {"Root","Item"}.
            string[] elements = xmlPath.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            return EnsureExist_Node(elements);
        }

        public List<string> GetChildNodeNames(string xmlPath)
        {
            List<string> childNodeNames = new List<string>();
            XmlNodeList childNodes = XmlDoc.SelectNodes(xmlPath);
            foreach (XmlNode childNode in childNodes)
            {
                childNodeNames.Add(childNode.Name);
            }
            return childNodeNames;
        }

        public static string ConvertXmlToString(XmlDocument xmlDoc)
        {
            MemoryStream stream = new MemoryStream();
            // With a null encoding the writer emits UTF-8, which matches the reader below, and
            // leaves the encoding attribute out of the declaration.
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = Formatting.Indented;
            xmlDoc.Save(writer);
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            // The position is reset after saving so that the reader starts at the beginning of
            // what was written.
            stream.Position = 0;
            string xmlString = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            return xmlString;
        }

        public override string ToString()
        {
            string xmlstr = ConvertXmlToString(XmlDoc);
            // Only a declaration in exactly the form the null-encoding writer produces is removed;
            // any other form stays in the text.
            xmlstr = xmlstr.Replace("<?xml version=\"1.0\"?>", "");
            return xmlstr;
        }
    }
}
