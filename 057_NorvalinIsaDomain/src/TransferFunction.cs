using System;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Grey value transfer function of a view, identified by its type uid.
    /// </summary>
    public class TransferFunction : ICloneable
    {
        /// <summary>
        /// Leaves all four values at zero.
        /// </summary>
        public TransferFunction()
        {
        }

        public TransferFunction(int typeUid, double brightness, double contrast, double gamma)
        {
            TypeUid = typeUid;
            Brightness = brightness;
            Contrast = contrast;
            Gamma = gamma;
        }

        public virtual int TypeUid { get; set; }

        public virtual double Brightness { get; set; }

        public virtual double Contrast { get; set; }

        public virtual double Gamma { get; set; }

        /// <summary>
        /// Builds a new instance from the four values; all are value types, so the copy shares
        /// nothing.
        /// </summary>
        public virtual object Clone()
        {
            return new TransferFunction(TypeUid, Brightness, Contrast, Gamma);
        }
    }
}
