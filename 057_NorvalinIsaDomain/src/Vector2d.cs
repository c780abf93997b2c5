namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// 2d vector, used as the pan of a view.
    /// </summary>
    public class Vector2d
    {
        public Vector2d()
        {
        }

        public Vector2d(double X, double Y)
        {
            this.X = X;
            this.Y = Y;
        }

        public virtual double X { get; set; }

        public virtual double Y { get; set; }
    }
}
