/*
 * Finds attributes and direct children of an XmlNode by exact, case-sensitive name using linear
 * scans. HasAttribute and GetAttribute return the first matching attribute's presence or value,
 * with false or null when none matches. GetChild returns the first matching child, and
 * GetChildsWithName collects every match in document order, giving an empty list when there is
 * none.
 */
using System.Collections.Generic;
using System.Xml;

namespace MelveTia
{
    public static class XmlExtensions
    {
        public static bool HasAttribute(this XmlNode node, string atr)
        {
            // Expects an element: XmlNode.Attributes is null on other node types, so the Count
            // read would throw.
            for (int i = 0; i != node.Attributes.Count; i++)
            {
                if (node.Attributes[i].Name == atr)
                {
                    return true;
                }
            }
            return false;
        }

        public static string GetAttribute(this XmlNode node, string atr)
        {
            for (int i = 0; i != node.Attributes.Count; i++)
            {
                if (node.Attributes[i].Name == atr)
                {
                    return node.Attributes[i].Value;
                }
            }
            // A missing attribute gives null, while one present with an empty value gives an empty
            // string.
            return null;
        }

        public static XmlNode GetChild(this XmlNode node, string child)
        {
            for (int i = 0; i != node.ChildNodes.Count; i++)
            {
                if (node.ChildNodes[i].Name == child)
                {
                    return node.ChildNodes[i];
                }
            }
            return null;
        }

        public static List<XmlNode> GetChildsWithName(this XmlNode node, string child)
        {
            List<XmlNode> list = new List<XmlNode>();
            for (int i = 0; i != node.ChildNodes.Count; i++)
            {
                if (node.ChildNodes[i].Name == child)
                {
                    list.Add(node.ChildNodes[i]);
                }
            }
            return list;
        }
    }
}
