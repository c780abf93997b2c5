namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Rotation matrix of a 3d view, kept in the text form the viewer reads and writes.
    /// </summary>
    public class Matrix
    {
        public Matrix()
        {
        }

        public Matrix(string valueAsString)
        {
            ValueAsString = valueAsString;
        }

        public virtual string ValueAsString { get; set; }
    }
}
