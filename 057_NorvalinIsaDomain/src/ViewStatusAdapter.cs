/*
 * Serializes a ViewStatus to a Views XML document and merges such a document back into an existing
 * ViewStatus. Writing emits one View element per view with pan, zoom, orientation and transfer
 * functions. For 3D views it adds the rotation matrix, raycaster, hardware rendering settings and
 * up to seven cut planes, then a Workspace element for the layout. Reading matches View elements
 * to existing views by name and creates the missing ones before overwriting their properties.
 * Transfer functions are rebuilt per view from a table keyed by type uid and shared across views.
 * Element names written here must match those read, because many are read without a null check.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Norvalin.Isa.Domain {
    /// <summary>
    /// Maps view status object to galileos xml data representation.
    /// </summary>
    internal class ViewStatusAdapter : AbstractGalileosDataAdapter
    {
        public string ToGalileosXML(ViewStatus viewStatus) {
            if (viewStatus == null)
                return "";

            // This local shadows the static culture with its NumberFormatInfo. Both format
            // invariantly, and every ToString(culture) in this method uses the local.
            var culture = AbstractGalileosDataAdapter.culture.NumberFormat;

            XmlDocument doc = new XmlDocument();

            XmlNode vieNode = doc.CreateElement("Views");
            doc.AppendChild(vieNode);
            
            XmlNode node = null;

            foreach (View viewItem in viewStatus.Views)
            {
                XmlNode viwNode = doc.CreateElement("View");

                XmlAttribute name = doc.CreateAttribute("name");
                name.Value = viewItem.Name ?? "Unknown View";
                viwNode.Attributes.Append(name);
                // The active view gets both an active="1" attribute and an Active child element,
                // and the reader accepts either.
                if (viewItem.Equals(viewStatus.ActiveView))
                {
                    XmlAttribute attrib = doc.CreateAttribute("active");
                    attrib.Value = "1";
                    viwNode.Attributes.Append(attrib);
                    AppendChildNode(doc, viwNode, "Active", "1");
                }

                // The reader expects Zoom on every View element. PanX and PanY may be absent.
                if (viewItem.Pan != null) {
                    node = doc.CreateElement("PanX");
                    node.InnerText = Double2String(viewItem.Pan.X);
                    viwNode.AppendChild(node);

                    node = doc.CreateElement("PanY");
                    node.InnerText = Double2String(viewItem.Pan.Y);
                    viwNode.AppendChild(node);
                }

                node = doc.CreateElement("Zoom");
                // Zoom uses the default float text rather than "R", and the reader parses it back
                // with float.TryParse.
                node.InnerText = viewItem.Zoom.ToString(culture);
                viwNode.AppendChild(node);

                if (viewItem.Ori != null) {
                    node = doc.CreateElement("Orientation");
                    node.InnerText = viewItem.Ori;
                    viwNode.AppendChild(node);
                }

                // For a new view, the reader picks View3d only when RotationMatrix is present. A
                // View3d without a matrix therefore reads back as a plain View unless a view with
                // that name already exists.
                if (viewItem is View3d) {
                    View3d view3d = viewItem as View3d;
                    if (view3d.RotationMatrix != null) {
                        node = doc.CreateElement("RotationMatrix");
                        // Read back by assigning the same ValueAsString property on a new Matrix.
                        node.InnerText = view3d.RotationMatrix.ValueAsString;
                        viwNode.AppendChild(node);
                    }
                }

                foreach (TransferFunction tf in viewItem.TransferFunctions)
                {
                    XmlNode tfNode = doc.CreateElement("TransferFunction");

                    XmlAttribute attr = doc.CreateAttribute("uid");
                    // The uid attribute is the key the reader uses to share one TransferFunction
                    // object across views.
                    attr.Value = tf.TypeUid.ToString(culture);
                    tfNode.Attributes.Append(attr);

                    node = doc.CreateElement("Brightness");
                    node.InnerText = Double2String(tf.Brightness);
                    tfNode.AppendChild(node);

                    node = doc.CreateElement("Contrast");
                    node.InnerText = Double2String(tf.Contrast);
                    tfNode.AppendChild(node);

                    node = doc.CreateElement("Gamma");
                    node.InnerText = Double2String(tf.Gamma);
                    tfNode.AppendChild(node);

                    viwNode.AppendChild(tfNode);
                }

                if (viewItem is View3d) {
                    View3d view3d = viewItem as View3d;

                    PlanRaycaster raycaster = view3d.PlanRaycaster;
                    if (raycaster != null) {
                        XmlNode pracNode = doc.CreateElement("PlanRaycaster");

                        node = doc.CreateElement("Function");
                        node.InnerText = raycaster.Function.ToString(culture);
                        pracNode.AppendChild(node);

                        node = doc.CreateElement("IsoValue");
                        node.InnerText = Double2String(raycaster.IsoValue);
                        pracNode.AppendChild(node);

                        node = doc.CreateElement("Opacity");
                        node.InnerText = Double2String(raycaster.Opacity);
                        pracNode.AppendChild(node);

                        viwNode.AppendChild(pracNode);
                    }

                    HWRendering hwr = view3d.HWRendering;
                    if (hwr != null) {
                        XmlNode hwrNode = doc.CreateElement("HWRendering");

                        node = doc.CreateElement("Function");
                        node.InnerText = hwr.Function.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("SurfaceThreshold");
                        node.InnerText = hwr.SurfaceThreshold.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("SurfaceTransparency");
                        node.InnerText = hwr.SurfaceTransparency.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("VolumeBonesThreshold");
                        node.InnerText = hwr.VolumeBonesThreshold.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("VolumeBonesTransparency");
                        node.InnerText = hwr.VolumeBonesTransparency.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("VolumeWithContourBonesThreshold");
                        node.InnerText = hwr.VolumeWithContourBonesThreshold.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("VolumeWithContourBonesTransparency");
                        node.InnerText = hwr.VolumeWithContourBonesTransparency.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("VolumeWithContourBonesVisibility");
                        // Booleans are written as 1 or 0, and the reader treats any nonzero
                        // integer as true.
                        node.InnerText = hwr.VolumeWithContourBonesVisibility ? 1.ToString(culture) : 0.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("VolumeWithContourSoftTissueCenter");
                        node.InnerText = hwr.VolumeWithContourSoftTissueCenter.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("VolumeWithContourSoftTissueTransparency");
                        node.InnerText = hwr.VolumeWithContourSoftTissueTransparency.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("VolumeWithContourSoftTissueVisibility");
                        node.InnerText = hwr.VolumeWithContourSoftTissueVisibility ? 1.ToString(culture) : 0.ToString(culture);
                        hwrNode.AppendChild(node);

                        node = doc.CreateElement("ClippingMode");
                        node.InnerText = hwr.ClippingMode.ToString(culture);
                        hwrNode.AppendChild(node);

                        // Each call may add a CutPlaneN_P and a CutPlaneN_N element, for indices 0
                        // through 6.
                        SerializeCutPlane(hwr.CutPlane0, 0, doc, hwrNode);
                        SerializeCutPlane(hwr.CutPlane1, 1, doc, hwrNode);
                        SerializeCutPlane(hwr.CutPlane2, 2, doc, hwrNode);
                        SerializeCutPlane(hwr.CutPlane3, 3, doc, hwrNode);
                        SerializeCutPlane(hwr.CutPlane4, 4, doc, hwrNode);
                        SerializeCutPlane(hwr.CutPlane5, 5, doc, hwrNode);
                        SerializeCutPlane(hwr.CutPlane6, 6, doc, hwrNode);

                        if (!string.IsNullOrEmpty(hwr.LastActiveSliceView)) {
                            AppendChildNode(doc, hwrNode, "LastActiveSliceView", hwr.LastActiveSliceView);
                        }

                        viwNode.AppendChild(hwrNode);
                    }
                }

                vieNode.AppendChild(viwNode);
            }

            // layout
            if (viewStatus.Layout != null) {
                // The layout goes into the name attribute with empty element text, and it is
                // marked active so that the reader selects it.
                AppendChildNode(doc, vieNode, "Workspace", null,
                                "name", viewStatus.Layout,
                                "active", "1");
            }

            return doc.InnerXml;
        }

        /// <summary>
        /// The point and the normal are each written only when non-null, under names built from the
        /// index, so index 2 gives CutPlane2_P and CutPlane2_N.
        /// </summary>
        private void SerializeCutPlane(Plane plane, int planeIndex, XmlDocument doc, XmlNode parentNode) {
            if (plane == null)
                return;

            var pname = string.Format("CutPlane{0}_P", planeIndex);
            var node = doc.CreateElement(pname);
            if (plane.Point != null) {
                node.InnerText = plane.Point.ToString(" ");
                parentNode.AppendChild(node);
            }

            pname = string.Format("CutPlane{0}_N", planeIndex);
            node = doc.CreateElement(pname);
            if (plane.Normal != null) {
                node.InnerText = plane.Normal.ToString(" ");
                parentNode.AppendChild(node);
            }
        }

        /// <summary>
        /// A plane is rebuilt only when its _P element exists. A missing or empty _N leaves Normal
        /// null, because String2Vector3d returns null for such text. A plane written with only a
        /// normal therefore reads back as null.
        /// </summary>
        private Plane DeserializeCutPlane(XmlNode hwrNode, int planeIndex) {
            Plane plane = null;
            var pname = string.Format("CutPlane{0}_P", planeIndex);
            if (hwrNode[pname] != null) {
                plane = new Plane();
                plane.Point = String2Vector3d(GetInnerText(hwrNode, pname));

                pname = string.Format("CutPlane{0}_N", planeIndex);
                plane.Normal = String2Vector3d(GetInnerText(hwrNode, pname));
            }
            return plane;
        }

        /// <summary>
        /// Mutates viewStatus in place, and null or empty input leaves it unchanged. Malformed XML
        /// throws from LoadXml only after the existing views' transfer function lists have been
        /// cleared.
        /// </summary>
        public void UpdateFromGalileosXML(ViewStatus viewStatus, string szGalileosXML) {
            if (viewStatus == null)
                return;

            if (string.IsNullOrEmpty(szGalileosXML)) {
                return;
            }

            // Existing views are indexed by name, so names must be non-null and unique or Add
            // throws. Their transfer function lists are emptied so that only those found in the
            // XML remain.
            IDictionary<string, View> views = new Dictionary<string, View>();
            foreach (View view in viewStatus.Views) {
                views.Add(view.Name, view);
                view.TransferFunctions.Clear();
            }

            int val_int;
            float val_float;
            double val_double;
            string val_str = null;

            // Holds the ViewStatus-wide transfer functions keyed by TypeUid; a duplicate uid makes
            // Add throw.
            IDictionary<int, TransferFunction> tfs = new Dictionary<int, TransferFunction>();
            foreach (TransferFunction tf in viewStatus.TransferFunctions)
            {
                tfs.Add(tf.TypeUid, tf);
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // throws the first parse exception while initializing...
            doc.LoadXml(szGalileosXML);
            XmlNodeList viewNodeList = doc.GetElementsByTagName("View");
            foreach (XmlNode node in viewNodeList)
            {
                // The name attribute is required, and a View element without it throws.
                val_str = node.Attributes["name"].Value;

                View view;
                if (views.ContainsKey(val_str))
                {
                    view = views[val_str];
                }
                else
                {
                    // An unknown name creates a view that is added both to the lookup and to
                    // viewStatus.Views, so the transfer function pass below can find it.
                    view = (node["RotationMatrix"] != null) ? (new View3d()) : (new View());
                    views.Add(val_str, view);
                    viewStatus.Views.Add(view);
                }

                // && binds tighter than ||. The active attribute selects this view only while no
                // view is active yet, whereas an Active child element selects it in every case, so
                // if two views carry Active the later one wins.
                if ((viewStatus.ActiveView == null) && HasActiveFlag(node) ||
                    (node["Active"] != null))
                {
                    viewStatus.ActiveView = view;
                }

                view.Name = val_str;
                view.Ori = (node["Orientation"] != null) ? node["Orientation"].InnerText : null;
                // Zoom must be present, otherwise InnerText throws. A value that does not parse
                // leaves the old zoom, and a missing or unparsable pan value gives a 0 component.
                if (float.TryParse(node["Zoom"].InnerText, numberStyle, culture, out val_float))
                    view.Zoom = val_float;

                // Pan is replaced on every view, so the previous pan never survives a read.
                var pan = new Vector2d();
                if (node["PanX"] != null && double.TryParse(node["PanX"].InnerText, numberStyle, culture, out val_double))
                    pan.X = val_double;
                if (node["PanY"] != null && double.TryParse(node["PanY"].InnerText, numberStyle, culture, out val_double))
                    pan.Y = val_double;
                view.Pan = pan;

                // A view that already exists as a plain View ignores any 3D elements in its XML.
                if (view is View3d) {
                    View3d view3d = view as View3d;
                    if (node["RotationMatrix"] != null) {
                        view3d.RotationMatrix = new Matrix();
                        view3d.RotationMatrix.ValueAsString = node["RotationMatrix"].InnerText;
                    }

                    XmlNode node2 = node["PlanRaycaster"];
                    if (node2 != null) {
                        view3d.PlanRaycaster = new PlanRaycaster();

                        // Function, IsoValue and Opacity must all exist inside PlanRaycaster or
                        // reading throws. The raycaster is a new object, so a value that fails to
                        // parse takes the new object's default, not the old value.
                        if (int.TryParse(node2["Function"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            view3d.PlanRaycaster.Function = val_int;

                        if (double.TryParse(node2["IsoValue"].InnerText, numberStyle, culture, out val_double))
                            view3d.PlanRaycaster.IsoValue = val_double;

                        if (double.TryParse(node2["Opacity"].InnerText, numberStyle, culture, out val_double))
                            view3d.PlanRaycaster.Opacity = val_double;
                    }

                    node2 = node["HWRendering"];
                    if (node2 != null) {
                        // A fresh HWRendering replaces the old one, so settings that fail to parse
                        // take the new object's defaults. Every element from Function to
                        // VolumeWithContourSoftTissueVisibility is required, while ClippingMode,
                        // the cut planes and LastActiveSliceView are optional.
                        HWRendering hwr = new HWRendering();

                        if (int.TryParse(node2["Function"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.Function = val_int;
                        if (int.TryParse(node2["SurfaceThreshold"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.SurfaceThreshold = val_int;
                        if (int.TryParse(node2["SurfaceTransparency"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.SurfaceTransparency = val_int;
                        if (int.TryParse(node2["VolumeBonesThreshold"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.VolumeBonesThreshold = val_int;
                        if (int.TryParse(node2["VolumeBonesTransparency"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.VolumeBonesTransparency = val_int;
                        if (int.TryParse(node2["VolumeWithContourBonesThreshold"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.VolumeWithContourBonesThreshold = val_int;
                        if (int.TryParse(node2["VolumeWithContourBonesTransparency"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.VolumeWithContourBonesTransparency = val_int;
                        if (int.TryParse(node2["VolumeWithContourSoftTissueCenter"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.VolumeWithContourSoftTissueCenter = val_int;
                        if (int.TryParse(node2["VolumeWithContourSoftTissueTransparency"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.VolumeWithContourSoftTissueTransparency = val_int;
                        if (int.TryParse(node2["VolumeWithContourBonesVisibility"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.VolumeWithContourBonesVisibility = (val_int != 0 ? true : false);
                        if (int.TryParse(node2["VolumeWithContourSoftTissueVisibility"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.VolumeWithContourSoftTissueVisibility = (val_int != 0 ? true : false);

                        if ((node2["ClippingMode"]  != null) && 
                            int.TryParse(node2["ClippingMode"].InnerText, System.Globalization.NumberStyles.Integer, culture, out val_int))
                            hwr.ClippingMode = val_int;

                        hwr.CutPlane0 = DeserializeCutPlane(node2, 0);
                        hwr.CutPlane1 = DeserializeCutPlane(node2, 1);
                        hwr.CutPlane2 = DeserializeCutPlane(node2, 2);
                        hwr.CutPlane3 = DeserializeCutPlane(node2, 3);
                        hwr.CutPlane4 = DeserializeCutPlane(node2, 4);
                        hwr.CutPlane5 = DeserializeCutPlane(node2, 5);
                        hwr.CutPlane6 = DeserializeCutPlane(node2, 6);

                        string lastView_str = null;
                        if (node2["LastActiveSliceView"] != null) {
                            lastView_str = node2["LastActiveSliceView"].InnerText;
                        }

                        // Assigned even when the element is absent, so a missing
                        // LastActiveSliceView ends up null.
                        hwr.LastActiveSliceView = lastView_str;

                        view3d.HWRendering = hwr;
                    }
                }
            }
            // Runs after every View element is processed, so the parent-name lookup also finds
            // views created above. The uid attribute and the Brightness, Contrast and Gamma
            // elements are required.
            XmlNodeList tfs_list = doc.GetElementsByTagName("TransferFunction");
            foreach (XmlNode node in tfs_list)
            {
                TransferFunction tf = new TransferFunction();
                if (int.TryParse(node.Attributes["uid"].Value, out val_int))
                    tf.TypeUid = val_int;
                if (double.TryParse(node["Brightness"].InnerText, numberStyle, culture, out val_double))
                    tf.Brightness = val_double;
                if (double.TryParse(node["Contrast"].InnerText, numberStyle, culture, out val_double))
                    tf.Contrast = val_double;
                if (double.TryParse(node["Gamma"].InnerText, numberStyle, culture, out val_double))
                    tf.Gamma = val_double;

                // The parent element's name decides which view receives the function, and a parent
                // without a name attribute throws.
                val_str = node.ParentNode.Attributes["name"].Value;
                if (views.ContainsKey(val_str))
                {
                    TransferFunction _tf = tf;

                    // A function whose uid is already known is updated in place and shared. If two
                    // views both carry uid 3, first with brightness 0.5 and then with 0.7, both
                    // end up holding one object with brightness 0.7.
                    if (tfs.ContainsKey(tf.TypeUid))
                    {
                        _tf = tfs[tf.TypeUid];
                        _tf.Brightness = tf.Brightness;
                        _tf.Contrast = tf.Contrast;
                        _tf.Gamma = tf.Gamma;
                    }
                    else
                    {
                        // A new uid registers the parsed object both in the table and in
                        // viewStatus.TransferFunctions, so later views with this uid reuse it.
                        tfs.Add(tf.TypeUid, tf);
                        viewStatus.TransferFunctions.Add(tf);
                    }

                    views[val_str].TransferFunctions.Add(_tf);
                }
            }

            //
            // Layout / Workspace Status
            //

            XmlNodeList workspaces = doc.GetElementsByTagName("Workspace");
            // The first Workspace with active="1" sets Layout, and with none Layout keeps its
            // prior value. A matching Workspace without a name attribute throws.
            foreach (XmlNode node in workspaces) {
                if (HasActiveFlag(node)) {
                    viewStatus.Layout = node.Attributes["name"].Value;
                    break;
                }
            }
        }
    }


}
