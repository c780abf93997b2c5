/*
 * A persisted key/value record whose key is limited to the two constant names declared below.
 * Equality and hashing use only that key, so two records with the same key count as the same entry
 * whatever their value or ID.
 */
using System;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// this class contains configuration values that do not need not to be modified directly by the user 
    /// but must be kept persistent in the database
    /// </summary>
    public class DataConfiguration
    {
        #region member

        private long _ID;
        private int  _Version;
        private string _ConfigKey;
        private string _ConfigValue;

        #endregion

        #region static members

        // Database version number
        public static readonly string DataConfKey_DataBaseVersion   = "DataBaseVersion";
        public static readonly string DataConfKey_PathToDataSource  = "AbsoluteDataSourceDirectory";

        #endregion

        #region configvalue member getter and setter

        public virtual long ID
        {
            get { return _ID; }
        }

        public virtual string ConfigKey
        {
            get { return _ConfigKey; }
            // Only null and the two constant key names are accepted, compared ordinally and
            // case-sensitively, so "databaseversion" is rejected. Any other string throws
            // ArgumentOutOfRangeException and leaves the previous key in place.
            set 
            { 
                if ( value == null || 
                     value == DataConfKey_DataBaseVersion ||
                     value == DataConfKey_PathToDataSource )
                {
                    _ConfigKey = value;
                    return;
                }

                throw new ArgumentOutOfRangeException ( value + " is not a value allowed as a ConfigKey" );
            }
        }

        public virtual string ConfigValue
        {
            get { return _ConfigValue; }
            set { _ConfigValue = value; }
        }
        #endregion

        #region interface overridings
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

            if ( !typeof ( DataConfiguration ).IsAssignableFrom ( obj.GetType () ) )
            {
                return false;
            }

            DataConfiguration other = ( DataConfiguration ) obj;

            return ConfigKey == other.ConfigKey;
        }

        /// <summary>
        /// Throws when ConfigKey is null, so the key must be set before the record goes into a
        /// hashed collection such as a Dictionary or HashSet. Equals, by contrast, treats two null
        /// keys as equal.
        /// </summary>
        public override int GetHashCode ()
        {
            if ( ConfigKey == null )
            {
                throw new ArgumentNullException ( "ConfigKey must not be null to generate hash code" );
            }
            return ConfigKey.GetHashCode ();
        }
        #endregion

    }
}
