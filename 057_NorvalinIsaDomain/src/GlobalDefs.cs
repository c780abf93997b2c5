/*
 * Shared constants and two helpers. The length limits are used by domain setters to truncate text,
 * and the sentinel date is shown as an empty string by GetShortDateString.
 */
using System;

namespace Norvalin.Isa.Domain
{
    public class GlobalDefs
    {
        #region constant value deinitions 
        /// <summary>
        /// Sentinel meaning "no date set"; GetShortDateString maps exactly this value to an empty
        /// string.
        /// </summary>
        public static readonly DateTime DateTimeInitValue   = new DateTime ( 1800, 01, 01 );
        public static readonly int      MinMonth            = 1;
        public static readonly int      MaxMonth            = 12;
        public static readonly int      Length15            = 15;
        public static readonly int      Length20            = 20;
        public static readonly int      Length30            = 30;
        public static readonly int      Lenght50            = 50;
        public static readonly int      Length100           = 100;
        public static readonly int      Length256           = 256;
        public static readonly int      Length4000          = 4000;
        public static readonly int      Length512           = 512;
        public static readonly int      Length1024          = 1024;
        public static readonly int      Length1000          = 1000;
        #endregion

        /// <summary>
        /// Null passes through before the length is checked, so a non-positive length throws only
        /// for non-null input. Longer strings are cut to their first length characters; a
        /// 120-character ID with Length100 keeps 100.
        /// </summary>
        public static string GetLengthCheckedValue ( string stringToCheck, int length)
        {
            if ( stringToCheck == null )
            {
                return stringToCheck;
            }

            if ( length <= 0 )
            {
                throw new ArgumentOutOfRangeException ( "length must be greater than 0" );
            }

            if ( stringToCheck.Length > length)
            {
                return stringToCheck.Substring ( 0, length );
            }
            else
            {
                return stringToCheck;
            }

        }

        public static string GetShortDateString ( DateTime dtInput )
        {
            if ( dtInput == DateTimeInitValue )
            {
                return "";
            }

            // Other dates use the current culture's short date pattern.
            return dtInput.ToShortDateString ();
        }
    }
}
