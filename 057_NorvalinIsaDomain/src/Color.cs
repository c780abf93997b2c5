/*
 * Holds a colour as four independent double components, R, G, B and A, with no range checks or
 * clamping; the parameterless constructor leaves all four at zero.
 */
namespace Norvalin.Isa.Domain
{
    public class Color
    {
        #region member

        private double _R;
        private double _G;
        private double _B;
        private double _A;

        #endregion

        #region properties

        public Color() : base()
        {
        }

        /// <summary>
        /// Stores the four arguments exactly as given, without validation.
        /// </summary>
        public Color(double r, double g, double b, double a) : base()
        {
            _R = r;
            _G = g;
            _B = b;
            _A = a;
        }

        public virtual double R
        {
            get { return _R; }
            set { _R = value; }
        }

        public virtual double G
        {
            get { return _G; }
            set { _G = value; }
        }

        public virtual double B
        {
            get { return _B; }
            set { _B = value; }
        }

        public virtual double A
        {
            get { return _A; }
            set { _A = value; }
        }

        #endregion
    }
}
