/*
 * A Vector3d point with a read-only ID and modification time; nothing here assigns either, and
 * both are excluded from XML output. It serialises itself through XmlSerializer using its runtime
 * type, so the output holds the X, Y and Z coordinates. Equality and hashing depend only on ID,
 * not on the coordinates.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Norvalin.Isa.Domain
{
    public class ControlPoint : Vector3d
    {
        #region member

        private long                           _ID;
        private DateTime                       _LastModified;    

        #endregion

        #region properties

        [XmlIgnore ()]
        public virtual long ID
        {
            get { return _ID; }
        }

        [XmlIgnore ()]
        public virtual DateTime LastModified
        {
            get { return _LastModified; }
        }

        #endregion

        #region serialization
        public virtual string ToGalileosXmlString()
        {
            XmlSerializer xSerializer = new XmlSerializer(GetType());
            StringWriter xStringWriter = new StringWriter();

            xSerializer.Serialize(xStringWriter, this);

            return xStringWriter.ToString();
        }
        #endregion

        #region interface overridings

        /// <summary>
        /// Any ControlPoint, including a subclass instance, is equal when the IDs match, so two
        /// points that both have the default ID 0 compare equal even if their coordinates differ.
        /// </summary>
        public override bool Equals ( object obj )
        {
            if ( ReferenceEquals ( this, obj ) )
            {
                return true;
            }

            if ( obj == null )
            {
                return false;
            }

            if ( !typeof ( ControlPoint ).IsAssignableFrom ( obj.GetType () ) )
            {
                return false;
            }

            ControlPoint other = ( ControlPoint ) obj;

            return ID == other.ID;

        }

        public override int GetHashCode ()
        {
            return ID.GetHashCode ();
        }
        #endregion
    }
}
