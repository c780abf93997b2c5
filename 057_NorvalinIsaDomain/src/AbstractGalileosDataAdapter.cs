/*
 * Reads and writes the XML used by the Galileos adapters, with helpers for invariant-culture
 * number formatting and parsing, child-element text lookup, building child elements with
 * attributes, and hand-written entity escaping. The static culture, number format and number style
 * are shared by every subclass, so writing and reading agree on '.' as the decimal separator. The
 * lookup helpers return null, NaN or int.MinValue when an element is absent, so callers can tell
 * absent from present. Text that fails to parse comes back as 0 instead.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Norvalin.Isa.Domain {
    internal class AbstractGalileosDataAdapter
    {
        protected static System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
        protected static NumberFormatInfo numberFormat = culture.NumberFormat;
        /// <summary>
        /// Only a leading sign and a decimal point are accepted. Exponent notation, surrounding
        /// whitespace and thousands separators fail to parse, so text like "1E-05" or " 2" is a
        /// parse failure.
        /// </summary>
        protected static NumberStyles numberStyle = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;

        protected string Double2String(double d)
        {
            // The "R" format writes enough digits for the text to parse back to the same double.
            return d.ToString("R", culture);
        }

        protected string _Double2String(double d)
        {
            return d.ToString(culture);
        }

        protected int GetInt32(XmlNode node, string innerTag)
        {
            return String2Int32(GetInnerText(node, innerTag));
        }

        protected double GetDouble(XmlNode node, string innerTag)
        {
            return String2Double(GetInnerText(node, innerTag));
        }

        protected int String2Int32(string str)
        {
            // int.MinValue marks an absent value. A string that fails to parse yields 0, because
            // TryParse sets its out value to 0 on failure, so "abc" gives 0 and not int.MinValue.
            if (str == null)
                return int.MinValue;

            int val = 0;
            int.TryParse(str, numberStyle, numberFormat, out val);
            return val;
        }

        /// <summary>
        /// A null string makes ParseExact throw, as does any text not in the sortable date-time
        /// pattern.
        /// </summary>
        protected DateTime String2DateTime_ISO(string str)
        {
            // ISO-format reads eg. "2009-06-15T13:45:30"
            return DateTime.ParseExact(str, "s", CultureInfo.InvariantCulture);
        }

        protected double String2Double(string str)
        {
            // NaN marks an absent value, while unparsable text yields 0 as in String2Int32.
            if (str == null)
                return Double.NaN;

            double val = 0;
            System.Double.TryParse(str, numberStyle, numberFormat, out val);
            return val;
        }

        protected Vector3d String2Vector3d(string sVal)
        {
            Vector3d vec = null;
            if (!String.IsNullOrEmpty(sVal))
            {
                string sValTrimmed = sVal.Trim();
                // Splitting on single spaces keeps empty parts, so "1  2 3" gives "1", "", "2",
                // "3" and the vector becomes X=1, Y=0 (from the empty part), Z=2; fewer than three
                // parts returns null.
                String[] sPos = sValTrimmed.Split(' ');
                if (sPos.Length >= 3)
                {
                    vec = new Vector3d();
                    double d, x = d = String2Double(sPos[0]);
                    if (!x.Equals(double.NaN))
                        vec.X = d;
                    double y = d = String2Double(sPos[1]);
                    if (!y.Equals(double.NaN))
                        vec.Y = d;
                    double z = d = String2Double(sPos[2]);
                    if (!z.Equals(double.NaN))
                        vec.Z = d;
                }
            }
            return vec;
        }

        /// <summary>
        /// With a null tag the node's own text is returned; otherwise it returns the text of the
        /// node's first child element with that name, or null when the node or that child is
        /// missing.
        /// </summary>
        protected string GetInnerText(XmlNode node, string innerTag)
        {
            string innerText = null;
            if ((node != null) && (innerTag != null))
                node = node[innerTag];

            if (node != null)
                innerText = node.InnerText;

            return innerText;
        }

        protected bool HasActiveFlag(XmlNode node)
        {
            var activeAttr = node.Attributes["active"];
            return activeAttr != null && activeAttr.Value.Equals("1");
        }

        /// <summary>
        /// attributes holds alternating names and values, so ("name", "A", "active", "1") adds
        /// name="A" and active="1"; an odd count reads past the end of the array and throws.
        /// </summary>
        protected XmlNode AppendChildNode(XmlDocument doc, XmlNode node, string tagName, string tagValue, params String[] attributes)
        {
            XmlNode item = doc.CreateElement(tagName);
            item.InnerText = tagValue;

            if (attributes != null && attributes.Length > 0)
            {
                for (var i = 0; i < attributes.Length; i += 2)
                {
                    string key = attributes[i];
                    XmlAttribute a = doc.CreateAttribute(key);
                    a.Value = attributes[i + 1];
                    item.Attributes.Append(a);
                }
            }

            node.AppendChild(item);

            return item;
        }

        protected string UnescapeXML(string xmlString)
        {
            xmlString = xmlString.Replace("&lt;", "<");
            xmlString = xmlString.Replace("&gt;", ">");
            xmlString = xmlString.Replace("&amp;", "&");
            xmlString = xmlString.Replace("&quot;", "\"");
            xmlString = xmlString.Replace("&apos;", "'");
            xmlString = xmlString.Replace("&#39;", "'");
            return xmlString;
        }

        protected string EscapeXML(string xmlString)
        {
            // The ampersand is replaced first so that the ampersands introduced by the later
            // entities are not escaped a second time.
            xmlString = xmlString.Replace("&", "&amp;");
            xmlString = xmlString.Replace("<", "&lt;");
            xmlString = xmlString.Replace(">", "&gt;");
            xmlString = xmlString.Replace("\"", "&quot;");
            xmlString = xmlString.Replace("'", "&apos;");
            xmlString = xmlString.Replace("'", "&#39;");
            return xmlString;
        }
    }

}
