/*
 * Plane stores a point and a normal vector and provides value equality, a hash derived from its
 * text form, and deep cloning.
 */
using System;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// simple geometric definition of a plane
    /// </summary>
    public class Plane : ICloneable
    {
        private Vector3d _point;
        private Vector3d _normal;

        public Plane() { }
        public Plane(Vector3d point, Vector3d normal)
        {
            _point = point;
            _normal = normal;
        }
        
        public virtual Vector3d Point
        {
            get { return _point; }
            set { _point = value; }
        }
        public virtual Vector3d Normal
        {
            get { return _normal; }
            set { _normal = value; }
        }

        public override bool Equals(object obj)
        {
            // Two planes are equal when both points and both normals match, with null equal only
            // to null. A non-Plane falls back to Object.Equals, which compares references here.
            if (obj != null && obj is Plane)
            {
                Plane other = obj as Plane;
                bool eq0 = (this.Point == null) ? (other.Point == null) : this.Point.Equals(other.Point);
                bool eq1 = (this.Normal == null) ? (other.Normal == null) : this.Normal.Equals(other.Normal);
                return (eq0 && eq1);
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The hash is taken from ToString, so planes that print the same text hash the same.
            return this.ToString().GetHashCode();
        }

        public override string ToString()
        {
            // A default plane prints as "Plane: null ^ null".
            return String.Format(
                "Plane: {0} ^ {1}",
                (this.Point == null) ? "null" : this.Point.ToString(),
                (this.Normal == null) ? "null" : this.Normal.ToString()
                );
        }

        public virtual object Clone()
        {
            // Null parts stay null, and set parts get new vectors, so the copy shares no vector
            // with the source.
            Plane result = new Plane();
            if (this.Point != null)
            {
                result.Point = new Vector3d(this.Point.X, this.Point.Y, this.Point.Z);
            }
            if (this.Normal != null)
            {
                result.Normal = new Vector3d(this.Normal.X, this.Normal.Y, this.Normal.Z);
            }
            return result;
        }
    }
}
