/*
 * Holds geometry and acquisition metadata for DICOM images as plain value and property-bag types,
 * with no file reading or writing of its own. Three small structs carry image orientation,
 * position and pixel spacing; each compares field by field within an absolute tolerance of 1e-15
 * and prints as parenthesised tuples. SupportedSopClasses gathers its public UID constants once,
 * by reflection in its static constructor, into an array that GetSopClasses hands back.
 * DicomDeviceProperties and DicomFileBasicProperties are mutable holders that a property grid can
 * expand, and the basic properties embed the structs by value.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace Norvalin.IO.Dicom
{
    #region Helper Structs
    /// <summary>
    /// Two direction vectors, a row (RX, RY, RZ) and a column (TX, TY, TZ), plus a validity flag
    /// that callers set; the default value is all zeros with IsValid false.
    /// </summary>
    public struct SImageOrientation
    {
        /// <summary>
        /// Set by callers to say whether the six components hold read values; neither the equality
        /// operators nor ToString look at it.
        /// </summary>
        private bool valid;
        /// <summary>
        /// Row X from (RX, RY, RZ)
        /// </summary>
        private double dRX;
        /// <summary>
        /// Row Y from (RX, RY, RZ)
        /// </summary>
        private double dRY;
        /// <summary>
        /// Row Z from (RX, RY, RZ)
        /// </summary>
        private double dRZ;
        /// <summary>
        /// Column X from (TX, TY, TZ)
        /// </summary>
        private double dTX;
        /// <summary>
        /// Column Y from (TX, TY, TZ)
        /// </summary>
        private double dTY;
        /// <summary>
        /// Column Z from (TX, TY, TZ)
        /// </summary>
        private double dTZ;

        public bool IsValid
        {
            get { return valid; }
            set { valid = value; }
        }

        public double RX
        {
            get { return dRX; }
            set { dRX = value; }
        }

        public double RY
        {
            get { return dRY; }
            set { dRY = value; }
        }

        public double RZ
        {
            get { return dRZ; }
            set { dRZ = value; }
        }

        public double TX
        {
            get { return dTX; }
            set { dTX = value; }
        }

        public double TY
        {
            get { return dTY; }
            set { dTY = value; }
        }

        public double TZ
        {
            get { return dTZ; }
            set { dTZ = value; }
        }

        /// <summary>
        /// Equal when each of the six components differs by less than 1e-15, an absolute bound, so
        /// values near 1 must match almost to the last bits of a double: 0.5 and 0.5 + 1e-16
        /// compare equal, 0.5 and 0.5000001 do not. A NaN in any component makes the result false,
        /// even against an identical copy, and IsValid is not compared.
        /// </summary>
        public static bool operator ==(SImageOrientation ori1, SImageOrientation ori2)
        {
            return (Math.Abs(ori1.dRX - ori2.dRX) < 1e-15 &&
                    Math.Abs(ori1.dRY - ori2.dRY) < 1e-15 &&
                    Math.Abs(ori1.dRZ - ori2.dRZ) < 1e-15 &&
                    Math.Abs(ori1.dTX - ori2.dTX) < 1e-15 &&
                    Math.Abs(ori1.dTY - ori2.dTY) < 1e-15 &&
                    Math.Abs(ori1.dTZ - ori2.dTZ) < 1e-15);
        }

        /// <summary>
        /// Defined as the negation of ==, so any NaN component makes != return true.
        /// </summary>
        public static bool operator !=(SImageOrientation ori1, SImageOrientation ori2)
        {
            return !(ori1 == ori2);
        }

        /// <summary>
        /// Formats the row triple then the column triple, each double in the current culture's
        /// default format; row (1, 0, 0) and column (0, 1, 0) print as (1, 0, 0)(0, 1, 0).
        /// </summary>
        public override string ToString()
        {
            return "(" + dRX + ", " + dRY + ", " + dRZ + ")(" +
                         dTX + ", " + dTY + ", " + dTZ + ")";
        }
    }

    /// <summary>
    /// A point (X, Y, Z) with a caller-set validity flag; comparison and distance use the
    /// coordinates only.
    /// </summary>
    public struct SImagePosition
    {
        private bool valid;
        private double dX;
        private double dY;
        private double dZ;

        public bool IsValid
        {
            get { return valid; }
            set { valid = value; }
        }

        public double X
        {
            get { return dX; }
            set { dX = value; }
        }

        public double Y
        {
            get { return dY; }
            set { dY = value; }
        }

        public double Z
        {
            get { return dZ; }
            set { dZ = value; }
        }

        /// <summary>
        /// Same rule as orientation: each coordinate must differ by less than 1e-15, and IsValid is
        /// ignored.
        /// </summary>
        public static bool operator ==(SImagePosition pos1, SImagePosition pos2)
        {
            return (Math.Abs(pos1.dX - pos2.dX) < 1e-15 &&
                    Math.Abs(pos1.dY - pos2.dY) < 1e-15 &&
                    Math.Abs(pos1.dZ - pos2.dZ) < 1e-15);
        }

        public static bool operator !=(SImagePosition pos1, SImagePosition pos2)
        {
            return !(pos1 == pos2);
        }

        /// <summary>
        /// Euclidean distance in the coordinates' own units. From (0, 0, 0) to (3, 4, 0) the deltas
        /// are -3, -4 and 0, giving sqrt(16 + 9 + 0) = 5. The result is symmetric, zero for
        /// identical points, and NaN if any coordinate is NaN.
        /// </summary>
        public double DistanceTo(SImagePosition op)
        {
            double deltaX = dX - op.dX;
            double deltaY = dY - op.dY;
            double deltaZ = dZ - op.dZ;
            return Math.Sqrt(deltaY * deltaY + deltaX * deltaX + deltaZ * deltaZ);
        }

        /// <summary>
        /// Prints one bracketed triple, for example (1.5, -2, 0).
        /// </summary>
        public override string ToString()
        {
            return "(" + dX + ", " + dY + ", " + dZ + ")";
        }
    }

    /// <summary>
    /// Pixel spacing as two doubles; X reads and writes the row field and Y the column field. The
    /// default value is (0, 0), not NaN, so NaN stands for unknown spacing only when a caller
    /// stores it.
    /// </summary>
    public struct SPixelSpacing
    {
        private double dRow;
        private double dColumn;

        public double X
        {
            get { return dRow; }
            set { dRow = value; }
        }
        public double Y
        {
            get { return dColumn; }
            set { dColumn = value; }
        }

        /// <summary>
        /// Two spacings that are both wholly NaN count as equal, so two unknown spacings match;
        /// this test must come first because every comparison involving NaN is false. A partial NaN
        /// is never equal: (NaN, 1) against (NaN, 1) fails the tolerance test below. Otherwise each
        /// field must differ by less than 1e-15.
        /// </summary>
        public static bool operator ==(SPixelSpacing ps1, SPixelSpacing ps2)
        {
            if (Double.IsNaN(ps1.dRow) && Double.IsNaN(ps1.dColumn) &&
                Double.IsNaN(ps2.dRow) && Double.IsNaN(ps2.dColumn))
                return true;
            return (Math.Abs(ps1.dRow - ps2.dRow) < 1e-15 &&
                    Math.Abs(ps1.dColumn - ps2.dColumn) < 1e-15);
        }

        public static bool operator !=(SPixelSpacing ps1, SPixelSpacing ps2)
        {
            return !(ps1 == ps2);
        }

        public override string ToString()
        {
            return "(" 
                + dRow + ", " 
                + dColumn + ")";
        }
    }
    #endregion
    #region DICOM Policy

    /// <summary>
    /// Static catalogue of accepted SOP Class UIDs; the private constructor prevents instances.
    /// </summary>
    public sealed class SupportedSopClasses
    {
        /// <summary>
        /// CT Image Storage 1.2.840.10008.5.1.4.1.1.2
        /// </summary>
        public const string CtImageStorage = "1.2.840.10008.5.1.4.1.1.2";
        /// <summary>
        /// Enhanced CT Image Storage 1.2.840.10008.5.1.4.1.1.2.1
        /// </summary>
        public const string EnhancedCtImageStorage = "1.2.840.10008.5.1.4.1.1.2.1";
        /// <summary>
        /// Digital Intra-oral X-Ray Image Storage For Presentation 1.2.840.10008.5.1.4.1.1.1.3
        /// </summary>
        public const string DigitalIntraOralXRayImageStorageForPresentation = "1.2.840.10008.5.1.4.1.1.1.3";
        /// <summary>
        /// Digital Intra-oral X-Ray Image Storage For Processing 1.2.840.10008.5.1.4.1.1.1.3.1
        /// </summary>
        public const string DigitalIntraOralXRayImageStorageForProcessing = "1.2.840.10008.5.1.4.1.1.1.3.1";
        /// <summary>
        /// Digital X-ray Image Storage For Presentation 1.2.840.10008.5.1.4.1.1.1.1
        /// </summary>
        public const string DigitalXRayImageStorageForPresentation = "1.2.840.10008.5.1.4.1.1.1.1";
        /// <summary>
        /// Digital X-ray Image Storage For Processing 1.2.840.10008.5.1.4.1.1.1.1.1
        /// </summary>
        public const string DigitalXRayImageStorageForProcessing = "1.2.840.10008.5.1.4.1.1.1.1.1";
        /// <summary>
        /// Craniofacial Image Storage 1.2.840.10008.5.1.4.1.1.13.1.2
        /// </summary>
        public const string CraniofacialImageStorage = "1.2.840.10008.5.1.4.1.1.13.1.2";

        /// <summary>
        /// Filled once by the static constructor and then returned as is, so every caller of
        /// GetSopClasses shares this one array.
        /// </summary>
        private static string[] m_Classes;

        static SupportedSopClasses()
        {
            // GetFields with no arguments returns only public fields, so the private m_Classes is
            // left out and each public const string is collected; any public field added to this
            // class would be picked up too. The object passed to GetValue is ignored for static
            // fields, and the array order follows whatever order reflection returns.
            FieldInfo[] consts = typeof(SupportedSopClasses).GetFields();
            m_Classes = new string[consts.Length];
            for (int i = 0; i < consts.Length; ++i)
            {
                m_Classes[i] = consts[i].GetValue(i).ToString();
            }
        }

        /// <summary>
        /// Returns the shared array itself, not a copy.
        /// </summary>
        public static string[] GetSopClasses()
        {
            return m_Classes;
        }

        private SupportedSopClasses()
        {
        }
    }
    #endregion

    #region DICOM properties

    /// <summary>
    /// Acquisition settings of the imaging device, kept in virtual properties so a subclass can
    /// override them; ExpandableObjectConverter lets a property grid show an instance as an
    /// expandable node.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DicomDeviceProperties
    {
        private double detectorPrimaryAngle; // The primary rotaiton angle
        private double detectorSecondaryAngle; // The second rotation angle
        private string deviceSerialNumber;
        private double distanceSourceToDetector;
        private double distanceSourceToPatient;
        private double exposureTime;
        private double frameTime; // The amount of time in ms an X-Ray is on
        private double imageAndFluoroscopyAreaDoseProduct;
        private double kvp; // X-Ray tube voltage
        private string rotationDirection;
        private Int32 xrayTubeCurrent;

        public virtual double DetectorPrimaryAngle           { get { return detectorPrimaryAngle; } set { detectorPrimaryAngle = value; } }
        public virtual double DetectorSecondaryAngle         { get { return detectorSecondaryAngle; } set { detectorSecondaryAngle = value; } }
        public virtual string DeviceSerialNumber             { get { return deviceSerialNumber; } set { deviceSerialNumber = value; } }
        public virtual double DistanceSourceToDetector       { get { return distanceSourceToDetector; } set { distanceSourceToDetector = value; } }
        public virtual double DistanceSourceToPatient        { get { return distanceSourceToPatient; } set { distanceSourceToPatient = value; } }
        public virtual double ExposureTime                   { get { return exposureTime; } set { exposureTime = value; } }
        public virtual double FrameTime                      { get { return frameTime; } set { frameTime = value; } }
        public virtual double ImageAndFluoroscopyAreaDoseProduct { get { return imageAndFluoroscopyAreaDoseProduct; } set { imageAndFluoroscopyAreaDoseProduct = value; } }
        public virtual double KVP                            { get { return kvp; } set { kvp = value; } }
        public virtual string RotationDirection              { get { return rotationDirection; } set { rotationDirection = value; } }
        public virtual Int32  XRayTubeCurrent                { get { return xrayTubeCurrent; } set { xrayTubeCurrent = value; } }

        /// <summary>
        /// Shallow copy through MemberwiseClone. Every field is a number or a string, so the copy
        /// shares nothing mutable with the original, and a subclass instance copies as that
        /// subclass. Reference-type fields added by a subclass would be shared.
        /// </summary>
        public virtual DicomDeviceProperties Copy()          
        {
            return (DicomDeviceProperties)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Per-file image attributes: dimensions, pixel format, identifiers, reference geometry and CT
    /// rescale values, each behind a plain getter and setter with no validation.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DicomFileBasicProperties
    {
        #region Fields
        private UInt16 bitsAllocated;
        private UInt16 columns;
        private bool hasEvvovikTag;
        private string imageType;
        private Int32 frameCount;
        private string modality;
        private UInt16 pixelRepresentation; 
        private SPixelSpacing pixelSpacing;
        private SImageOrientation referenceImageOrientationPatient;
        private SImagePosition referenceImagePositionPatient;
        private UInt16 rows;
        private string seriesInstanceUID;
        private string sopClassUID;
        private string sopInstanceUID;
        private string studyInstanceUID;

        // For CT
        private Int32 rescaleIntercept;
        private double rescaleSlope;
        private double spacingBetweenSlices;
        private double sliceThickness;
        #endregion
        #region Properties
        public UInt16 BitsAllocated 
        {
            get { return bitsAllocated; }
            set { bitsAllocated = value; }
        }

        public UInt16 Columns 
        {
            get { return columns; }
            set { columns = value; }
        }

        public bool HasEvvovikTag 
        {
            get { return hasEvvovikTag; }
            set { hasEvvovikTag = value; }
        }

        public string ImageType 
        {
            get { return imageType; }
            set { imageType = value; }
        }

        public Int32 FrameCount 
        {
            get { return frameCount; }
            set { frameCount = value; }
        }

        public string Modality 
        {
            get { return modality; }
            set { modality = value; }
        }

        public UInt16 PixelRepresentation 
        {
            get { return pixelRepresentation; }
            set { pixelRepresentation = value; }
        }

        /// <summary>
        /// PixelSpacing and the two reference geometry properties are structs, so each getter
        /// returns a copy. To change one, assign a whole new value; C# rejects setting a member
        /// directly on a struct returned by a property.
        /// </summary>
        public SPixelSpacing PixelSpacing 
        {
            get { return pixelSpacing; }
            set { pixelSpacing = value; }
        }

        public SImageOrientation ReferenceImageOrientationPatient 
        {
            get { return referenceImageOrientationPatient; }
            set { referenceImageOrientationPatient = value; }
        }

        public SImagePosition ReferenceImagePositionPatient 
        {
            get { return referenceImagePositionPatient; }
            set { referenceImagePositionPatient = value; }
        }

        public UInt16 Rows 
        {
            get { return rows; }
            set { rows = value; }
        }

        public string SeriesInstanceUID 
        {
            get { return seriesInstanceUID; }
            set { seriesInstanceUID = value; }
        }

        public string SOPClassUID 
        {
            get { return sopClassUID; }
            set { sopClassUID = value; }
        }

        public string SOPInstanceUID 
        {
            get { return sopInstanceUID; }
            set { sopInstanceUID = value; }
        }

        public string StudyInstanceUID 
        {
            get { return studyInstanceUID; }
            set { studyInstanceUID = value; }
        }

        // For CT

        public Int32 RescaleIntercept
        {
            get { return rescaleIntercept; }
            set { rescaleIntercept = value; }
        }

        /// <summary>
        /// Nothing here applies the rescale. Under the DICOM rule, a caller maps a stored value to
        /// output as value * slope + intercept, so stored 1024 with slope 1 and intercept -1024
        /// gives 0. An instance whose slope was never set holds 0, which would map every value to
        /// the intercept.
        /// </summary>
        public double RescaleSlope
        {
            get { return rescaleSlope; }
            set { rescaleSlope = value; }
        }

        public double SpacingBetweenSlices
        {
            get { return spacingBetweenSlices; }
            set { spacingBetweenSlices = value; }
        }

        public double SliceThickness
        {
            get { return sliceThickness; }
            set { sliceThickness = value; }
        }

    #endregion
    }

    #endregion
}
