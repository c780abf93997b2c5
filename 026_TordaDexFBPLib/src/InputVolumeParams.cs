/*
 * Holds the input volume's size in voxels, its voxel size, its center offset and its zoom factor,
 * which FBPLibVis.Initialize reads to scale and place the reconstruction.
 */
namespace TordaDex.FBPLib
{
    public class InputVolumeParams
    {
        public double VolSizeX;
        public double VolSizeY;
        public double VolSizeZ;
        public double VoxelSizeX;
        public double VoxelSizeY;
        public double VoxelSizeZ;
        public double CenterX;
        public double CenterY;
        public double CenterZ;

        public double ZoomFactor;	//zoom factor to magnify the center region of volume to higher resolution

        // Default constructor
        public InputVolumeParams()
        {
            // These defaults make Initialize's center term zero, since 512 * 0.285 * 0.5 = 72.96
            // is offset by a Center of -72.96.
            VolSizeX = 512.0;
            VolSizeY = 512.0;
            VolSizeZ = 512.0;
            VoxelSizeX = 0.285;
            VoxelSizeY = 0.285;
            VoxelSizeZ = 0.285;
            CenterX = (-72.96);
            CenterY = (-72.96);
            CenterZ = (-72.96);
            ZoomFactor = 1.0;
        }
    }
}
