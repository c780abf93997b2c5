using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Evvovik.Reporting;

internal partial class ImageServer
{
    #region IImageServer Members

    /// <summary>
    /// Starts a group of requests for the finding iFindingId (0: no single finding, the images are
    /// centred on the volume).
    /// </summary>
    public unsafe void InitGroup(int iFindingId)
    {
        // Releases the slicer of any previous group first, so calling InitGroup twice in a row
        // does not keep the old one.
        ExitGroup();
        // With ID 0, m_pFinding stays null after ExitGroup and the slicer is made for the whole
        // volume.
        if (iFindingId != 0)
        {
            m_pFinding = NativeFindingManager.FindFinding(m_pManager, iFindingId);
            if (m_pFinding == null)
                throw new ImageNotAvailableException("No finding with ID " + iFindingId + ".");
        }
        m_pSlicer = NativeFindingManager.CreateSlicer(m_pManager, m_pFinding);
    }

    public unsafe void ExitGroup()
    {
        if (m_pSlicer != null)
            NativeFindingManager.DeleteSlicer(m_pSlicer);
        // Both are cleared even when there was no slicer, so GetImage fails until the next
        // InitGroup.
        m_pSlicer = null;
        m_pFinding = null;
    }

    /// <summary>
    /// Fills a FindingImageDescriptor of the current group with an image of the requested size, cut
    /// at the requested resolution (dots/cm; none: one pixel per voxel) and slice position.
    /// </summary>
    public unsafe void GetImage(ImageDescriptor descriptor)
    {
        FindingImageDescriptor fid = descriptor as FindingImageDescriptor;
        if (fid == null)
            throw new ImageNotAvailableException("Only finding images are served.");
        if (m_pSlicer == null)
            throw new InvalidOperationException("GetImage needs InitGroup first.");

        FindingSliceKind kind;
        switch (fid.type)
        {
            case FindingImageDescriptor.ImageType.Panorama: kind = FindingSliceKind.Panorama; break;
            case FindingImageDescriptor.ImageType.AxialPanorama: kind = FindingSliceKind.AxialPanorama; break;
            case FindingImageDescriptor.ImageType.Axial: kind = FindingSliceKind.Axial; break;
            case FindingImageDescriptor.ImageType.Coronal: kind = FindingSliceKind.Coronal; break;
            case FindingImageDescriptor.ImageType.Sagittal: kind = FindingSliceKind.Sagittal; break;
            case FindingImageDescriptor.ImageType.TSA: kind = FindingSliceKind.TSA; break;
            case FindingImageDescriptor.ImageType.LSA: kind = FindingSliceKind.LSA; break;
            case FindingImageDescriptor.ImageType.Volume3D: kind = FindingSliceKind.Mip; break;
            case FindingImageDescriptor.ImageType.CEPH_Frontal: kind = FindingSliceKind.ProjectionFrontal; break;
            case FindingImageDescriptor.ImageType.CEPH_Lateral: kind = FindingSliceKind.ProjectionLateral; break;
            // Image types not listed have no slice kind here and are refused.
            default:
                throw new ImageNotAvailableException("No " + fid.type + " image for this volume.");
        }

        // Resolution is in dots per cm, so this is mm per pixel: 20 dots/cm gives 10.0 / 20 = 0.5
        // mm. Zero or less passes 0.
        double pixelSize = fid.imageHorizontalResolution > 0 ? 10.0 / fid.imageHorizontalResolution : 0;
        string overlay;
        // grey is read as imageWidth by imageHeight bytes, one per pixel, row after row.
        byte[] grey = NativeFindingManager.Slice(m_pSlicer, kind, fid.slicePosition, fid.sliceThickness,
            fid.imageWidth, fid.imageHeight, pixelSize, out overlay);

        Bitmap image = new Bitmap(fid.imageWidth, fid.imageHeight, PixelFormat.Format24bppRgb);
        BitmapData bits = image.LockBits(new Rectangle(0, 0, fid.imageWidth, fid.imageHeight), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
        // One buffer the size of the stride; bytes past width * 3 stay zero and are copied as row
        // padding.
        byte[] row = new byte[bits.Stride];
        for (int y = 0; y < fid.imageHeight; y++)
        {
            for (int x = 0; x < fid.imageWidth; x++)
                row[x * 3] = row[x * 3 + 1] = row[x * 3 + 2] = grey[y * fid.imageWidth + x];
            Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, bits.Stride);
        }
        image.UnlockBits(bits);
        if (fid.imageHorizontalResolution > 0 && fid.imageVerticalResolution > 0)
            image.SetResolution(fid.imageHorizontalResolution * 2.54f, fid.imageVerticalResolution * 2.54f);

        fid.image = image;
        fid.imagePixelFormat = PixelFormat.Format24bppRgb;
        fid.overlays = overlay;
    }

    public unsafe Image GetLogo(string key)
    {
        return NativeFindingManager.GetLogo(m_pManager, key);
    }

    public unsafe string GetString(string key)
    {
        return NativeFindingManager.GetString(m_pManager, key);
    }

    #endregion
}
