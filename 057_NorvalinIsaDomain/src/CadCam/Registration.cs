/*
 * Keeps two 4x4 transformation matrices for a registration, an initial one and one from posing.
 * CreateClone copies them into a new Registration.
 */
namespace Norvalin.Isa.Domain.CadCam
{
    public class Registration
    {
        #region Fields

        private Matrix4x4d _InitialTransformation = new Matrix4x4d();
        /// <summary>
        /// Holds range/start transformation.
        /// </summary>
        public virtual Matrix4x4d InitialTransformation
        {
            get { return _InitialTransformation; }
            set { _InitialTransformation = value; }
        }

        private Matrix4x4d _Transformation = new Matrix4x4d();
        /// <summary>
        /// Holds transformations done in upper restoration when posing.
        /// </summary>
        public virtual Matrix4x4d Transformation
        {
            get { return _Transformation; }
            set { _Transformation = value; }
        }
        #endregion

        #region Creation

        /// <summary>
        /// Create a registration copy.
        /// </summary>
        /// <returns>Clone of this instance.</returns>
        internal Registration CreateClone()
        {
            Registration oRegCopy = new Registration();

            // A null source matrix is skipped, so the copy keeps its own default matrix instead of
            // null. Otherwise the values go into a fresh matrix, so the copy shares no matrix
            // object with this instance.
            if (InitialTransformation != null)
            {
                oRegCopy.InitialTransformation = new Matrix4x4d();
                Norvalin.Isa.Domain.IsaObjectCopier.CopyProperties(InitialTransformation, oRegCopy.InitialTransformation);
            }

            if (Transformation != null)
            {
                oRegCopy.Transformation = new Matrix4x4d();
                Norvalin.Isa.Domain.IsaObjectCopier.CopyProperties(Transformation, oRegCopy.Transformation);
            }
            return oRegCopy;
        }
        #endregion
    }
}
