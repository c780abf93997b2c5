/*
 * Tr looks up strings by key in a resource set embedded in its own assembly. PatientInformation
 * holds four identity strings that start as placeholder values. DataContainerProperties gathers
 * container-level metadata: format, data source, version strings, a timestamp, license ids,
 * patient data and two XML documents. Its constructor sends every new instance through
 * SetDefaultValues, and that method can be called again later to reset some of the state. All
 * properties are plain get/set pairs with no validation, so any consistency between fields is up
 * to the callers.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Xml;

namespace norvaLin.DataController
{
	public class Tr
	{
	 
		public Tr()
		{
		    // The manifest name "DataContainerController.Tr" is searched in the assembly that
		    // defines Tr. ResourceManager loads resources lazily, so a wrong name does not fail
		    // here; it fails at the first GetString call.
		    m_ResourceManager = new ResourceManager("DataContainerController.Tr", typeof(Tr).Assembly); 
		}

		public string Translate(string key)
		{
		    // If the key is not found for the current UI culture or any fallback culture,
		    // GetString returns null rather than throwing, so callers must handle a null result.
		    return m_ResourceManager.GetString(key);
		}

		private ResourceManager m_ResourceManager;
	}
}

namespace norvaLin.DataController
{
	public class PatientInformation
	{

		private string mID;

		private string mBirthDate;

		private string mLastName;

		private string mFirstName;
	 
		/// <summary>
		/// Setting the placeholders through the properties means a fresh instance never exposes
		/// null fields. The birth date is an eight-digit string, not a DateTime, so nothing checks
		/// its format.
		/// </summary>
		public PatientInformation()
		{
		    FirstName = "John";
		    LastName = "Doe";
		    BirthDate = "20000101";
		    ID = "1234567890";
		}

		public string ID
		{
		    get
		    {
		        return mID;
		    }
		    set
		    {
		        mID = value;
		    }
		}

		public string BirthDate
		{
		    get
		    {
		        return mBirthDate;
		    }
		    set
		    {
		        mBirthDate = value;
		    }
		}

		public string LastName
		{
		    get
		    {
		        return mLastName;
		    }
		    set
		    {
		        mLastName = value;
		    }
		}

		public string FirstName
		{
		    get
		    {
		        return mFirstName;
		    }
		    set
		    {
		        mFirstName = value;
		    }
		}
	}
}

namespace norvaLin.DataController
{
	public class DataContainerProperties
	{

		private XmlDocument mFindings;

		private string mLicenseIds;

		private XmlDocument mViewStatus;

		private DataContainerDataSource mDataSource;

		private PatientInformation mPatientInfo;

		private DataContainerFormat mFormat;

		private string mScanID;

		private string mSoftwareVersion;

		private string mVersion;

		private string mTimeStamp;
	 
		/// <summary>
		/// This is a mutable static. SetDefaultValues copies its current value into each instance,
		/// so changing it affects only instances created or reset afterwards, never existing ones.
		/// </summary>
		public static string DataContainerVersion = "1.9";

		/// <summary>
		/// Each member has an explicit integer value, so reordering or inserting members does not
		/// change the numbers of the existing ones.
		/// </summary>
		public enum DataContainerFormat : int
		{
			Raw = 0,
			Compressed = 1,
			Encrypted = 2,
		}

		public enum DataContainerDataSource : int
		{
			Galileos = 0,
			WrapAndGo = 1,
			WrapAndGo16 = 2,
			WrapAndGo17 = 3,
		}

		public DataContainerProperties()
		{
		    SetDefaultValues();
		}

		/// <summary>
		/// Resets the timestamp, version, license ids, format, patient data and both XML documents.
		/// It does not touch ScanID, SoftwareVersion or DataSource, so a reset keeps their earlier
		/// values. Because new PatientInformation and XmlDocument objects are created, any
		/// references a caller obtained earlier no longer belong to this instance.
		/// </summary>
		public void SetDefaultValues()
		{
		    System.DateTime tTimeNow = System.DateTime.Now;
		    // Uses local time at minute resolution, which gives a 12-digit string. Two resets
		    // within the same minute therefore produce identical timestamps.
		    mTimeStamp = tTimeNow.ToString("yyyyMMddHHmm");
		    
		    String tDataContainerVersion = DataContainerVersion;
		    mVersion = tDataContainerVersion;
		    // The license id list is a plain string; the code defines no separator or format for
		    // it.
		    mLicenseIds = "0";
		    mFormat = DataContainerFormat.Raw;
		    mPatientInfo = new PatientInformation();
		    mViewStatus = new XmlDocument();
		    mFindings = new XmlDocument();
		}

		public XmlDocument Findings
		{
		    get
		    {
		        return mFindings;
		    }
		    set
		    {
		        mFindings = value;
		    }
		}

		public string LicenseIds
		{
		    get
		    {
		        return mLicenseIds;
		    }
		    set
		    {
		        mLicenseIds = value;
		    }
		}

		public XmlDocument ViewStatus
		{
		    get
		    {
		        return mViewStatus;
		    }
		    set
		    {
		        mViewStatus = value;
		    }
		}

		public DataContainerDataSource DataSource
		{
		    get
		    {
		        return mDataSource;
		    }
		    set
		    {
		        mDataSource = value;
		    }
		}

		public PatientInformation PatientInfo
		{
		    get
		    {
		        return mPatientInfo;
		    }
		    set
		    {
		        mPatientInfo = value;
		    }
		}

		public DataContainerFormat Format
		{
		    get
		    {
		        return mFormat;
		    }
		    set
		    {
		        mFormat = value;
		    }
		}

		public string ScanID
		{
		    get
		    {
		        return mScanID;
		    }
		    set
		    {
		        mScanID = value;
		    }
		}

		public string SoftwareVersion
		{
		    get
		    {
		        return mSoftwareVersion;
		    }
		    set
		    {
		        mSoftwareVersion = value;
		    }
		}

		public string Version
		{
		    get
		    {
		        return mVersion;
		    }
		    set
		    {
		        mVersion = value;
		    }
		}

		public string TimeStamp
		{
		    get
		    {
		        return mTimeStamp;
		    }
		    set
		    {
		        mTimeStamp = value;
		    }
		}
	}
}
