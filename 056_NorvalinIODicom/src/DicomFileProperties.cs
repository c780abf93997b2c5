/*
 * Carries a DICOM file's patient, study, series, equipment, display window and per-slice position
 * values on top of the base class properties, each kept in a plain field behind a settable
 * property. Copy makes a new object that has its own device properties but shares every other
 * reference. IsValidOrientation and IsValidSOPClass only read state: the first tests the base
 * class orientation and pixel spacing against fixed tolerances, and the second looks up the base
 * class SOP class UID in the list from SupportedSopClasses. Both checks depend on those base
 * values being set first.
 */
namespace Norvalin.IO.Dicom
{
	public class DicomFileProperties:global::Norvalin.IO.Dicom.DicomFileBasicProperties
	{
		/// <summary>
		/// Each field is exposed through a property that stores and returns the value unchanged,
		/// with no range or null checks. Numbers start at zero and strings and references at null
		/// until they are set.
		/// </summary>
		private int aquisitionNumber;

		private ushort bitsStored;

		private string bodyPartExamined;

		private string frameOfReferenceID;

		private ushort highBit;

		private string imageComments;

		private int instanceNumber;

		private string issuerOfPatientID;

		private string manufacturer;

		private string manufacturersModelName;

		private string patientID;

		private string patientsBirthDate;

		private string patientsName;

		private string performingPhysiciansName;

		private string referingPhysiciansName;

		private string seriesDate;

		private string seriesDescription;

		private int seriesNumber;

		private string stationName;

		private string studyDate;

		private string studyDescription;

		private string studyID;

		private double windowCenter;

		private double windowWidth;

		/// <summary>
		/// Copy gives the clone its own duplicate from deviceProps.Copy(), so the clone and the
		/// original never share device properties.
		/// </summary>
		private DicomDeviceProperties deviceProps;

		/// <summary>
		/// Copy leaves this array shared. Changing an element through one object's ImagePositions
		/// shows in the other, but assigning a new array to one does not.
		/// </summary>
		private global::Norvalin.IO.Dicom.SImagePosition[] imagePositions;

		public int AquisitionNumber
		{
			get
			{
				return this.aquisitionNumber;
			}
			set
			{
				this.aquisitionNumber = value;
			}
		}

		public ushort BitsStored
		{
			get
			{
				return this.bitsStored;
			}
			set
			{
				this.bitsStored = value;
			}
		}

		public string BodyPartExamined
		{
			get
			{
				return this.bodyPartExamined;
			}
			set
			{
				this.bodyPartExamined = value;
			}
		}

		public string FrameOfReferenceID
		{
			get
			{
				return this.frameOfReferenceID;
			}
			set
			{
				this.frameOfReferenceID = value;
			}
		}

		public ushort HighBit
		{
			get
			{
				return this.highBit;
			}
			set
			{
				this.highBit = value;
			}
		}

		public string ImageComments
		{
			get
			{
				return this.imageComments;
			}
			set
			{
				this.imageComments = value;
			}
		}

		public int InstanceNumber
		{
			get
			{
				return this.instanceNumber;
			}
			set
			{
				this.instanceNumber = value;
			}
		}

		public string IssuerOfPatientID
		{
			get
			{
				return this.issuerOfPatientID;
			}
			set
			{
				this.issuerOfPatientID = value;
			}
		}

		public string Manufacturer
		{
			get
			{
				return this.manufacturer;
			}
			set
			{
				this.manufacturer = value;
			}
		}

		public string ManufacturersModelName
		{
			get
			{
				return this.manufacturersModelName;
			}
			set
			{
				this.manufacturersModelName = value;
			}
		}

		public string PatientID
		{
			get
			{
				return this.patientID;
			}
			set
			{
				this.patientID = value;
			}
		}

		public string PatientsBirthDate
		{
			get
			{
				return this.patientsBirthDate;
			}
			set
			{
				this.patientsBirthDate = value;
			}
		}

		public string PatientsName
		{
			get
			{
				return this.patientsName;
			}
			set
			{
				this.patientsName = value;
			}
		}

		public string PerformingPhysiciansName
		{
			get
			{
				return this.performingPhysiciansName;
			}
			set
			{
				this.performingPhysiciansName = value;
			}
		}

		public string ReferingPhysiciansName
		{
			get
			{
				return this.referingPhysiciansName;
			}
			set
			{
				this.referingPhysiciansName = value;
			}
		}

		public string SeriesDate
		{
			get
			{
				return this.seriesDate;
			}
			set
			{
				this.seriesDate = value;
			}
		}

		public string SeriesDescription
		{
			get
			{
				return this.seriesDescription;
			}
			set
			{
				this.seriesDescription = value;
			}
		}

		public int SeriesNumber
		{
			get
			{
				return this.seriesNumber;
			}
			set
			{
				this.seriesNumber = value;
			}
		}

		public string StationName
		{
			get
			{
				return this.stationName;
			}
			set
			{
				this.stationName = value;
			}
		}

		public string StudyDate
		{
			get
			{
				return this.studyDate;
			}
			set
			{
				this.studyDate = value;
			}
		}

