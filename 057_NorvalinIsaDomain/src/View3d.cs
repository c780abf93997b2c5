namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// A 3d view: a view with rotation, raycaster and hardware rendering settings.
    /// </summary>
    public class View3d : View
    {
        public virtual Matrix RotationMatrix { get; set; }

        public virtual PlanRaycaster PlanRaycaster { get; set; }

        public virtual HWRendering HWRendering { get; set; }

        public override object Clone()
        {
            View3d copy = (View3d)base.Clone();
            // Each reference member is rebuilt so the copy shares none with this view; the matrix
            // goes through its string form.
            if (RotationMatrix != null)
                copy.RotationMatrix = new Matrix(RotationMatrix.ValueAsString);
            if (PlanRaycaster != null)
                copy.PlanRaycaster = new PlanRaycaster(PlanRaycaster.Function, PlanRaycaster.IsoValue, PlanRaycaster.Opacity);
            if (HWRendering != null)
                copy.HWRendering = (HWRendering)HWRendering.Clone();
            return copy;
        }
    }
}
