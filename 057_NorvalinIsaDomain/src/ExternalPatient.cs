/*
 * Holds a patient's identity in an external application: the application name, the patient ID and
 * the practice number. Each setter stores whatever GlobalDefs.GetLengthCheckedValue returns for
 * the value and a limit. The limit is GlobalDefs.Length100 for the name and the ID, and
 * GlobalDefs.Length20 for the practice number.
 */
using System;
using System.Xml.Serialization;
using Norvalin.Isa.Domain.Properties;

namespace Norvalin.Isa.Domain
{
    public class ExternalPatient
    {
        #region Fields
        private long _ID;
        private DateTime _LastModified;
        #endregion

        #region ID
        /// <summary>
        /// unique database generated id for current and historical reasons - this is useless to identify something from data from different database
        /// </summary>
        [XmlIgnore]
        public virtual Int64 ID
        {
            // Read-only here; no member of this class assigns _ID.
            get
            {
                return _ID;
            }
        }
        #endregion ID


        //---------------------------------------------------------
		// external patient identification
        private string m_ExternalID;
        public virtual string ExternalID
        {
            get
            {
                return m_ExternalID;
            }
            set
            {
                m_ExternalID = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100);
            }
        }

        private string m_ExternalApp;
        public virtual string ExternalApp
        {
            get
            {
                return m_ExternalApp;
            }
            set
            {
                m_ExternalApp = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100);
            }
        }

        private string m_ExternalPracticeNo;
        public virtual string ExternalPracticeNo
        {
            get
            {
                return m_ExternalPracticeNo;
            }
            set
            {
                m_ExternalPracticeNo = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length20);
            }
        }
        //
        //---------------------------------------------------------

        public ExternalPatient() { }

        /// <summary>
        /// Assigns through the properties rather than the fields, so constructor arguments pass
        /// through the same length checks as later assignments.
        /// </summary>
        public ExternalPatient(string app, string patId, string prxNo)
        {
            ExternalApp = app;
            ExternalID = patId;
            ExternalPracticeNo = prxNo;
        }
    }
}
