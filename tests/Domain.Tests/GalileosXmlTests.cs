using System;
using System.Linq;
using Norvalin.Isa.Domain;
using Xunit;

namespace Domain.Tests
{
    public class GalileosXmlTests
    {
        /// <summary>
        /// Shared with ScanCopyTests. Only the Implant workspace and the Axial view are marked
        /// active.
        /// </summary>
        internal const string ViewerViewStatus =
            "<Views>" +
            "<View name=\"Axial\" active=\"1\"><PanX>1.5</PanX><PanY>-2</PanY><Zoom>1.25</Zoom><Orientation>axial</Orientation>" +
            "<TransferFunction uid=\"3\"><Brightness>0.1</Brightness><Contrast>0.2</Contrast><Gamma>1.1</Gamma></TransferFunction></View>" +
            "<View name=\"3D\"><PanX>0</PanX><PanY>0.5</PanY><Zoom>2</Zoom><RotationMatrix>1 0 0 0 0 -1 0 1 0</RotationMatrix>" +
            "<TransferFunction uid=\"7\"><Brightness>0.3</Brightness><Contrast>0.4</Contrast><Gamma>0.9</Gamma></TransferFunction>" +
            "<PlanRaycaster><Function>2</Function><IsoValue>500.5</IsoValue><Opacity>0.75</Opacity></PlanRaycaster>" +
            "<HWRendering><Function>1</Function><SurfaceThreshold>300</SurfaceThreshold><SurfaceTransparency>10</SurfaceTransparency>" +
            "<VolumeBonesThreshold>400</VolumeBonesThreshold><VolumeBonesTransparency>20</VolumeBonesTransparency>" +
            "<VolumeWithContourBonesThreshold>450</VolumeWithContourBonesThreshold><VolumeWithContourBonesTransparency>30</VolumeWithContourBonesTransparency>" +
            "<VolumeWithContourBonesVisibility>1</VolumeWithContourBonesVisibility><VolumeWithContourSoftTissueCenter>-200</VolumeWithContourSoftTissueCenter>" +
            "<VolumeWithContourSoftTissueTransparency>40</VolumeWithContourSoftTissueTransparency><VolumeWithContourSoftTissueVisibility>0</VolumeWithContourSoftTissueVisibility>" +
            "<ClippingMode>2</ClippingMode><CutPlane3_P>1 2 3</CutPlane3_P><CutPlane3_N>0 0 1</CutPlane3_N><LastActiveSliceView>Axial</LastActiveSliceView></HWRendering></View>" +
            "<Workspace name=\"Overview\" active=\"0\"/><Workspace name=\"Implant\" active=\"1\"/>" +
            "</Views>";

        static void AssertViewerViewStatus(ViewStatus vs)
        {
            // Layout comes from the Workspace marked active="1", not from the first workspace.
            Assert.Equal("Implant", vs.Layout);
            Assert.Equal(2, vs.Views.Count);
            Assert.Equal("Axial", vs.ActiveView.Name);
            View axial = vs.Views[0];
            // Axial must load as a plain View, while the 3D view, which has a rotation matrix and
            // rendering settings, loads as a View3d.
            Assert.IsNotType<View3d>(axial);
            Assert.Equal("axial", axial.Ori);
            Assert.Equal(1.25f, axial.Zoom);
            Assert.Equal(1.5, axial.Pan.X);
            Assert.Equal(-2, axial.Pan.Y);
            TransferFunction tf = Assert.Single(axial.TransferFunctions);
            // The int TypeUid is widened to double so that all four values fit in one array.
            Assert.Equal(new[] { 3, 0.1, 0.2, 1.1 }, new[] { tf.TypeUid, tf.Brightness, tf.Contrast, tf.Gamma });

            View3d v3d = Assert.IsType<View3d>(vs.Views[1]);
            Assert.Equal("1 0 0 0 0 -1 0 1 0", v3d.RotationMatrix.ValueAsString);
            Assert.Equal(7, Assert.Single(v3d.TransferFunctions).TypeUid);
            Assert.Equal(2, v3d.PlanRaycaster.Function);
            Assert.Equal(500.5, v3d.PlanRaycaster.IsoValue);
            Assert.Equal(0.75, v3d.PlanRaycaster.Opacity);
            HWRendering hwr = v3d.HWRendering;
            Assert.Equal(new[] { 1, 300, 10, 400, 20, 450, 30, -200, 40, 2 },
                new[] { hwr.Function, hwr.SurfaceThreshold, hwr.SurfaceTransparency, hwr.VolumeBonesThreshold, hwr.VolumeBonesTransparency,
                        hwr.VolumeWithContourBonesThreshold, hwr.VolumeWithContourBonesTransparency, hwr.VolumeWithContourSoftTissueCenter,
                        hwr.VolumeWithContourSoftTissueTransparency, hwr.ClippingMode });
            Assert.True(hwr.VolumeWithContourBonesVisibility);
            Assert.False(hwr.VolumeWithContourSoftTissueVisibility);
            // Only cut plane 3 is in the XML. Planes with no P/N pair stay null instead of
            // defaulting.
            Assert.Null(hwr.CutPlane0);
            Assert.Equal(new Plane(new Vector3d(1, 2, 3), new Vector3d(0, 0, 1)), hwr.CutPlane3);
            Assert.Equal("Axial", hwr.LastActiveSliceView);
            // The view status gathers every view's transfer functions, one from each view here.
            Assert.Equal(2, vs.TransferFunctions.Count);
        }

