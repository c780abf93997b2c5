/*
 * SleevePosition stores one position choice for a sleeve: an ID, a nominal text value, an exact
 * numeric value and a default flag.
 */
using System.Xml.Serialization;

namespace Norvalin.Isa.Domain
{
    public class SleevePosition
    {
        private string _nominalValue;
        private double _exactValue;
        private bool _isDefault;

        /// <summary>
        /// Written to XML as an ID element; the backing field is declared further down.
        /// </summary>
        [XmlElement("ID")]
        public int PositionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public string NominalValue
        {
            get { return _nominalValue; }
            set { _nominalValue = value; }
        }
        public double ExactValue
        {
            get { return _exactValue; }
            set { _exactValue = value; }
        }
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }
        private int _positionID;

        /// <summary>
        /// Copies all four properties, overwriting the ID as well.
        /// </summary>
        public virtual void AssignValues(SleevePosition p)
        {
            this.ExactValue = p.ExactValue;
            this.IsDefault = p.IsDefault;
            this.NominalValue = p.NominalValue;
            this.PositionID = p.PositionID;
        }
    }
}
