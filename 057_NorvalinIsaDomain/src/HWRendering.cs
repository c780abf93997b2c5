using System;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Hardware rendering settings of a 3d view: thresholds, transparencies, clipping and cut planes.
    /// </summary>
    public class HWRendering : ICloneable
    {
        public virtual int Function { get; set; }
        public virtual int SurfaceThreshold { get; set; }
        public virtual int SurfaceTransparency { get; set; }
        public virtual int VolumeBonesThreshold { get; set; }
        public virtual int VolumeBonesTransparency { get; set; }
        public virtual int VolumeWithContourBonesThreshold { get; set; }
        public virtual int VolumeWithContourBonesTransparency { get; set; }
        public virtual bool VolumeWithContourBonesVisibility { get; set; }
        public virtual int VolumeWithContourSoftTissueCenter { get; set; }
        public virtual int VolumeWithContourSoftTissueTransparency { get; set; }
        public virtual bool VolumeWithContourSoftTissueVisibility { get; set; }
        public virtual int ClippingMode { get; set; }
        /// <summary>
        /// Seven separate planes; Clone copies each one by its own line, so a new plane needs one
        /// there too.
        /// </summary>
        public virtual Plane CutPlane0 { get; set; }
        public virtual Plane CutPlane1 { get; set; }
        public virtual Plane CutPlane2 { get; set; }
        public virtual Plane CutPlane3 { get; set; }
        public virtual Plane CutPlane4 { get; set; }
        public virtual Plane CutPlane5 { get; set; }
        public virtual Plane CutPlane6 { get; set; }
        public virtual string LastActiveSliceView { get; set; }

        /// <summary>
        /// Copies the values; the cut planes are cloned, not shared.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies the values and the string, but would share the planes, so
            // each plane is replaced by a clone below.
            HWRendering copy = (HWRendering)MemberwiseClone();
            // A null plane stays null in the copy.
            copy.CutPlane0 = (CutPlane0 == null) ? null : (Plane)CutPlane0.Clone();
            copy.CutPlane1 = (CutPlane1 == null) ? null : (Plane)CutPlane1.Clone();
            copy.CutPlane2 = (CutPlane2 == null) ? null : (Plane)CutPlane2.Clone();
            copy.CutPlane3 = (CutPlane3 == null) ? null : (Plane)CutPlane3.Clone();
            copy.CutPlane4 = (CutPlane4 == null) ? null : (Plane)CutPlane4.Clone();
            copy.CutPlane5 = (CutPlane5 == null) ? null : (Plane)CutPlane5.Clone();
            copy.CutPlane6 = (CutPlane6 == null) ? null : (Plane)CutPlane6.Clone();
            return copy;
        }
    }
}
