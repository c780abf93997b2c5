namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Raycaster settings of a 3d view.
    /// </summary>
    public class PlanRaycaster
    {
        /// <summary>
        /// Leaves Function, IsoValue and Opacity at zero; View3d.Clone copies through the other
        /// constructor.
        /// </summary>
        public PlanRaycaster()
        {
        }

        public PlanRaycaster(int function, double isoValue, double opacity)
        {
            Function = function;
            IsoValue = isoValue;
            Opacity = opacity;
        }

        public virtual int Function { get; set; }

        public virtual double IsoValue { get; set; }

        public virtual double Opacity { get; set; }
    }
}
