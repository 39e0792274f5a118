/*
 * Stand-in for FuncLib, a helper library that no registry serves: the XPath helpers and the enums
 * that ConfigEditor calls, each acting on the first node the XPath selects.
 */
using System.Xml;

namespace FuncLib
{
    public enum FLibErrorLevels
    {
        Information,
        Warning,
        Error
    }

    public enum FLibXMLModes
    {
        Append
    }

    public static class FLibXML
    {
        /// <summary>
        /// Whether the XPath selects a node.
        /// </summary>
        public static bool XMLNodeExist(ref XmlDocument xmlDocument, string xPath)
        {
            return xmlDocument.SelectSingleNode(xPath) != null;
        }

        /// <summary>
        /// The named attribute's value on the selected node; empty when the node or the attribute is missing.
        /// </summary>
        public static string XMLNodeGetAttributeValue(ref XmlDocument xmlDocument, string xPath, string attributeName)
        {
            XmlElement element = xmlDocument.SelectSingleNode(xPath) as XmlElement;
            return element == null ? string.Empty : element.GetAttribute(attributeName);
        }

        /// <summary>
        /// The selected node's inner text; empty when the node is missing.
        /// </summary>
        public static string XMLNodeGetInnerText(ref XmlDocument xmlDocument, string xPath)
        {
            XmlNode node = xmlDocument.SelectSingleNode(xPath);
            return node == null ? string.Empty : node.InnerText;
        }

        /// <summary>
        /// Sets the selected node's inner text.
        /// </summary>
        public static void XMLNodeModify(ref XmlDocument xmlDocument, string xPath, string value)
        {
            xmlDocument.SelectSingleNode(xPath).InnerText = value;
        }

        /// <summary>
        /// Removes the first child element named childName of the selected node.
        /// </summary>
        public static void XMLNodeDelete(ref XmlDocument xmlDocument, string xPath, string childName)
        {
            XmlNode node = xmlDocument.SelectSingleNode(xPath);
            node.RemoveChild(node[childName]);
        }

        /// <summary>
        /// Adds a child element childName holding value to the selected node, after its other children.
        /// </summary>
        public static void XMLNodeAdd(ref XmlDocument xmlDocument, string xPath, string childName, string value, FLibXMLModes mode)
        {
            XmlNode node = xmlDocument.SelectSingleNode(xPath);
            XmlElement element = xmlDocument.CreateElement(childName, node.NamespaceURI);
            element.InnerText = value;
            node.AppendChild(element);
        }
    }
}
