/*
 * Converts a CCProject and its nested optical impressions, restorations, preparation margins and
 * order relations into one XML string, and back again. For writing, each object's own ToXmlString
 * output is parsed and its child content is copied into a named element under the project's root
 * element. The nesting runs project → impression lists → restorations → margins, and each order
 * relation carries its own impression list. For reading, CCProject.FromXmlString builds the base
 * object; this code then walks the same element names to rebuild and attach the nested objects,
 * and finally restores the active surface model. A nested CCSerializationHeader stores the source
 * product and data version as attributes on the root element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;

namespace Norvalin.Isa.Domain.CadCam
{
    /// <summary>
    /// Holds no instance state; the only shared data are the static tag names, so one instance can
    /// serve any number of calls.
    /// </summary>
    public class CCProjectSerializer
    {
        /// <summary>
        /// collects optical impressions relevant for the specified order in the specified project
        /// </summary>
        public static IList<CCOpticalImpression> CollectOpticalImpressionsForOrder(CCProject theProject, string refOrderId)
        {
            // Skips the base impressions and takes the impressions of the relation for refOrderId,
            // or of every relation when refOrderId is null or empty. It also adds the active
            // surface model when that model is an optical impression that is not yet in the list.
            return CollectOpticalImpressions(theProject, false, true, refOrderId, true);
        }
        /// <summary>
        /// collects optical impressions matching the specified options
        /// </summary>
        public static IList<CCOpticalImpression> CollectOpticalImpressions(CCProject theProject, bool includeBaseImpressions, bool includeOrderedImpressions, string refOrderId, bool includeActiveImpression)
        {
            // Results come in a fixed order: base impressions, then order impressions, then the
            // active impression, with each group kept in its source order.
            IList<CCOpticalImpression> resultList = new List<CCOpticalImpression>();
            if (includeBaseImpressions)
            {
                foreach (CCOpticalImpression oi in theProject.OpticalImpressions)
                {
                    resultList.Add(oi);
                }
            }

            if (includeOrderedImpressions)
            {
                // A null or empty refOrderId widens the selection to every order relation instead
                // of selecting none.
                if (String.IsNullOrEmpty(refOrderId))
                {// include all from project
                    foreach (CCProjectOrderRel oRel in theProject.OpticalImpressionsForOrders)
                    {
                        foreach (CCOpticalImpression oi in oRel.OpticalImpressions)
                        {
                            resultList.Add(oi);
                        }
                    }
                }
                else
                {// include only the orderrel-specific ones
                    CCProjectOrderRel oRel = theProject.GetOpticalImpressionForOrder(refOrderId);
                    // An unknown order id yields no order impressions rather than an error.
                    if (oRel != null)
                    {
                        foreach (CCOpticalImpression oi in oRel.OpticalImpressions)
                        {
                            resultList.Add(oi);
                        }
                    }
                }
            }

            if (includeActiveImpression)
            {
                CCSurfaceModel sm = theProject.ActiveSurfaceModel;
                if (sm != null)
                {
                    // An active model that is a surface model but not an optical impression is
                    // left out here.
                    if (sm is CCOpticalImpression)
                    {
                        CCOpticalImpression oi = sm as CCOpticalImpression;
                        // Only the active impression is checked for duplicates, using the list's
                        // Contains and so the impression's own equality; base and order
                        // impressions are added as they come.
                        if (! resultList.Contains(oi))
                        {
                            resultList.Add(oi);
                        }
                    }
                }
            }


            return resultList;
        }
        #region - Proxy to use from clients
        public string ToXmlString(CCProject project)
        {
            // With a null product and version the header writes no attributes, since it skips null
            // values; order relations are included.
            return ToXmlString(project, null, null);
        }

        /// <summary>
        /// produces a xml representation of the specified project along with the specified version with all order-relevant data embedded
        /// </summary>
        public string ToXmlString(CCProject project, string sourceProduct, Version version)
        {
            // Delegates with includeOrders set, so this overload always writes an
            // OpticalImpressionsForOrders element.
            return ToXmlString(project, true, sourceProduct, version);
        }

        /// <summary>
        /// produces a xml representation of the specified project along with the specified version
        /// </summary>
        /// <param name="project">the project to be serialized</param>
        public string ToXmlString(CCProject project, bool includeOrders, string sourceProduct, Version version)
        {
            // The project's own XML becomes the output document, and every nested element is
            // appended under its root element, so the result is the project XML plus these
            // children and the header attributes.
            XmlDocument doc = LoadXml(project.ToXmlString());
            XmlNode rootNode = GetRootNode(doc);
            // Base impressions are always written; an empty list still becomes an empty
            // OpticalImpressions element.
            AppendToNode(doc, rootNode, project.OpticalImpressions, XmlTag_OpticalImpressions);
            if (includeOrders)
            {
                AppendToNode(doc, rootNode, project.OpticalImpressionsForOrders, XmlTag_OpticalImpressionsForOrders);
            }
            if (project.ActiveSurfaceModel != null)
            {
                // The argument is typed CCSurfaceModel, so overload resolution picks the
                // surface-model AppendToNode. Only the model's own XML content is copied and no
                // Restorations list is nested, even when the model is an optical impression.
                AppendToNode(doc, rootNode, project.ActiveSurfaceModel, XmlTag_ActiveSurfaceModel);
            }
            CCSerializationHeader header = new CCSerializationHeader(sourceProduct, version);
            // Header attributes are written on the root element, and a null product or version is
            // left out.
            header.ToXmlNode(doc, rootNode);

            string result = doc.InnerXml;
            return result;
        }

        /// <summary>
        /// produces an xml-representation of the specified project containing only the optical impressions
        /// relevant for the specified order
        /// </summary>
        public string ToXmlString(CCProject project, string refOrderId, string sourceProduct, Version version)
        {
            XmlDocument doc = LoadXml(project.ToXmlString());
            XmlNode rootNode = GetRootNode(doc);
            // Example: refOrderId "A" names a relation holding impressions I1 and I2, and the
            // project has no active model. Then oImps is [I1, I2]; both are written under
            // OpticalImpressions, and I1 is also written as ActiveSurfaceModel. If the project
            // does have an active optical impression, it already sits at the end of oImps and no
            // ActiveSurfaceModel element is written.
            IList<CCOpticalImpression> oImps = CollectOpticalImpressionsForOrder(project, refOrderId);

            if (oImps != null)
            {
                // No OpticalImpressionsForOrders element is produced, so reading this XML back
                // places the selected impressions among the project's base impressions.
                AppendToNode(doc, rootNode, oImps, XmlTag_OpticalImpressions);
            }
            // The first selected impression serves as active surface model only when the project
            // has none of its own.
            CCSurfaceModel sm = project.ActiveSurfaceModel  == null && oImps.Count > 0 ? oImps[0] : null;
            if (sm != null)
            {
                AppendToNode(doc, rootNode, sm, XmlTag_ActiveSurfaceModel);
            }
            CCSerializationHeader header = new CCSerializationHeader(sourceProduct, version);
            header.ToXmlNode(doc, rootNode);

            string result = doc.InnerXml;
            return result;
        }
        /// <summary>
        /// Deserializes a project from the specified xmlString.
        /// </summary>
        public CCProject FromXmlString(string xmlString)
        {
            // This overload discards the product and version read from the header.
            string sProduct = null;
            Version dataVersion = null;

            return FromXmlString(xmlString, ref sProduct, ref dataVersion);
        }

        public CCProject FromXmlString(string xmlString, ref string srcProduct, ref Version dataVersion)
        {
            // The same text is parsed twice: once by CCProject.FromXmlString for the project's own
            // data, and once here as an XmlDocument so the nested elements can be walked.
            CCProject project = CCProject.FromXmlString(xmlString);
            XmlDocument doc = LoadXml(xmlString);
            XmlNode rootNode = GetRootNode(doc);

            // ensure : content is complete
            XmlNode specNode = null;
            // The indexer returns only the first child whose name matches exactly,
            // case-sensitively, whereas the item elements below it are matched ignoring case.
            specNode = rootNode[XmlTag_OpticalImpressions];
            if (specNode != null)
            {
                AddOpticalImpressionsFrom(specNode, project);
            }
            specNode = rootNode[XmlTag_OpticalImpressionsForOrders];
            if (specNode != null)
            {
                AddProjectOrderRelsFrom(specNode, project);
            }
            // Runs after both impression lists are filled. The ActiveSurfaceModel element written
            // by ToXmlString is not read here; the active model comes from this call.
            project.RestoreActiveSurfaceModel();
            // finalize
            CCSerializationHeader header = CCSerializationHeader.FromXmlNode(rootNode);
            srcProduct = header.SourceProduct;
            dataVersion = header.DataVersion;
            return project;
        }
        #endregion - Proxy to use from outside

        #region helper
        private XmlNode GetRootNode(XmlDocument doc)
        {
            return doc.DocumentElement;
        }
        private string LoadInnerXml(string xmlString)
        {
            XmlDocument doc = LoadXml(xmlString);
            return doc.InnerXml;
        }
        private XmlDocument LoadXml(string xmlString)
        {
            XmlDocument doc = new XmlDocument();
            // Clearing the resolver keeps LoadXml from fetching external DTDs or entities that the
            // text refers to.
            doc.XmlResolver = null;
            doc.LoadXml(xmlString);
            return doc;
        }
        #endregion

        #region append
        /// <summary>
        /// Every single-object AppendToNode follows one pattern: parse the object's ToXmlString
        /// output, create an element named name (or the type's default tag when name is null), and
        /// copy the parsed root's inner XML into it. Only child nodes and text carry over;
        /// attributes on the serialized root element are dropped.
        /// </summary>
        private XmlNode AppendToNode(XmlDocument targetDoc, XmlNode parentNode, CCSurfaceModel sm, string name)
        {
            XmlDocument submDoc = LoadXml(sm.ToXmlString());
            XmlNode subRoot = GetRootNode(submDoc);
            string sName = (name == null ? XmlTag_CCSurfaceModel : name);
            XmlNode smNode = targetDoc.CreateElement(sName);
            smNode.InnerXml = subRoot.InnerXml;
            parentNode.AppendChild(smNode);
            return smNode;
        }
        private XmlNode AppendToNode(XmlDocument targetDoc, XmlNode parentNode, CCProjectOrderRel por, string name)
        {
            XmlDocument subDoc = LoadXml(por.ToXmlString());
            XmlNode subRootNode = GetRootNode(subDoc);
            string sName = (name == null ? XmlTag_CCProjectOrderRel : name);
            XmlNode porNode = targetDoc.CreateElement(sName);
            porNode.InnerXml = subRootNode.InnerXml;
            // The relation's impressions are nested after its own content under
            // OpticalImpressions, which is the child ProjectOrderRelFromXmlNode looks for when
            // reading.
            AppendToNode(targetDoc, porNode, por.OpticalImpressions, XmlTag_OpticalImpressions);
            parentNode.AppendChild(porNode);
            return porNode;
        }
        private XmlNode AppendToNode(XmlDocument targetDoc, XmlNode parentNode, IList<CCProjectOrderRel> pors, string name)
        {
            // List overloads always emit the container element, empty when the list has no items.
            // They pass null as name, so each item gets its type's default tag, which is the tag
            // the reading loops match.
            XmlNode listNode = targetDoc.CreateElement(name);
            foreach (CCProjectOrderRel por in pors)
            {
                AppendToNode(targetDoc, listNode, por, null);
            }
            parentNode.AppendChild(listNode);
            return listNode;
        }
        private XmlNode AppendToNode(XmlDocument targetDoc, XmlNode parentNode, CCOpticalImpression oi, string name)
        {
            XmlDocument subDoc = LoadXml(oi.ToXmlString());
            XmlNode subRootNode = GetRootNode(subDoc);
            string sName = (name == null) ? XmlTag_CCOpticalImpression : name;
            XmlNode oiNode = targetDoc.CreateElement(sName);
            oiNode.InnerXml = subRootNode.InnerXml;
            // Restorations are nested inside each impression element; OpticalImpressionFromXmlNode
            // reads them back.
            AppendToNode(targetDoc, oiNode, oi.Restorations, XmlTag_Restorations);

            parentNode.AppendChild(oiNode);
            return oiNode;
        }
        private XmlNode AppendToNode(XmlDocument targetDoc, XmlNode parentNode, IList<CCOpticalImpression> optImpressions, string name)
        {
            XmlNode listNode = targetDoc.CreateElement(name);
            foreach (CCOpticalImpression oi in optImpressions)
            {
                AppendToNode(targetDoc, listNode, oi, null);
            }
            parentNode.AppendChild(listNode);
            return listNode;
        }
        private XmlNode AppendToNode(XmlDocument targetDoc, XmlNode parentNode, CCRestoration restoration, string name)
        {
            XmlDocument subDoc = LoadXml(restoration.ToXmlString());
            XmlNode subRootNode = GetRootNode(subDoc);
            string sName = (name == null) ? XmlTag_CCRestoration : name;
            XmlNode oiNode = targetDoc.CreateElement(sName);
            oiNode.InnerXml = subRootNode.InnerXml;
            // Preparation margins are the deepest level and get no further nesting.
            AppendToNode(targetDoc, oiNode, restoration.PreparationMargins, XmlTag_PreparationMargins);

            parentNode.AppendChild(oiNode);
            return oiNode;
        }
        private XmlNode AppendToNode(XmlDocument targetDoc, XmlNode parentNode, IList<CCRestoration> restorations, string name)
        {
            XmlNode listNode = targetDoc.CreateElement(name);
            foreach (CCRestoration r in restorations)
            {
                AppendToNode(targetDoc, listNode, r, null);
            }
            parentNode.AppendChild(listNode);
            return listNode;
        }
        private XmlNode AppendToNode(XmlDocument targetDoc, XmlNode parentNode, CCPreparationMargin margin, string name)
        {
            XmlDocument subDoc = LoadXml(margin.ToXmlString());
            XmlNode subRootNode = GetRootNode(subDoc);
            string sName = (name == null) ? XmlTag_CCPreparationMargin : name;
            XmlNode oiNode = targetDoc.CreateElement(sName);
            oiNode.InnerXml = subRootNode.InnerXml;
            parentNode.AppendChild(oiNode);
            return oiNode;
        }
        private XmlNode AppendToNode(XmlDocument targetDoc, XmlNode parentNode, IList<CCPreparationMargin> margins, string name)
        {
            XmlNode listNode = targetDoc.CreateElement(name);
            foreach (CCPreparationMargin m in margins)
            {
                AppendToNode(targetDoc, listNode, m, null);
            }
            parentNode.AppendChild(listNode);
            return listNode;
        }


        #endregion


        /// <summary>
        /// The relation is parsed from its whole element. Its OpticalImpressions child, the first
        /// exact-name match only, is then rebuilt into the relation's list.
        /// </summary>
        private CCProjectOrderRel ProjectOrderRelFromXmlNode(XmlNode node)
        {
            CCProjectOrderRel por = CCProjectOrderRel.FromXmlString(node.OuterXml);
            XmlNode specNode = node[XmlTag_OpticalImpressions];
            if (specNode != null)
            {
                AddOpticalImpressionsFrom(specNode, por);
            }
            return por;
        }
        private CCOpticalImpression OpticalImpressionFromXmlNode(XmlNode node)
        {
            // A null node fails early with ArgumentNullException.
            if (node == null)
            {
                throw new ArgumentNullException();
            }
            CCOpticalImpression oi = CCOpticalImpression.FromXmlString(node.OuterXml);
            XmlNode childNode = null;
            int cindex = 0;
            // Every child named Restorations, compared ignoring case, contributes its
            // restorations, so several such containers are merged in document order.
            while (cindex < node.ChildNodes.Count)
            {
                childNode = node.ChildNodes.Item(cindex++);
                if (childNode.Name.ToLowerInvariant().Equals(XmlTag_Restorations.ToLowerInvariant()))
                {
                    AddRestorationsFrom(childNode, oi);
                }
            }
            return oi;
        }

        /// <summary>
        /// Non-element children such as whitespace or comments never match, because their node
        /// names begin with '#'.
        /// </summary>
        private void AddOpticalImpressionsFrom(XmlNode node, CCProject targetProject)
        {
            CCOpticalImpression oi = null;
            XmlNode childNode = null;
            int cindex = 0;
            while (cindex < node.ChildNodes.Count)
            {
                childNode = node.ChildNodes.Item(cindex++);
                if (childNode.Name.ToLowerInvariant().Equals(XmlTag_CCOpticalImpression.ToLowerInvariant()))
                {
                    oi = OpticalImpressionFromXmlNode(childNode);
                    // Project impressions are added through AddOpticalImpression, while the
                    // relation overload below adds straight to the OpticalImpressions list.
                    targetProject.AddOpticalImpression(oi);
                }
            }
        }
        private void AddRestorationsFrom(XmlNode node, CCOpticalImpression oImp)
        {
            CCRestoration restoration = null;
            XmlNode childNode = null;
            int cindex = 0;
            while (cindex < node.ChildNodes.Count)
            {
                childNode = node.ChildNodes.Item(cindex++);
                if (childNode.Name.ToLowerInvariant().Equals(XmlTag_CCRestoration.ToLowerInvariant()))
                {
                    // Each restoration is built from its whole element; its margins come only from
                    // the first child named exactly PreparationMargins.
                    restoration = CCRestoration.FromXmlString(childNode.OuterXml);

                    if (childNode[XmlTag_PreparationMargins] != null)
                    {
                        AddPreparationMarginsFrom(childNode[XmlTag_PreparationMargins], restoration);
                    }
                    oImp.Restorations.Add(restoration);
                }
            }
        }
        private void AddPreparationMarginsFrom(XmlNode node, CCRestoration restoration)
        {
            CCPreparationMargin oi = null;
            XmlNode childNode = null;
            int cindex = 0;
            while (cindex < node.ChildNodes.Count)
            {
                childNode = node.ChildNodes.Item(cindex++);
                if (childNode.Name.ToLowerInvariant().Equals(XmlTag_CCPreparationMargin.ToLowerInvariant()))
                {
                    oi = CCPreparationMargin.FromXmlString(childNode.OuterXml);
                    restoration.PreparationMargins.Add(oi);
                }
            }
        }

        private void AddOpticalImpressionsFrom(XmlNode node, CCProjectOrderRel targetProject)
        {
            CCOpticalImpression oi = null;
            XmlNode childNode = null;
            int cindex = 0;
            while (cindex < node.ChildNodes.Count)
            {
                childNode = node.ChildNodes.Item(cindex++);
                if (childNode.Name.ToLowerInvariant().Equals(XmlTag_CCOpticalImpression.ToLowerInvariant()))
                {
                    oi = OpticalImpressionFromXmlNode(childNode);
                    targetProject.OpticalImpressions.Add(oi);
                }
            }
        }
        /// <summary>
        /// Each CCProjectOrderRel child becomes one relation, appended to the project's
        /// OpticalImpressionsForOrders list in document order.
        /// </summary>
        private void AddProjectOrderRelsFrom(XmlNode node, CCProject targetProject)
        {
            CCProjectOrderRel por = null;
            XmlNode childNode = null;
            int cindex = 0;
            while (cindex < node.ChildNodes.Count)
            {
                childNode = node.ChildNodes.Item(cindex++);
                if (childNode.Name.ToLowerInvariant().Equals(XmlTag_CCProjectOrderRel.ToLowerInvariant()))
                {
                    por = ProjectOrderRelFromXmlNode(childNode);
                    targetProject.OpticalImpressionsForOrders.Add(por);
                }
            }
        }

        #region - constants -------------------------
        /// <summary>
        /// Writing and reading share these element names. Readers compare item tags ignoring case
        /// but look up list containers by exact name, so renaming a tag stops XML written under the
        /// previous name from being read.
        /// </summary>
        static string XmlTag_OpticalImpressions = "OpticalImpressions";
        static string XmlTag_CCOpticalImpression = "CCOpticalImpression";
        static string XmlTag_Restorations = "Restorations";
        static string XmlTag_CCRestoration = "CCRestoration";
        static string XmlTag_CCPreparationMargin = "CCPreparationMargin";
        static string XmlTag_PreparationMargins = "PreparationMargins";

        static string XmlTag_OpticalImpressionsForOrders = "OpticalImpressionsForOrders";
        static string XmlTag_CCProjectOrderRel = "CCProjectOrderRel";
        static string XmlTag_ActiveSurfaceModel = "ActiveSurfaceModel";
        static string XmlTag_CCSurfaceModel = "CCSurfaceModel";
        #endregion

        /// <summary>
        /// Holds the source product and data version. ToXmlNode writes them as Source-Product and
        /// Data-Version attributes on a given node, and FromXmlNode reads them back from the same
        /// attribute names.
        /// </summary>
        public class CCSerializationHeader
        {
            private Version _dataVersion;
            private string _sourceProduct;
            public CCSerializationHeader(string sourceProduct, Version dataVersion)
            {
                this.SourceProduct = sourceProduct;
                this.DataVersion = dataVersion;
            }
            /// <summary>
            /// returns a xml representation of the specified CCSerializationHeader
            /// </summary>
            public static string ToXml(string sourceProduct, Version version)
            {
                // Builds a standalone document whose only element is CCSerializationHeader
                // carrying the attributes; for example, a null product and version 1.2 give
                // <CCSerializationHeader Data-Version="1.2" />.
                XmlDocument doc = new XmlDocument();
                CCSerializationHeader header = new CCSerializationHeader(sourceProduct, version);
                XmlNode rootNode = doc.CreateElement("CCSerializationHeader");
                doc.AppendChild(rootNode);
                header.ToXmlNode(doc, rootNode);

                return doc.OuterXml;
            }
            /// <summary>
            /// returns a xml representation of the instance
            /// </summary>
            public string ToXml()
            {
                return ToXml(this.SourceProduct,this.DataVersion);
            }
            /// <summary>
            /// intializes an instance from the specified CCSeliarizationHeader xmlContent
            /// </summary>
            public static CCSerializationHeader FromXml(string xmlContent)
            {
                CCSerializationHeader header = new CCSerializationHeader();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // Loads the text without a resolver and reads the attributes of its document
                // element.
                doc.LoadXml(xmlContent);
                XmlNode rootNode = doc.DocumentElement;
                return CCSerializationHeader.FromXmlNode(rootNode);
            }
            /// <summary>
            /// Parameterless constructor used by the readers; it leaves both values null.
            /// </summary>
            private CCSerializationHeader() { }

            public string SourceProduct
            {
                get { return _sourceProduct; }
                set { _sourceProduct = value; }
            }
            public Version DataVersion
            {
                get { return _dataVersion; }
                set { _dataVersion = value; }
            }
            #region - XmlSerialization helper for internal use
            /// <summary>
            /// can be used to write this instance into a given xmlnoode
            /// </summary>
            internal XmlNode ToXmlNode(XmlDocument doc, XmlNode node)
            {
                // Null values are skipped rather than written as empty attributes, so a null
                // product reads back as null.
                if (this.SourceProduct != null)
                {
                    XmlAttribute sourceAttr = doc.CreateAttribute("Source-Product");
                    sourceAttr.Value = this.SourceProduct;
                    node.Attributes.Append(sourceAttr);
                }
                if (this.DataVersion != null)
                {
                    XmlAttribute dataVersionAttr = doc.CreateAttribute("Data-Version");
                    // Version.ToString writes only the components that were set; for example, new
                    // Version(2,1) becomes "2.1" and reads back as an equal Version.
                    dataVersionAttr.Value = this.DataVersion.ToString();
                    node.Attributes.Append(dataVersionAttr);
                }
                return node;
            }
            internal static CCSerializationHeader FromXmlNode(XmlNode node)
            {
                // A null node yields a null header.
                CCSerializationHeader header = null;

                if (node != null)
                {
                    header = new CCSerializationHeader();
                    XmlAttribute attr = node.Attributes["Source-Product"];
                    if (attr != null)
                    {
                        header.SourceProduct = attr.Value;
                    }
                    attr = node.Attributes["Data-Version"];
                    if (attr != null)
                    {
                        header.DataVersion = new Version(attr.Value);
                    }
                }
                return header;
            }
            #endregion - XmlSerialization helper for internal use
        }
    }
}