        [Fact]
        public void View_status_from_the_viewer_xml_and_back()
        {
            var scan = new VolumeScan();
            scan.UpdateViewStatus(ViewerViewStatus);
            AssertViewerViewStatus(scan.ViewStatus);

            var again = new VolumeScan();
            // Writing and re-reading must give the same result, so nothing may be lost on the way
            // out.
            again.UpdateViewStatus(scan.GetViewStatusAsGalileosXml());
            AssertViewerViewStatus(again.ViewStatus);
        }

        [Fact]
        public void View_status_update_keeps_views_by_name_and_empty_xml_removes_it()
        {
            var scan = new VolumeScan();
            scan.UpdateViewStatus(ViewerViewStatus);
            View axial = scan.ViewStatus.Views[0];

            // The update matches views by name and reuses the existing Axial object. Anything the
            // new XML leaves out, such as Ori or the transfer functions, is cleared. The 3D view,
            // which the XML does not mention, is kept.
            scan.UpdateViewStatus("<Views><View name=\"Axial\"><Active>1</Active><PanX>0</PanX><PanY>0</PanY><Zoom>3</Zoom></View></Views>");
            Assert.Same(axial, scan.ViewStatus.Views[0]);
            Assert.Equal(3f, axial.Zoom);
            Assert.Null(axial.Ori);
            Assert.Empty(axial.TransferFunctions);
            Assert.Equal(2, scan.ViewStatus.Views.Count);

            // An empty string removes the view status altogether.
            scan.UpdateViewStatus("");
            Assert.Null(scan.ViewStatus);
        }

        /// <summary>
        /// A finding's ViewStatus is escaped XML text inside the element, and the description holds
        /// an escaped ampersand. Both must come back as the unescaped text.
        /// </summary>
        internal const string ViewerFindings =
            "<Findings>" +
            "<Finding><Id>4</Id><Title>Caries</Title><Regio>16</Regio><Description>distal &amp; deep</Description><Pos>1.5 2.5 -3.5</Pos>" +
            "<Radius>2</Radius><SliceThickness>0.5</SliceThickness><SliceInterval>1</SliceInterval>" +
            "<ViewStatus>&lt;Views&gt;&lt;View name=\"Axial\" active=\"1\"&gt;&lt;PanX&gt;1&lt;/PanX&gt;&lt;PanY&gt;2&lt;/PanY&gt;&lt;Zoom&gt;1.5&lt;/Zoom&gt;&lt;/View&gt;&lt;/Views&gt;</ViewStatus>" +
            "<ViewStatusMask>3</ViewStatusMask><Timestamp>2014-03-15T12:30:00</Timestamp></Finding>" +
            "<Finding><Title>Cyst</Title><Pos>0 0 0</Pos><Timestamp>2014-03-16T08:00:00</Timestamp></Finding>" +
            "</Findings>";

        static void AssertViewerFindings(VolumeScan scan)
        {
            var findings = scan.FindingProject.Findings;
            Assert.Equal(2, findings.Count);
            Finding caries = findings[0];
            Assert.Equal(4, caries.FindingId);
            Assert.Equal("Caries", caries.Title);
            Assert.Equal("16", caries.Region);
            Assert.Equal("distal & deep", caries.Description);
            Assert.Equal(new Vector3d(1.5, 2.5, -3.5), caries.Position);
            Assert.Equal(2, caries.Radius);
            Assert.Equal(0.5, caries.SliceThickness);
            Assert.Equal(1, caries.SliceInterval);
            Assert.Equal(3, caries.ViewStatusMask);
            Assert.Equal(new DateTime(2014, 3, 15, 12, 30, 0), caries.Timestamp);
            View view = Assert.Single(caries.ViewStatus.Views);
            Assert.Same(view, caries.ViewStatus.ActiveView);
            Assert.Equal(1.5f, view.Zoom);
            Assert.Equal(2, view.Pan.Y);

            Finding cyst = findings[1];
            // The second finding has no Id element and ends up with 1.
            Assert.Equal(1, cyst.FindingId);
            Assert.Null(cyst.ViewStatus);
            // The finding project is tied to the scan through the scan's ISATag in string form.
            Assert.Equal(scan.ISATag.ToString(), scan.FindingProject.VolumeScanIdentifier);
        }

        [Fact]
        public void Findings_from_the_viewer_xml_and_back()
        {
            var scan = new VolumeScan();
            scan.UpdateFindingsFromGalileosXML(ViewerFindings);
            AssertViewerFindings(scan);

            var again = new VolumeScan();
            again.UpdateFindingsFromGalileosXML(scan.GetFingingsAsGalileosXML());
            AssertViewerFindings(again);
        }

        [Fact]
        public void A_finding_read_without_a_full_position_is_written_back_without_one()
        {
            var scan = new VolumeScan();
            // "1 2" has only two components, so no position is kept. Writing back then leaves out
            // Pos instead of inventing one.
            scan.UpdateFindingsFromGalileosXML("<Findings><Finding><Title>Cyst</Title><Pos>1 2</Pos><Timestamp>2014-03-16T08:00:00</Timestamp></Finding></Findings>");
            Assert.Null(scan.FindingProject.Findings[0].Position);
            Assert.DoesNotContain("<Pos>", scan.GetFingingsAsGalileosXML());
        }

        [Fact]
        public void Findings_xml_without_timestamp_is_refused_and_keeps_the_old_findings()
        {
            var scan = new VolumeScan();
            scan.UpdateFindingsFromGalileosXML(ViewerFindings);
            // A finding without a Timestamp makes the whole update throw, and the findings loaded
            // before stay untouched.
            Assert.ThrowsAny<Exception>(() => scan.UpdateFindingsFromGalileosXML("<Findings><Finding><Title>x</Title></Finding></Findings>"));
            Assert.Equal(2, scan.FindingProject.Findings.Count);
        }
    }
}
