using System;
using System.Collections.Generic;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// One view of the view status: orientation, zoom, pan and its transfer functions. Views are
    /// told apart by name.
    /// </summary>
    public class View : ICloneable
    {
        private IList<TransferFunction> _transferFunctions = new List<TransferFunction>();

        public virtual string Name { get; set; }

        public virtual string Ori { get; set; }

        public virtual float Zoom { get; set; }

        public virtual Vector2d Pan { get; set; }

        public virtual IList<TransferFunction> TransferFunctions
        {
            get { return _transferFunctions; }
        }

        /// <summary>
        /// Deep copy of the same runtime type; pan and transfer functions are copied, not shared.
        /// </summary>
        public virtual object Clone()
        {
            View copy = (View)MemberwiseClone();
            if (Pan != null)
                copy.Pan = new Vector2d(Pan.X, Pan.Y);
            copy._transferFunctions = new List<TransferFunction>();
            foreach (TransferFunction tf in TransferFunctions)
                copy._transferFunctions.Add(tf.Clone() as TransferFunction);
            return copy;
        }

        public override bool Equals(object obj)
        {
            View other = obj as View;
            return other != null && Name == other.Name;
        }

        public override int GetHashCode()
        {
            return (Name == null) ? 0 : Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
