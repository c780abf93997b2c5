/*
 * Holds a patient's identifying data (name, first name, birth date, patient ID) and the
 * external-application records linked to it. Setters validate text lengths and the birth-date
 * floor. Equality, hashing and the display string all rest on the same four identity fields.
 * External patients live in a lazily created list that is exposed to XmlSerializer as an array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Norvalin.Isa.Domain
{
	public class PatientBase
	{
		/// <summary>
		/// DateTimeInitValue is both the earliest date accepted and the "no birth date" marker that
		/// ToString skips.
		/// </summary>
		private DateTime _DateOfBirth = GlobalDefs.DateTimeInitValue;
		private DateTime _Created = DateTime.Today;
		private long _ID = 0;
		protected DateTime _LastModified;
		private String _Name;
		private String _Firstname;
		private String _PatientID;
		private IList<ExternalPatient> _ExternalPatients;
        
		#region properties

		[XmlIgnore]
		public virtual System.Int64 ID {
			get { return _ID; }
		}

		public virtual System.DateTime LastModified {
			get { return _LastModified; }
		}

		public virtual System.String Name {
			get { return _Name; }
			set { _Name = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100); }
		}

		public virtual System.String Firstname {
			get { return _Firstname; }
			set { _Firstname = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100); }
		}

		public virtual System.DateTime DateOfBirth {
			get { return _DateOfBirth; }
			set {
				// Values equal to DateTimeInitValue are accepted; only earlier ones throw.
				if (value >= GlobalDefs.DateTimeInitValue)
					_DateOfBirth = value;
				else
					throw new ArgumentOutOfRangeException(String.Format("DateOfBirth must be later than {0}", GlobalDefs.DateTimeInitValue.ToShortDateString()));
			}
		}

		public virtual System.String PatientID {
			get { return _PatientID; }
			set { _PatientID = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length30); }
		}

		public virtual System.DateTime Created {
			get { return _Created; }
		}

		
		[XmlIgnore]
		public virtual IList<ExternalPatient> ExternalPatients {
			// Created on first access, so callers and the serializer array never see null.
			get {
				if (_ExternalPatients == null) {
					_ExternalPatients = new List<ExternalPatient>();
					return _ExternalPatients;
				}
				else 
				    return _ExternalPatients;
			}
		}

		/// <summary>
		/// Returns false for null. Otherwise it rejects the new entry only if another entry has the
		/// same ExternalApp and ExternalPracticeNo but a different ID. An entry whose ID matches an
		/// existing one passes, so rechecking an existing association succeeds. An empty list
		/// always allows.
		/// </summary>
		public virtual bool IsAssociationAllowed(ExternalPatient newExternalPatient)
		{
			if (newExternalPatient == null) return false;
			
			bool isUnique = true;
			foreach(var externalPatient in ExternalPatients) {
				if (externalPatient.ExternalApp == newExternalPatient.ExternalApp
				    && externalPatient.ExternalPracticeNo== newExternalPatient.ExternalPracticeNo
				    && externalPatient.ID != newExternalPatient.ID) {
					isUnique = false;
				}
			}
			return isUnique;
		}

		#endregion
		
		#region tostring, equals, hash
		
		public override string ToString()
		{
			String result = null;
			
			// Each part is joined by AddStringValue, so a missing leading part drops its filler.
			// For example, with Name empty and Firstname "Jan", the result starts with "Jan", not
			// ", Jan".
			if (Name != null && Name.Trim().Length > 0)
				result = AddStringValue(result, Name, null);
			
			if (Firstname != null && Firstname.Trim().Length > 0)
				result = AddStringValue(result, Firstname, ", ");

			if (DateOfBirth != GlobalDefs.DateTimeInitValue)
				result = AddStringValue(result, "*" + DateOfBirth.ToString("d"), ", "); 

			if (PatientID != null && PatientID.Trim().Length > 0)
				result = AddStringValue(result, PatientID, ", "+Properties.Tr.PatientBase_ID+":");

			// All four fields empty or unset gives "-".
			if (result == null || result.Length == 0)
				return "-";
			else
				return result;
		}

		private String AddStringValue(String baseValue, String newValue, String filler)
		{
			if (newValue == null)
				throw new ArgumentNullException("newValue must not be null");
				
			if (baseValue == null)
				return newValue;
				
			if (filler != null)
				return baseValue + filler + newValue;
			else 
				return baseValue + " " + newValue;
		}

		public override bool Equals(object obj)
		{
			// Only Patient instances (or subtypes) can compare equal.
			if (ReferenceEquals(this, obj)) return true;
			if (obj == null) return false;
			
			if (typeof(Patient).IsAssignableFrom(obj.GetType()) == false)
				return false;
			
			Patient m = (Patient) obj;
			bool result = Name == m.Name && Firstname == m.Firstname
				&& DateOfBirth == m.DateOfBirth && PatientID == m.PatientID;
				
			return result; 
		}
		
		public override int GetHashCode()
		{
			// ToString is built only from the four fields Equals compares, so equal patients yield
			// equal strings and therefore equal hashes.
			string values = ToString();
			return values.GetHashCode();
		}

		#endregion
		
		// name + ", " + firstname
		public virtual String GetNameAndFirstname()
		{
			String name = Name;
			if (name == null)
				name = "";
			
			if ((Firstname != null) && (Firstname != "")) {
				if (name.Length > 0)
					name = name + ", ";
				name = name + Firstname;
			}
			
			return name;
		}

		/// <summary>
		/// The birth date keeps only its year, for example 14 Mar 1980 becomes 1 Jan 1980.
		/// PatientID is kept. ID, external patients and Created are not copied, and the clone's
		/// Created is today.
		/// </summary>
		public virtual PatientBase GetAnonymizedClone()
		{
			var patient = new PatientBase();
			
			patient.Name = Properties.Tr.PatientBase_Anonymous_Name;
			patient.Firstname = Properties.Tr.PatientBase_Anonymous_Firstname;
			patient.DateOfBirth = new DateTime(DateOfBirth.Year, 1, 1);
			patient.PatientID = PatientID;
			return patient;
		}

		#region for XmlSerializer
		
		[XmlArray("ExternalPatients")]
		[XmlArrayItem("ExternalPatient", typeof(ExternalPatient))]
		public virtual ExternalPatient[] ExternalPatientsArray
		{
			get { return CollectionUtils.ListToArray(ExternalPatients); }
			set { 
				// A null array leaves the current list untouched; a non-null array is copied into
				// the existing list rather than replacing it.
				if (value == null) return;
				CollectionUtils.CopyArrayToList(value, ExternalPatients);
			}
		}

		#endregion
	}
}
