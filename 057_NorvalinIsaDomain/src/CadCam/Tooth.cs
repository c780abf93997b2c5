using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Norvalin.Isa.Domain.CadCam
{
    /// <summary>
    /// A tooth is identified by the number at which it resides relevant to the FDI scheme.
    /// </summary>
    public class Tooth : IComparable<Tooth>
    {
        #region Fields
        private long _ID;
        private DateTime _LastModified;

        /// <summary>
        /// Process-wide switch. It changes DisplayName, ToString and GetHashCode for every Tooth,
        /// so hashed sets built before a toggle no longer match.
        /// </summary>
        public static bool UseADAScheme = false;

        private string _FdiName;

        #endregion

        #region ID
        /// <summary>
        /// unique database generated id for current and historical reasons - this is useless to identify something from data from different database
        /// </summary>
        [XmlIgnore]
        public virtual Int64 ID
        {
            get
            {
                return _ID;
            }
        }
        #endregion ID

        public virtual string DisplayName
        {
            get
            {
                return (UseADAScheme) ? GetAdaName() : FdiName;
            }
        }

        #region InUpperJaw

        /// <summary>
        /// Determines whether the tooth resides in the upper or lower jaw.
        /// </summary>
        public virtual bool InUpperJaw
        {
            get
            {
                // Upper-jaw FDI quadrants are 1 and 2 (11-28). Any suffix is dropped before the
                // comparison.
                return (DiscardAlphaSuffix(FdiName) < 30);
            }
        }
        #endregion

        #region NonXmlConstructor

        public Tooth()
        {
        }

        public Tooth(string fdiName)
        {
            _FdiName = fdiName;
        }

        #endregion NonXmlConstructor

        #region Fdi Name

        /// <summary>
        /// The identifier by which the tooth is identified within the model. This
        /// identifier is persistable. There is no strict syntax existing for
        /// identifiers. But it is suggested to implement identifer and its syntax
        /// by the FDI two-digit number-code system
        ///(http://en.wikipedia.org/wiki/FDI_World_Dental_Federation_notation).
        /// </summary>
        public virtual string FdiName
        {
            get { return _FdiName; }
            set { _FdiName = value; }
        }

        public virtual string GetAdaName()
        {
            return FDIToADA(_FdiName);
        }

        public virtual int GetFdiAsNumber()
        {
            int iRet = 0;
            // Any text that is not a plain integer, including a suffixed name such as "16a", gives
            // 0.
            int.TryParse(FdiName, out iRet);
            return iRet;
        }

        #endregion

        #region XML Conversion
        /// <summary>
        /// Creates an xml document from a given list of teeth
        /// </summary>
        public static XmlDocument ToothListToXml(IList<Tooth> list)
        {
            XmlDocument szXmlRet = null;

            if (list == null)
                return szXmlRet;

            // create a serializer
            XmlSerializer ser = new XmlSerializer(list.GetType());

            //serialize this instance
            StringWriter sw = new StringWriter();
            ser.Serialize(sw, list);

            //and set the xml document
            szXmlRet = new XmlDocument();
            szXmlRet.LoadXml(sw.ToString());
            return szXmlRet;
        }

        /// <summary>
        /// creates a new list of teeth from the Xml string provided
        /// </summary>
        public static IList<Tooth> ToothListFromXml(string szXml)
        {
            List<Tooth> ret = new List<Tooth>();

            if ((szXml == null) || (szXml == ""))
                return ret;

            //create a teeth:
            XmlDocument doc = new XmlDocument();

            try
            {
                //deserialize the xml doc
                StringReader sr = new StringReader(szXml);
                XmlSerializer x = new XmlSerializer(ret.GetType());
                ret = (List<Tooth>)x.Deserialize(sr);
            }
            catch (Exception)
            {
                ret = new List<Tooth>();
            }

            return ret;
        }
        #endregion

        #region Comparable implementation

        /// <summary>
        /// Is purposely used in order to sort a list of teeth.
        /// </summary>
        public int CompareTo(Tooth other)
        {
            // Orders teeth by ADA number, so 18 sorts before 11 and 11 before 21. A difference of
            // 1 means adjacent teeth. Throws for any non-FDI name, including suffixed ones, since
            // those parse to 0.
            return (int)(FDIToADA((short)GetFdiAsNumber()) - FDIToADA((short)other.GetFdiAsNumber()));
        }

        #endregion

        public override String ToString()
        {
            return DisplayName;
        }

        public override bool Equals(Object obj)
        {
            // Compares raw FdiName strings, so "16" and "16a" are different teeth.
            return obj is Tooth && ((Tooth)obj).FdiName == FdiName;
        }

        public override int GetHashCode()
        {
            // The hash follows DisplayName, which depends on UseADAScheme. Equal teeth still hash
            // the same, because both use the same scheme.
            return ToString().GetHashCode();
        }

        #region Conversion
        public static short[] FDIToADALookupTable;
        /// <summary>
        /// Index is the ADA number 1-32; entry 0 is an unused -1 sentinel.
        /// </summary>
        public static short[] ADAToFDILookupTable = { -1, 18, 17, 16, 15, 14, 13, 12, 11, 21, 22, 23, 24, 25, 26, 27, 28, 38, 37, 36, 35, 34, 33, 32, 31, 41, 42, 43, 44, 45, 46, 47, 48 };

        static Tooth()
        {
            // Inverts the ADA table. Every index 0-48 not produced by that table stays -1, which
            // IsValidFDI relies on.
            FDIToADALookupTable = new short[49]; for (short i = 0; i < FDIToADALookupTable.Length; i++) FDIToADALookupTable[i] = -1;
            for (short i = 1; i < ADAToFDILookupTable.Length; i++)
            {
                short fdi = ADAToFDILookupTable[i];
                FDIToADALookupTable[fdi] = i;
            }

        }

        public static short ADAToFDI(short adaNumber)
        {
            if (!IsValidADA(adaNumber))
            {
                throw new System.ArgumentOutOfRangeException("adaNumber", string.Format("Invalid ADA Number {0}; valid range=(1-32)", adaNumber));
            }

            return ADAToFDILookupTable[adaNumber];
        }

        public static string ADAToFDI(string adaNumber)
        {
            char suffix;
            short adaNum = SplitAlphaSuffix(adaNumber, out suffix);
            string fdiNum = ADAToFDI(adaNum).ToString();
            if (suffix != '\0')
            {
                fdiNum = fdiNum + suffix;
            }
            return fdiNum;
        }

        public static short FDIToADA(short fdiNumber)
        {
            if (!IsValidFDI(fdiNumber))
            {
                throw new System.ArgumentOutOfRangeException("fdiNumber", string.Format("Invalid FDI Number {0}; valid range=(11-18,21-28,31-38,41-48)", fdiNumber));
            }

            return FDIToADALookupTable[fdiNumber];
        }

        public static string FDIToADA(string fdiNumber)
        {   // Suffix is required to give distinct tooth name in the maxilla and in the mandibula
            char suffix;
            short fdiNum = SplitAlphaSuffix(fdiNumber, out suffix);
            string adaNum = FDIToADA(fdiNum).ToString();
            if (suffix != '\0')
            {
                adaNum = adaNum + suffix;
            }
            return adaNum;
        }

        public static bool IsValidADA(short adaNumber)
        {
            return ((adaNumber >= 1) && (adaNumber <= 32));
        }

        public static bool IsValidADA(string adaNumber)
        {
            char suffix;
            short adaNum = SplitAlphaSuffix(adaNumber, out suffix);
            return IsValidADA(adaNum);
        }

        public static bool IsValidFDI(short fdiNumber)
        {
            short adaNumber = -1;
            // The bounds check comes before the table read; the table has only 49 entries (0-48).
            if ((fdiNumber >= 11) && (fdiNumber <= 48))
            {
                adaNumber = FDIToADALookupTable[fdiNumber];
            }

            if (adaNumber != -1)
            {
                return true;
            }

            return false;
        }

        public static bool IsValidFDI(string fdiNumber)
        {
            char suffix;
            short fdiNum = SplitAlphaSuffix(fdiNumber, out suffix);
            return IsValidFDI(fdiNum);
        }

        /// <summary>
        /// Separates the alphanumeric suffix (not allowed for FDI from the numeric id)
        /// </summary>
        /// <param name="toothNumber">A tooth string id</param>
        /// <param name="suffix">Suffix character</param>
        /// <returns>Numeric ID</returns>
        private static short SplitAlphaSuffix(string toothNumber, out char suffix)
        {
            // An empty string throws here, because index -1 is read.
            char[] toothNumberArray = toothNumber.ToCharArray();
            int idChar = toothNumberArray.Length - 1;
            suffix = toothNumberArray[idChar];
            if (suffix >= '0' && suffix <= '9')
            {
                // Only a trailing non-digit counts as a suffix. An unparsable remainder gives 0,
                // since TryParse overwrites the -1.
                suffix = '\0'; // Invalid suffix
            }
            if (suffix != '\0')
            {
                // Removing suffix
                toothNumber = toothNumber.Substring(0, idChar);
            }

            short fdiNum = -1; short.TryParse(toothNumber, out fdiNum);
            return fdiNum;
        }

        private static short DiscardAlphaSuffix(string toothNumber)
        {
            char suffix;
            return SplitAlphaSuffix(toothNumber, out suffix);
        }
        #endregion
    }
}
