/*
 * Converts a list of findings to and from a Findings XML document that holds one Finding element
 * per item. Writing emits each field as a child element, formats numbers and the timestamp
 * invariantly, and embeds the serialized view status as escaped text inside a ViewStatus element.
 * Reading reverses this. Absent numeric elements leave the Finding's constructed values, and an
 * absent Id falls back to the element's index. The ViewStatus text is unescaped and passed to
 * ViewStatusAdapter to rebuild a ViewStatus object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Norvalin.Isa.Domain {
    /// <summary>
    /// Maps findings list object to galileos xml data representation.
    /// </summary>
    internal class FindingsAdapter : AbstractGalileosDataAdapter
    {
        /// <summary>
        /// Used in both directions: to produce the ViewStatus text when writing and to parse it
        /// back when reading.
        /// </summary>
        ViewStatusAdapter _viewStatusAdapter = new ViewStatusAdapter();

        /// <summary>
        /// Converts findings list to galileos xml format
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string ToGalileosXML(IList<Finding> list) {
            XmlDocument doc = new XmlDocument();

            XmlNode fNode = doc.CreateElement("Findings");

            XmlNode fiNode;
            string val;
            foreach (Finding f in list) {
                fiNode = doc.CreateElement("Finding");

                AppendChildNode(doc, fiNode, "Id", f.FindingId.ToString(numberFormat));
                AppendChildNode(doc, fiNode, "Title", f.Title);
                AppendChildNode(doc, fiNode, "Regio", f.Region);
                AppendChildNode(doc, fiNode, "Description", f.Description);
                if (f.Position != null)
                    AppendChildNode(doc, fiNode, "Pos", f.Position.ToString(" "));
                AppendChildNode(doc, fiNode, "Radius", Double2String(f.Radius));

                if (f.SliceThickness != double.NaN)
                    AppendChildNode(doc, fiNode, "SliceThickness", Double2String(f.SliceThickness));

                if (f.SliceInterval != double.NaN)
                    AppendChildNode(doc, fiNode, "SliceInterval", Double2String(f.SliceInterval));

                // The view status XML becomes the element's text, so its markup is stored escaped,
                // e.g. "<Views>" is written as "&lt;Views&gt;". ExtractViewStatus undoes this on
                // reading. A null ViewStatus yields "" and the element is omitted.
                val = _viewStatusAdapter.ToGalileosXML(f.ViewStatus);
                if (!string.IsNullOrEmpty(val))
                    AppendChildNode(doc, fiNode, "ViewStatus", val);

                AppendChildNode(doc, fiNode, "ViewStatusMask", f.ViewStatusMask.ToString(culture));

                // This pattern matches the "s" format that String2DateTime_ISO parses, so the text
                // reads back to the same second; fractional seconds are dropped.
                val = f.Timestamp.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                AppendChildNode(doc, fiNode, "Timestamp", val);

                fNode.AppendChild(fiNode);
            }

            doc.AppendChild(fNode);

            return doc.InnerXml;
        }

        /// <summary>
        /// Converts galileos xml format to our generic findings list object.
        /// </summary>
        /// <param name="szGalileosXML"></param>
        /// <returns></returns>
        public IList<Finding> FromGalileosXML(string szGalileosXML) {
            IList<Finding> list = new List<Finding>();

            if (String.IsNullOrEmpty(szGalileosXML))
                return list;

            XmlDocument xmldoc = new XmlDocument();
            // With no resolver set, external references in the input are not fetched during
            // LoadXml.
            xmldoc.XmlResolver = null;

            // throws the first parse exception while initializing...
            xmldoc.LoadXml(szGalileosXML);
            
            // GetElementsByTagName searches the whole document, so Finding elements at any depth
            // are read in document order.
            XmlNodeList findingElements = xmldoc.GetElementsByTagName("Finding");
            
            for (int k = 0; k < findingElements.Count; k++) {
                XmlNode fiElem = findingElements[k];
                Finding f = new Finding();

                int val_int;
                // A missing Id yields int.MinValue and falls back to the index k, so the third
                // Finding without an Id gets 2. An Id that fails to parse yields 0 instead.
                if ((val_int = GetInt32(fiElem, "Id")) != Int32.MinValue)
                    f.FindingId = val_int;
                else
                    f.FindingId = k;

                var title = GetInnerText(fiElem, "Title");
                var regio = GetInnerText(fiElem, "Regio");
                var description = GetInnerText(fiElem, "Description");

                f.Title = title;
                f.Region = regio;
                f.Description = description;

                // Explicit truncating
                if (f.TextTruncated) {
                    // The locals keep the text as read, while the Finding's properties hold what
                    // it stored, so the log pairs each original with its stored form.
                    var truncationLogs = "";
                    
                    truncationLogs += String.Format("      Title (original)  = '{0}'\n", title);
                    truncationLogs += String.Format("      Title (truncated) = '{0}'\n", f.Title);
                    
                    truncationLogs += String.Format("      Regio (original)  = '{0}'\n", regio);
                    truncationLogs += String.Format("      Regio (truncated) = '{0}'\n", f.Region);

                    truncationLogs += String.Format("Description (original)  = '{0}'\n", description);
                    truncationLogs += String.Format("Description (truncated) = '{0}'\n", f.Description);

                    f.TextTruncateLogs = truncationLogs;
                }


                // A Pos element with fewer than three parts sets Position to null. An absent Pos
                // leaves the value the Finding was constructed with.
                var innerText = GetInnerText(fiElem, "Pos");
                if (innerText != null) {
                    string sVal = innerText.Trim();
                    string[] sPos = sVal.Split(' ');
                    if (sPos.Length >= 3) {
                        f.Position = new Vector3d();
                        double d, x = d = String2Double(sPos[0]);
                        if (!x.Equals(Double.NaN))
                            f.Position.X = d;
                        double y = d = String2Double(sPos[1]);
                        if (!y.Equals(Double.NaN))
                            f.Position.Y = d;
                        double z = d = String2Double(sPos[2]);
                        if (!z.Equals(Double.NaN))
                            f.Position.Z = d;
                    } else
                        f.Position = null;
                }

                double val_double;
                // GetDouble gives NaN only when the element is absent, which keeps the default.
                // Text that fails to parse gives 0 and is stored, so <Radius>abc</Radius> sets
                // Radius to 0.
                double radius = val_double = GetDouble(fiElem, "Radius");
                if (!radius.Equals(Double.NaN))
                    f.Radius = val_double;

                double sliceThickness = val_double = GetDouble(fiElem, "SliceThickness");
                if (!sliceThickness.Equals(Double.NaN))
                    f.SliceThickness = val_double;

                double sliceInterval = val_double = GetDouble(fiElem, "SliceInterval");
                if (!sliceInterval.Equals(Double.NaN))
                    f.SliceInterval = val_double;

                if ((val_int = GetInt32(fiElem, "ViewStatusMask")) != Int32.MinValue)
                    f.ViewStatusMask = val_int;

                innerText = GetInnerText(fiElem, "Timestamp");

                // A missing Timestamp passes null and ParseExact throws, so every Finding element
                // needs one.
                f.Timestamp = String2DateTime_ISO(innerText);

                XmlNode viewStatusElem = fiElem["ViewStatus"];
                if (viewStatusElem != null) {
                    // OuterXml keeps the ViewStatus wrapper. After unescaping, the View,
                    // TransferFunction and Workspace elements inside are still found by tag name
                    // at any depth.
                    f.ViewStatus = ExtractViewStatus(viewStatusElem.OuterXml);
                }

                list.Add(f);
            }

            return list;
        }

        /// <summary>
        /// Returns null for empty input. Otherwise it returns a fresh ViewStatus, so its views,
        /// transfer functions and layout come from this XML alone.
        /// </summary>
        private ViewStatus ExtractViewStatus(String xmlString) {
            if (String.IsNullOrEmpty(xmlString))
                return null;

            xmlString = UnescapeXML(xmlString);
            var viewStatus = new ViewStatus();
            _viewStatusAdapter.UpdateFromGalileosXML(viewStatus, xmlString);
            return viewStatus;
        }
     
    }


}