		public string StudyDescription
		{
			get
			{
				return this.studyDescription;
			}
			set
			{
				this.studyDescription = value;
			}
		}

		public string StudyID
		{
			get
			{
				return this.studyID;
			}
			set
			{
				this.studyID = value;
			}
		}

		public double WindowCenter
		{
			get
			{
				return this.windowCenter;
			}
			set
			{
				this.windowCenter = value;
			}
		}

		public double WindowWidth
		{
			get
			{
				return this.windowWidth;
			}
			set
			{
				this.windowWidth = value;
			}
		}

		public global::Norvalin.IO.Dicom.DicomDeviceProperties DeviceProps
		{
			get
			{
				return this.deviceProps;
			}
			set
			{
				this.deviceProps = value;
			}
		}

		public global::Norvalin.IO.Dicom.SImagePosition[] ImagePositions
		{
			get
			{
				return this.imagePositions;
			}
			set
			{
				this.imagePositions = value;
			}
		}

		public virtual global::Norvalin.IO.Dicom.DicomFileProperties Copy()
		{
			// MemberwiseClone copies every field of the object, including base class fields, as
			// raw values. Reference fields therefore point to the same objects as in this instance
			// until they are replaced.
			global::Norvalin.IO.Dicom.DicomFileProperties dicomFileProperty = (global::Norvalin.IO.Dicom.DicomFileProperties)base.MemberwiseClone();
			// The clone's field still equals this.deviceProps here, so this test stops Copy from
			// being called on a null reference.
			if (dicomFileProperty.deviceProps != null)
			{
				dicomFileProperty.deviceProps = this.deviceProps.Copy();
			}
			return dicomFileProperty;
		}

		/// <summary>
		/// The bool is marshalled to native callers as a single byte.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool IsValidOrientation()
		{
			bool flag;
			global::Norvalin.IO.Dicom.SImageOrientation referenceImageOrientationPatient = this.ReferenceImageOrientationPatient;
			// Both direction vectors must lie in the patient X-Y plane. If RZ or TZ exceeds 0.01
			// in magnitude, control falls through to the final false.
			if (!(global::System.Math.Abs(referenceImageOrientationPatient.RZ) > 0.01))
			{
				global::Norvalin.IO.Dicom.SImageOrientation sImageOrientation = this.ReferenceImageOrientationPatient;
				if (!(global::System.Math.Abs(sImageOrientation.TZ) > 0.01))
				{
					global::Norvalin.IO.Dicom.SImageOrientation sImageOrientation1 = this.ReferenceImageOrientationPatient;
					// The exact case RX=1, RY=0, TX=0, TY=1, each within 1e-6, is accepted at once
					// without checking pixel spacing.
					if (global::System.Math.Abs(sImageOrientation1.RX - 1) < 0.000001)
					{
						global::Norvalin.IO.Dicom.SImageOrientation referenceImageOrientationPatient1 = this.ReferenceImageOrientationPatient;
						if (global::System.Math.Abs(referenceImageOrientationPatient1.RY) < 0.000001)
						{
							global::Norvalin.IO.Dicom.SImageOrientation sImageOrientation2 = this.ReferenceImageOrientationPatient;
							if (global::System.Math.Abs(sImageOrientation2.TX) < 0.000001)
							{
								global::Norvalin.IO.Dicom.SImageOrientation sImageOrientation3 = this.ReferenceImageOrientationPatient;
								if (global::System.Math.Abs(sImageOrientation3.TY - 1) < 0.000001)
								{
									flag = true;
									return flag;
								}
							}
						}
					}
					// Any other in-plane orientation, including a partial match of the exact case,
					// is accepted only with square pixels. For R=(0.8,0.6,0) and T=(-0.6,0.8,0), a
					// spacing of 0.5 by 0.5 returns true and 0.5 by 0.4 returns false.
					global::Norvalin.IO.Dicom.SPixelSpacing pixelSpacing = this.PixelSpacing;
					double x = pixelSpacing.X;
					global::Norvalin.IO.Dicom.SPixelSpacing sPixelSpacing = this.PixelSpacing;
					flag = (global::System.Math.Abs(x - sPixelSpacing.Y) >= 0.000001 ? false : true);
					return flag;
				}
			}
			flag = false;
			return flag;
		}

		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool IsValidSOPClass()
		{
			bool flag;
			// A missing UID is rejected without fetching the supported list.
			if (base.SOPClassUID == null)
			{
				flag = false;
			}
			else
			{
				// The list is fetched again on every call. An empty list makes the result false.
				string[] sopClasses = global::Norvalin.IO.Dicom.SupportedSopClasses.GetSopClasses();
				flag = false;
				for (int num = 0; num < sopClasses.Length; num++)
				{
					// String == compares ordinally and is case-sensitive, so the UID must match an
					// entry exactly with no trimming. The first match ends the search.
					if (sopClasses[num] == base.SOPClassUID)
					{
						flag = true;
						break;
					}
				}
			}
			return flag;
		}
	}
}
