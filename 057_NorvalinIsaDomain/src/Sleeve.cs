/*
 * Sleeve combines a SleeveModel and a SleevePosition with a length-checked comment. It compares by
 * ID and can take over another sleeve's values in place.
 */
using System;
using System.Xml.Serialization;

namespace Norvalin.Isa.Domain
{
    public class Sleeve
    {
        private long _ID;
        private DateTime _LastModified;

        private SleevePosition _position;
        private SleeveModel _sleeveModel;
        private string _comments;

        public virtual string Comments
        {
            get { return _comments; }
            set
            {
                // Every assignment goes through GlobalDefs.GetLengthCheckedValue with Length1000,
                // including values copied by AssignValues.
                _comments = GlobalDefs.GetLengthCheckedValue(value,GlobalDefs.Length1000);
            }
        }
        [XmlElement("SleeveModel")]
        public virtual SleeveModel Model
        {
            get { return _sleeveModel; }
            set { _sleeveModel = value; }
        }
        public virtual SleevePosition Position
        {
            get { return _position; }
            set { _position = value; }
        }
        [XmlIgnore]
        public virtual long ID
        {
            get { return _ID; }
        }
        public virtual DateTime LastModified
        {
            get { return _LastModified; }
        }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if (obj == null) return false;
            // Subclasses of Sleeve are accepted. Equality then rests on ID alone, so two sleeves
            // that both have the default ID 0 count as equal.
            if (!typeof(Sleeve).IsAssignableFrom(obj.GetType())) return false;

            Sleeve castObj = (Sleeve)obj;
            bool retVal = (ID == castObj.ID);
            return retVal;
        }

        public override int GetHashCode()
        {
            // Consistent with Equals because it hashes the same ID.
            return ID.GetHashCode();
        }

        /// <summary>
        /// When both sides have a nested object, it is updated in place, so references held
        /// elsewhere see the new values. A missing target takes the source's reference itself,
        /// shared rather than copied, and a missing source clears the target's. ID and LastModified
        /// are not touched.
        /// </summary>
        public virtual void AssignValues(Sleeve s)
        {
            this.Comments = s.Comments;

            if (this.Model != null)
            {
                if (s.Model != null)
                {
                    this.Model.AssignValues(s.Model);
                }
                else
                {
                    this.Model = null;
                }
            }
            else
            {
                this.Model = s.Model;
            }

            if (this.Position != null)
            {
                if (s.Position != null)
                {
                    this.Position.AssignValues(s.Position);
                }
                else
                {
                    this.Position = null;
                }
            }
            else
            {
                this.Position = s.Position;
            }

        }
    }
}
