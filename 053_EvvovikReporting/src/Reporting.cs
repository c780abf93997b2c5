using System;

namespace Evvovik.Reporting
{
    // Summary:
    //     Intentifies the workspace.
    public enum Workspace
    {
        // Summary:
        //     Panoramic display.
        Panorama = 0,
        //
        // Summary:
        //     Radiological display.
        Radiology = 1,
        //
        // Summary:
        //     Cephalometric (AP) display.
        CEPH_ap = 2,
        //
        // Summary:
        //     Cephalometric (Lateral) display.
        CEPH_lateral = 3,
        //
        // Summary:
        //     Implant planning display.
        Implant = 4,
        //
        // Summary:
        //     Detailvolume display.
        Detailvolume = 5
    }

    // Summary:
    //     Provides a description of an image including accompanying parameters.
    public abstract class ImageDescriptor
    {
        // Summary:
        //     The ID of the image.
        public int imageID;
        //
        // Summary:
        //     The width of the image.
        public int imageWidth;
        //
        // Summary:
        //     The height of the image.
        public int imageHeight;
        //
        // Summary:
        //     The horizontal resolution (Dots/cm).
        public float imageHorizontalResolution;
        //
        // Summary:
        //     The vertical resolution (Dots/cm).
        public float imageVerticalResolution;
        //
        // Summary:
        //     The pixelformat.
        public System.Drawing.Imaging.PixelFormat imagePixelFormat;
        //
        // Summary:
        //     True if the preview quality is sufficient.
        //
        // Remarks:
        //     If true, the Image_Server may select a low resolution image to gain a better
        //     performance. Scaling is performed by the components, e.g. the Image_Server
        //     does not return a scaled image, but an image with a resolution that in general
        //     does not match the image size.
        public bool previewQuality;
        //
        // Summary:
        //     The image.
        public System.Drawing.Image image;
        //
        // Summary:
        //     A string overlay parameter that may be filled by the image server.
        //
        // Remarks:
        //     leave blank if unused.
        public string overlays;
    }

    // Summary:
    //     Provides a description of an image associated to a finding.
    public class FindingImageDescriptor : ImageDescriptor
    {
        // Summary:
        //     Identifies the various image types that can be associated to a finding.
        public enum ImageType
        {
            /// <summary>
            /// Numbering starts at 1, so a zero-initialized type field holds no defined image type
            /// and must be set before the descriptor is passed to the server. The values are fixed
            /// integers, so renumbering changes the meaning of any stored or exchanged type value.
            /// Only the Panorama member lacks a summary; it is the full panoramic image, as opposed
            /// to AxialPanorama.
            /// </summary>
            Panorama = 1,
            //
            // Summary:
            //     Panoramic slice limited to the corresponding axial slice.
            AxialPanorama = 2,
            //
            // Summary:
            //     Single axial slice.
            Axial = 3,
            //
            // Summary:
            //     Single coronal slice.
            Coronal = 4,
            //
            // Summary:
            //     Single sagittal slice.
            Sagittal = 5,
            //
            // Summary:
            //     Transaxial slice (TSA).
            TSA = 6,
            //
            // Summary:
            //     Lateral slice (LSA).
            LSA = 7,
            //
            // Summary:
            //     Complete 3D volume rendering.
            Volume3D = 8,
            //
            // Summary:
            //     Frontal ceph
            CEPH_Frontal = 9,
            //
            // Summary:
            //     Lat. ceph
            CEPH_Lateral = 10
        }

        // Summary:
        //     Identifies the database record that holds the finding.
        public int findingNumber;
        //
        // Summary:
        //     The image type.
        public ImageType type;
        //
        // Summary:
        //     A zoom factor that may be calculated by the image server (Panorama images
        //     only)
        public float zoomFactor;
        //
        // Summary:
        //     An array of slice_references IDs.
        //
        // Remarks:
        //     The image server uses these images references to evaluate certain image parameters,
        //     e.g. slice position, slice thickness, etc.
        public int[] sliceReferenceIDs;
        //
        // Summary:
        //     An array of image marking IDs relevant for calculating the image parameters.
        //     These markings are used for zooming images into the correct location (e.g.
        //     a particular markupline) and in combination with slice references for recalculating
        //     panorama images.
        public int[] findingMarkIDs;
        //
        // Summary:
        //     Thickness of a slice.
        public float sliceThickness;
        //
        // Summary:
        //     Some position that identifies the slice if not already given by the first
        //     SLICE_REFERENCEID.
        public float slicePosition;
        //
        // Summary:
        //     Declination; required to reproduce the declined LSA slice.
        public float declination;
        //
        // Summary:
        //     Rotation; required to reproduce the rotated LSA slice.
        public float rotation;
        //
        // Summary:
        //     Identified the volume within the database that holds this slice.
        public int volumeID;
    }
}
