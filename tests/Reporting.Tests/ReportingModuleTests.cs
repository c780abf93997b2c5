using System;
using System.Collections.Generic;
using Evvovik.Reporting;
using Xunit;

/// <summary>
/// What 052's ReportingDialog (WPF, not run here) asks of the findings and the image server Sidexis
/// hands it, in the dialog's own order: SetFindings lists them (ListBox text = ToString) and selects
/// the first, the property combo reads /finding/ paths, Get X-ray parses each ImageType name, Demo
/// cuts seven Panorama slices from -10 to 10 mm and a Volume3D view.
/// </summary>
public unsafe class ReportingModuleTests
{
    [Fact]
    public void ReportingModuleListsTheFindingsAndGetsTheirImages()
    {
        using (SidexisHost host = new SidexisHost())
        using (ImageServer server = new ImageServer(host.Manager))
        {
            IFinding[] findings = { new FindingWrapper(host.Caries, 0), new FindingWrapper(host.Cyst, 1) };
            Assert.Equal(new[] { "(a) Caries", "(b) Cyst" }, Array.ConvertAll(findings, f => f.ToString()));

            IFinding selected = findings[0];
            Assert.Equal(new[] { "36", "Caries", "Distal caries, close to the pulp", "a", "17", 3.0.ToString(), "Radiology" },
                new[] { selected.Regio, selected.Title, selected.Description, selected.Reference, selected.ID.ToString(),
                        selected.Radius.ToString(), selected.ActiveWorkspace.ToString() });

            // Get X-ray: every listed image type, the selected finding marked
            List<string> notAvailable = new List<string>();
            foreach (string name in Enum.GetNames(typeof(FindingImageDescriptor.ImageType)))
            {
                FindingImageDescriptor fid = new FindingImageDescriptor();
                fid.imageWidth = 90;
                fid.imageHeight = 60;
                fid.imageHorizontalResolution = fid.imageVerticalResolution = 300;
                fid.imageID = 1;
                fid.findingNumber = selected.ID;
                fid.findingMarkIDs = new[] { selected.ID };
                fid.type = (FindingImageDescriptor.ImageType)Enum.Parse(typeof(FindingImageDescriptor.ImageType), name, true);
                server.InitGroup(fid.findingNumber);
                try
                {
                    server.GetImage(fid);
                    Assert.Equal(new System.Drawing.Size(90, 60), fid.image.Size);
                }
                catch (ImageNotAvailableException)
                {
                    notAvailable.Add(name);
                }
                server.ExitGroup();
            }
            Assert.Empty(notAvailable);

            // Demo: seven panoramic slices and the 3D view of the selected finding
            server.InitGroup(selected.ID);
            FindingImageDescriptor demo = new FindingImageDescriptor();
            demo.findingNumber = selected.ID;
            demo.type = FindingImageDescriptor.ImageType.Panorama;
            demo.imageHorizontalResolution = demo.imageVerticalResolution = 96;
            demo.imageWidth = 95;
            demo.imageHeight = 95;
            List<int> ids = new List<int>();
            double offset = -10;
            for (int i = 0; i < 7; i++, offset += 10.0 / 3)
            {
                demo.imageID = i;
                demo.slicePosition = (float)offset;
                server.GetImage(demo);
                Assert.Equal(new System.Drawing.Size(95, 95), demo.image.Size);
                ids.Add(demo.imageID);
            }
            demo.type = FindingImageDescriptor.ImageType.Volume3D;
            demo.sliceReferenceIDs = ids.ToArray();
            demo.slicePosition = 0;
            demo.imageWidth = demo.imageHeight = 190;
            server.GetImage(demo);
            Assert.Equal(new System.Drawing.Size(190, 190), demo.image.Size);
            Assert.StartsWith("Mip", demo.overlays);
            server.ExitGroup();
        }
    }
}
