/*
 * Holds DICOM import settings. The imported file IDs are kept either as one string in
 * FileIDSingleFile or split into FileIDPackage blocks, and SetFileIDList fills only one of the two
 * forms depending on the list size. GetFileIDList hands back the live package list. File ID
 * strings and two device-property strings are cut to 100 characters when assigned.
 */
using System.Collections.Generic;
using Norvalin.IO.Dicom;
using System.Xml.Serialization;

namespace Norvalin.Isa.Domain
{
    public class DicomImportParameter
    {
        #region member

        private long _ID;
        private int  _Version;
        private int  _TransformShift;
        private double _TransformScale;
        private string _FileIDSingleFile;
        private IList<FileIDPackage> _ListFileIDPackages = new List< FileIDPackage> ( );
        private DicomDeviceProperties _DeviceProps;
        #endregion

        #region properties

        [XmlIgnore()]
        public virtual long ID
        {
            get { return _ID; }
        }

        public virtual int TransformShift
        {
            get { return _TransformShift; }
            set { _TransformShift = value; }
        }

        public virtual double TransformScale
        {
            get { return _TransformScale; }
            set { _TransformScale = value; }
        }

        public virtual string FileIDSingleFile
        {
            get { return _FileIDSingleFile; }
            set { _FileIDSingleFile = GlobalDefs.GetLengthCheckedValue (value, GlobalDefs.Length100 ); }
            
        }

        public virtual void SetFileIDList ( IList<string> listFileIDs )
        {
            if ( listFileIDs == null || listFileIDs.Count == 0 )
            {
                FileIDSingleFile = null;
                _ListFileIDPackages = new List<FileIDPackage> ( );
                return;
            }

            // One ID goes into FileIDSingleFile with no packages. Two or more IDs are packed into
            // packages, and the single-file field is cleared.
            if ( listFileIDs.Count == 1 )
            {
                FileIDSingleFile = GlobalDefs.GetLengthCheckedValue (listFileIDs[0], GlobalDefs.Length100 );
                _ListFileIDPackages = new List<FileIDPackage>();
                return;
            }

            FileIDSingleFile = null;
            _ListFileIDPackages = new List< FileIDPackage > ( );
            // Ceiling division with 50 IDs per package: 120 IDs give 120 / 50 = 2 full packages
            // with a remainder of 20, so 3 packages holding 50, 50 and 20 IDs.
            int  NumberOfPackages = listFileIDs.Count / FileIDPackage._NumberOfIdsPerPackage;

            int remainingIDs  = listFileIDs.Count % FileIDPackage._NumberOfIdsPerPackage;
            if ( remainingIDs != 0 )
            {
                NumberOfPackages++;
            }

            for ( int i = 1 ; i <= NumberOfPackages ; i++ )
            {
               
                // Package i starts at offset (i - 1) * 50 in the source list (0, 50, 100, ...).
                // The package constructor stops at the list end for the last, partial block.
                FileIDPackage package = new FileIDPackage ( listFileIDs, ( i - 1 ) * FileIDPackage._NumberOfIdsPerPackage );
                                   
                _ListFileIDPackages.Add ( package );
            }
        }

        /// <summary>
        /// Returns the internal list itself, so changes the caller makes alter this object's
        /// packages.
        /// </summary>
        public virtual IList<FileIDPackage> GetFileIDList ( )
        {
            return _ListFileIDPackages;
        }

        public virtual DicomDeviceProperties DeviceProps
        {
            get { return _DeviceProps; }
            // Truncation is applied to the assigned object itself, so the caller's
            // DicomDeviceProperties instance is modified too.
            set
            {
                _DeviceProps = value;
                if ( _DeviceProps != null )
                {
                    _DeviceProps.DeviceSerialNumber = GlobalDefs.GetLengthCheckedValue ( _DeviceProps.DeviceSerialNumber, GlobalDefs.Length100 );
                    _DeviceProps.RotationDirection = GlobalDefs.GetLengthCheckedValue ( _DeviceProps.RotationDirection, GlobalDefs.Length100 );
                }
            }
        }
        #endregion
    }
}
