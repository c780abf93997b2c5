namespace norvaLin.CB.Panorama
{
    /// <summary>
    /// Panorama curve of the viewer.
    /// </summary>
    public class PanoramaCurve
    {
        /// <summary>
        /// Curve type number as the viewer stores it in the PanoramaProperties XML. Named here are
        /// the two the data controllers reset to; XmlSerializer needs at least one member.
        /// </summary>
        public enum PanCurveType
        {
            Panorama = 3,
            TDIPanorama = 104
        }
    }
}
