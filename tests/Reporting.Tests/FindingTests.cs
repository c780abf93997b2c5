using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Evvovik.Reporting;
using SidexisWrapper;
using Xunit;

public unsafe class FindingTests
{
    [Fact]
    public void FindingWrapperGivesTheFindingsTexts()
    {
        using (SidexisHost host = new SidexisHost())
        {
            // Index 1 gives reference "b".
            IFinding f = new FindingWrapper(host.Cyst, 1);
            Assert.Equal(42, f.ID);
            Assert.Equal("Cyst", f.Title);
            Assert.Equal("45", f.Regio);
            Assert.Equal("Radiolucency at the apex", f.Description);
            Assert.Equal("b", f.Reference);
            Assert.Equal(2.0, f.Radius);
            Assert.Equal(Workspace.Implant, f.ActiveWorkspace);
            // ToString is "(reference) title".
            Assert.Equal("(b) Cyst", f.ToString());
        }
    }

    /// <summary>
    /// References count like spreadsheet columns: 26 one-letter references, then two letters, so 26
    /// + 26 * 26 - 1 = 701 is "zz".
    /// </summary>
    [Theory]
    [InlineData(0, "a")]
    [InlineData(25, "z")]
    [InlineData(26, "aa")]
    [InlineData(27, "ab")]
    [InlineData(51, "az")]
    [InlineData(52, "ba")]
    [InlineData(701, "zz")]
    public void ReferencesCountLikeColumnLetters(int index, string reference)
    {
        using (SidexisHost host = new SidexisHost())
            Assert.Equal(reference, new FindingWrapper(host.Caries, index).Reference);
    }
}

public unsafe class ImageServerTests
{
    private static FindingImageDescriptor Request(FindingImageDescriptor.ImageType type, int width, int height, float resolution, float position = 0)
    {
        FindingImageDescriptor fid = new FindingImageDescriptor();
        fid.type = type;
        fid.imageWidth = width;
        fid.imageHeight = height;
        fid.imageHorizontalResolution = fid.imageVerticalResolution = resolution;
        fid.slicePosition = position;
        return fid;
    }

    private static int Grey(Image image, int x, int y)
    {
        // The images are grey, so the red channel carries the grey value.
        return ((Bitmap)image).GetPixel(x, y).R;
    }

    [Fact]
    public void ServerCutsTheFindingsImages()
    {
        using (SidexisHost host = new SidexisHost())
        using (ImageServer server = new ImageServer(host.Manager))
        {
            // Images are cut around finding 17, the caries.
            server.InitGroup(17);
            // 20 dots/cm = 0.5 mm pixels: 21 x 21 pixels around the caries ball (radius 3 mm)
            FindingImageDescriptor axial = Request(FindingImageDescriptor.ImageType.Axial, 21, 21, 20);
            server.GetImage(axial);
            Assert.Equal(new Size(21, 21), axial.image.Size);
            Assert.Equal(System.Drawing.Imaging.PixelFormat.Format24bppRgb, axial.imagePixelFormat);
            Assert.Equal(255, Grey(axial.image, 10, 10));
            // Voxel values 0 to 4095 map onto 0 to 255: the background 1000 gives 1000 * 255 /
            // 4095 = 62 after integer division.
            Assert.Equal(1000 * 255 / 4095, Grey(axial.image, 0, 0));
            Assert.StartsWith("Axial at (5.0, 10.0, 10.0) mm", axial.overlays);

            // 4 mm above the centre the slice misses the ball
            FindingImageDescriptor above = Request(FindingImageDescriptor.ImageType.Axial, 21, 21, 20, 4);
            server.GetImage(above);
            Assert.Equal(1000 * 255 / 4095, Grey(above.image, 10, 10));

            // the MIP of the whole volume, one pixel per voxel, shows both balls
            FindingImageDescriptor mip = Request(FindingImageDescriptor.ImageType.Volume3D, 40, 40, 0);
            server.GetImage(mip);
            Assert.Equal(255, Grey(mip.image, 20, 20));           // caries at x = 5 mm, centre of the image
            // The cyst ball, 3000, gives 186.
            Assert.Equal(3000 * 255 / 4095, Grey(mip.image, 40 - 1, 16));
            server.ExitGroup();

            server.InitGroup(0);   // no finding: centred on the volume
            FindingImageDescriptor sagittal = Request(FindingImageDescriptor.ImageType.Sagittal, 40, 40, 20, 5);
            server.GetImage(sagittal);
            Assert.Equal(3000 * 255 / 4095, Grey(sagittal.image, 20, 16));   // x = 15 mm, z = 12 mm
            server.ExitGroup();
        }
    }

    [Fact]
    public void ServerAnswersLogosAndStrings()
    {
        using (SidexisHost host = new SidexisHost())
        using (ImageServer server = new ImageServer(host.Manager))
        {
            Assert.Equal(new Size(120, 40), server.GetLogo("/practice/logo.bmp").Size);
            Assert.Null(server.GetLogo("/software/logo.bmp"));
            Assert.Equal("Doe, Jane", server.GetString("/patient/name.txt"));
            Assert.Null(server.GetString("/patient/birthday.txt"));
        }
    }

    private class PlainDescriptor : ImageDescriptor
    {
    }

    [Fact]
    public void RequestsTheServerCannotAnswerThrow()
    {
        using (SidexisHost host = new SidexisHost())
        using (ImageServer server = new ImageServer(host.Manager))
        {
            // Asking for an image before InitGroup throws.
            Assert.Throws<InvalidOperationException>(() => server.GetImage(Request(FindingImageDescriptor.ImageType.Axial, 8, 8, 20)));
            // An id that no finding has cannot start a group.
            Assert.Throws<ImageNotAvailableException>(() => server.InitGroup(99));
            server.InitGroup(42);
            FindingImageDescriptor tsa = Request(FindingImageDescriptor.ImageType.TSA, 8, 8, 20);
            server.GetImage(tsa);
            Assert.Equal(3000 * 255 / 4095, Grey(tsa.image, 4, 4));   // the cyst ball at the finding's place
            // Only FindingImageDescriptor requests get an image.
            Assert.Throws<ImageNotAvailableException>(() => server.GetImage(new PlainDescriptor()));
            server.ExitGroup();

            // the finding moved along the arch to its front: the TSA there misses the ball
            NativeFindingManager.AddFinding(host.Manager, 43, "Cyst", "45", "", 2.0, 4, 10, 6, 12);
            server.InitGroup(43);
            server.GetImage(tsa);
            Assert.Equal(1000 * 255 / 4095, Grey(tsa.image, 4, 4));
            server.ExitGroup();
        }
    }
}
