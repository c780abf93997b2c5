namespace norvaLin.Services.Reconstruction.FBP
{
    /// <summary>
    /// Progress report of a reconstruction: percent done and an optional text.
    /// </summary>
    public delegate void ProgressReceiverDelegate(int progress, string progressDescription);

    /// <summary>
    /// Reconstruction parameters of a volume, read from and written to the "LibParams" XML of a
    /// scan. Sizes are voxel counts, centres are corner offsets in mm.
    /// </summary>
    public class FBPLibParams
    {
        public enum ESensorType
        {
            CSS,
            JALNOTRA
        }

        public enum EPaddingMode
        {
            LocalAdaptive
        }

        public FBPLibParams()
        {
            FilterDescription = string.Empty;
            ZoomFactor = 1.0;
            // Min above Max marks the value range as not yet defined (see FBPLibVis.ProcessVolume).
            VolNormMin = 10000000000.0;
            VolNormMax = 1e-010;
        }

        public string RecoVersion { get; set; }
        public string RecoServerVersion { get; set; }
        public int SequenceID { get; set; }
        public ESensorType SensorType { get; set; }

        public double VoxelSizeX { get; set; }
        public double VoxelSizeY { get; set; }
        public double VoxelSizeZ { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double CenterZ { get; set; }
        public double RotationCenterZ { get; set; }
        public int VolSizeX { get; set; }
        public int VolSizeY { get; set; }
        public int VolSizeZ { get; set; }
        public double ZoomCenterX { get; set; }
        public double ZoomCenterY { get; set; }
        public double ZoomCenterZ { get; set; }
        public double ZoomFactor { get; set; }

        public bool CollimatorAutoclipping { get; set; }
        public bool VolSizeZAutoclipping { get; set; }
        public string FilterDescription { get; set; }
        public bool ParkerWeight { get; set; }
        public bool ParkerGradientCorrection { get; set; }
        public EPaddingMode PaddingMode { get; set; }
        public double VoxelCropNumber { get; set; }

        public double VolNormMin { get; set; }
        public double VolNormMax { get; set; }
        public int BitsStored { get; set; }
        public int BitsAllocated { get; set; }
        public double RescaleSlope { get; set; }
        public double RescaleIntercept { get; set; }

        public int ImageInCount { get; set; }
        public int ImageInSizeX { get; set; }
        public int ImageInSizeY { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string TimeStamp { get; set; }
    }
}
