/*
 * Records where a scan came from: patient, reference number, acquiring system, date, dentist,
 * source format and preparation type. It can also copy itself. The date starts at
 * GlobalDefs.DateTimeInitValue and the format at SourceFormat.SF_SSI until they are set.
 */
using System;

namespace Norvalin.Isa.Domain.CadCam
{
    public class ScanInformation
    {
        #region Fields

        private DateTime _OriginalDateOfScan = GlobalDefs.DateTimeInitValue;
        private PatientBase _OrigPatient;
        private string _OrigReferenceNo;
        private String _OrigAcquiringSystem;
        private String _OrigDentist;
        private SourceFormat _OriginalSourceFormat = SourceFormat.SF_SSI;

        public virtual PatientBase OriginalPatient
        {
            get { return _OrigPatient; }
            set { _OrigPatient = value; }
        }

        public virtual string OriginalReferenceNo
        {
            get { return _OrigReferenceNo; }
            set { _OrigReferenceNo = value; }
        }

        public virtual String OriginalAcquiringSystem
        {
            get { return _OrigAcquiringSystem; }
            set { _OrigAcquiringSystem = value; }
        }

        public virtual DateTime OriginalDateOfScan
        {
            get { return _OriginalDateOfScan; }
            set { _OriginalDateOfScan = value; }
        }

        public virtual String OriginalDentist
        {
            get { return _OrigDentist; }
            set { _OrigDentist = value; }
        }

        public SourceFormat OriginalSourceFormat
        {
            get { return _OriginalSourceFormat; }
            set { _OriginalSourceFormat = value; }
        }

        private String _PreparationType;
        public String PreparationType
        {
            get { return _PreparationType; }
            set { _PreparationType = value; }
        }
        #endregion

        #region Creation

        public virtual ScanInformation CreateClone()
        {
            // MemberwiseClone copies every field and keeps the runtime type, so the cast holds for
            // subclasses too. Strings, the DateTime and the enum need nothing more.
            ScanInformation oCopy = (ScanInformation)this.MemberwiseClone();

            // The patient is replaced with a new PatientBase filled by CopyProperties, so the copy
            // does not share the patient object. A null patient stays null.
            if (OriginalPatient != null)
            {
                oCopy.OriginalPatient = new PatientBase();
                Norvalin.Isa.Domain.IsaObjectCopier.CopyProperties(OriginalPatient, oCopy.OriginalPatient);
            }

            return oCopy;
        }
        #endregion
    }
}
