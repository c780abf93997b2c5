/*
 * Builds one XML string under a new root element from the nodes that one XPath selects in two
 * source strings, the first string's nodes before the second's.
 */
using System;
using System.Text;
using System.Xml;

namespace Implants
{
    /// <summary>
    /// XML Helper Class
    /// </summary>
     internal class XmlUtils
    {
        /// <summary>
        /// Joins the nodes selected by the xpath from both XML strings under a new root tag.
        /// </summary>
        public static String JoinNodes(String xmlString, String xmlString2, String xpath, String rootTag)
        {
            StringBuilder sb = new StringBuilder();

            // The root tag goes in as raw text, so it must be a valid element name or the result
            // is not well-formed.
            sb.Append("<");
            sb.Append(rootTag);
            sb.Append(">");

            PutNodesTo(xmlString, xpath, sb);
            PutNodesTo(xmlString2, xpath, sb);


            sb.Append("</");
            sb.Append(rootTag);
            sb.Append(">");


            return sb.ToString();
        }

        public static void PutNodesTo(String xmlString, String xpath, StringBuilder sb)
        {
            // A null or empty string adds no nodes.
            if (String.IsNullOrEmpty(xmlString))
            {
                return;
            }

            XmlNodeList list = GetNodelist(xmlString, xpath);

            XmlNode node = null;

            for (int i = 0; i < list.Count; i++)
            {
                node = list[i];
                sb.Append(node.OuterXml);
            }
        }

        public static XmlNodeList GetNodelist(String xmlString, String xpath)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external resources.
            doc.XmlResolver = null;
            // Malformed XML throws XmlException out to the caller.
            doc.LoadXml(xmlString);

            XmlNodeList list = doc.SelectNodes(xpath);
            return list;
        }
    }
}
