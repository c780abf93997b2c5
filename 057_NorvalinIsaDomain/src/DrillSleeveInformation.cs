/*
 * Holds a drill-sleeve system name, three diameters and free text. The two strings are cut on
 * assignment to 50 and 512 characters via GlobalDefs, and a null string stays null. The diameters
 * are stored without checks.
 */
namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// contains situation specific drill-sleeve data
    /// </summary>
    public class DrillSleeveInformation
    {
        #region member
        private string _UsedSystem;
        private double _Diameter1;
        private double _Diameter2;
        private double _Diameter3;
        private string _AdditionalInformation;
        #endregion

        #region properties

        public virtual string UsedSystem  
        {
            get { return _UsedSystem; }
            set { _UsedSystem = GlobalDefs.GetLengthCheckedValue ( value, GlobalDefs.Lenght50); } 
        }

        public virtual double Diameter1
        {
            get { return _Diameter1; }
            set { _Diameter1 = value; } 
        }

        public virtual double Diameter2 
        {
            get { return _Diameter2; }
            set { _Diameter2 = value; } 
        }

        public virtual double Diameter3 
        {
            get { return _Diameter3; }
            set { _Diameter3 = value; } 
        }

        /// <summary>
        /// Unlike the other members, this property is not virtual, so subclasses cannot override
        /// it.
        /// </summary>
        public string AdditionalInformation
        {
            get { return _AdditionalInformation; }
            set { _AdditionalInformation = GlobalDefs.GetLengthCheckedValue ( value, GlobalDefs.Length512 ); }
        }

        #endregion
    }
}
