using System;
using Norvalin.Isa.Domain;
using Xunit;

namespace Domain.Tests
{
    public class ScanCopyTests
    {
        /// <summary>
        /// TimeStamp is twelve digits, and only the date part of it ends up in DateOfScan.
        /// </summary>
        const string LibParams =
            "<LibParams><ScanID>NG-4711</ScanID><TimeStamp>201403151230</TimeStamp><Name>Upper jaw</Name>" +
            "<VolSizeX>512</VolSizeX><VolSizeY>512</VolSizeY><VolSizeZ>400</VolSizeZ>" +
            "<VoxelSizeX>0.3</VoxelSizeX><VoxelSizeY>0.3</VoxelSizeY><VoxelSizeZ>0.25</VoxelSizeZ></LibParams>";

        [Fact]
        public void Scan_from_lib_params_and_its_deep_copy()
        {
            VolumeScan scan = VolumeScan.CreateScanFromLibParamsXml(LibParams);
            // ScanID is read into NGSessionID. Name is read into both Title and VolName.
            Assert.Equal("NG-4711", scan.GalileosInfo.NGSessionID);
            Assert.Equal("Upper jaw", scan.Title);
            Assert.Equal("Upper jaw", scan.GalileosInfo.VolName);
            Assert.Equal(new DateTime(2014, 3, 15), scan.DateOfScan);
            // A date read from a valid time stamp locks the date against editing.
            Assert.False(scan.DateOfScanEditable);
            Assert.Equal(new[] { 512, 512, 400 }, new[] { scan.SizeX, scan.SizeY, scan.SizeZ });
            Assert.Equal(new[] { 0.3, 0.3, 0.25 }, new[] { scan.VoxelSizeX, scan.VoxelSizeY, scan.VoxelSizeZ });
            scan.UpdateViewStatus(GalileosXmlTests.ViewerViewStatus);
            scan.UpdateFindingsFromGalileosXML(GalileosXmlTests.ViewerFindings);

            VolumeScan copy = IsaObjectCopier.Copy(scan);

            // The copy counts as equal to the scan, yet every nested object checked below is a
            // separate instance.
            Assert.Equal(scan, copy);
            Assert.Equal("Upper jaw", copy.Title);
            Assert.Equal(new DateTime(2014, 3, 15), copy.DateOfScan);
            Assert.False(copy.DateOfScanEditable);
            Assert.Equal(new[] { 512, 512, 400 }, new[] { copy.SizeX, copy.SizeY, copy.SizeZ });
            Assert.NotSame(scan.GalileosInfo, copy.GalileosInfo);
            Assert.Equal("NG-4711", copy.GalileosInfo.NGSessionID);

            Assert.NotSame(scan.ViewStatus, copy.ViewStatus);
            Assert.Equal("Implant", copy.ViewStatus.Layout);
            Assert.Equal(2, copy.ViewStatus.Views.Count);
            for (int i = 0; i < 2; i++)
                Assert.NotSame(scan.ViewStatus.Views[i], copy.ViewStatus.Views[i]);
            View3d v3d = Assert.IsType<View3d>(copy.ViewStatus.Views[1]);
            Assert.Equal(500.5, v3d.PlanRaycaster.IsoValue);
            Assert.Equal(300, v3d.HWRendering.SurfaceThreshold);
            Assert.Equal(scan.GetViewStatusAsGalileosXml(), copy.GetViewStatusAsGalileosXml());

            // The copied finding project must point back at the copy, not at the original scan.
            Assert.Same(copy, copy.FindingProject.Scan);
            Assert.Equal(2, copy.FindingProject.Findings.Count);
            Assert.NotSame(scan.FindingProject.Findings[0], copy.FindingProject.Findings[0]);
            Assert.Null(copy.FindingProject.Findings[1].ViewStatus);
            Assert.Equal(scan.GetFingingsAsGalileosXML(), copy.GetFingingsAsGalileosXML());
        }

        [Fact]
        public void Finding_with_a_local_timestamp_is_cloned_with_it()
        {
            var finding = new Finding { Title = "Caries", Position = new Vector3d(1, 2, 3), ViewStatus = new ViewStatus() };
            // The Local kind has to be kept by Clone, not just the ticks.
            finding.Timestamp = new DateTime(2014, 3, 15, 12, 30, 0, DateTimeKind.Local);

            var clone = (Finding)finding.Clone();

            Assert.Equal(finding.Timestamp, clone.Timestamp);
            Assert.Equal(DateTimeKind.Local, clone.Timestamp.Kind);
        }

        [Fact]
        public void Lib_params_with_a_bad_time_stamp_leave_the_date_editable()
        {
            // A ten-digit time stamp does not parse. The date then falls back to today and stays
            // editable, while the other fields are still read.
            VolumeScan scan = VolumeScan.CreateScanFromLibParamsXml("<LibParams><TimeStamp>2014031512</TimeStamp><VolSizeX>64</VolSizeX></LibParams>");
            Assert.True(scan.DateOfScanEditable);
            Assert.Equal(DateTime.Today, scan.DateOfScan);
            Assert.Equal(64, scan.SizeX);
        }
    }
}
