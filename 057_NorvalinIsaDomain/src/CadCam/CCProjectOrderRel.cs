using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using Norvalin.Isa.Domain.Properties;

namespace Norvalin.Isa.Domain.CadCam {
	/// <summary>
	/// "relation" structure to bridge project and order side
	/// </summary>
	public class CCProjectOrderRel {
		/// <summary>
		/// Identity for Equals and GetHashCode; a fresh Guid per instance unless a loaded key
		/// replaces it.
		/// </summary>
		private Guid _Key = Guid.NewGuid();
		#region Fields
		private long _ID;
		private DateTime _LastModified;
		private string _ReferenceToOrder;
		private IList<CCOpticalImpression> _OpticalImpressions = new List<CCOpticalImpression>();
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
		#endregion

		#region LastModified
		/// <summary>
		/// Last modification timestamp for the relation
		/// </summary>
		public virtual DateTime LastModified
		{
			get
			{
				return _LastModified;
			}
		}

		/// <summary>
		/// explicit update of the timestamp for the relation
		/// </summary>
		public virtual void UpdateLastModified()
		{
			_LastModified = System.DateTime.Now;
		}
		#endregion

		#region Key
		/// <summary>
		/// The unique identifier for this object
		/// </summary>
		public virtual System.Guid Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		#endregion
		
		public virtual string ReferenceToOrder {
			get { return _ReferenceToOrder; }
			set { _ReferenceToOrder = value; }
		}

		#region OpticalImpressions
		[XmlIgnore]
		public virtual IList<CCOpticalImpression> OpticalImpressions {
			get { return _OpticalImpressions; }
			// A null assignment is replaced by an empty list, so callers can enumerate without
			// checking for null.
			set {
				if (value != null) {
					_OpticalImpressions = value;
				} else {
					_OpticalImpressions = new List<CCOpticalImpression>();
				}
			}
		}
		#endregion

		#region Serialization
		public virtual String ToXmlString()
		{
			// create a serializer
			XmlSerializer x = new XmlSerializer(GetType());

			// serialize this instance
			StringWriter sw = new StringWriter();
			x.Serialize(sw,this);

			return sw.ToString();
		}

		public static CCProjectOrderRel FromXmlString(string szXmlString)
		{
			// Null or empty input returns null, and any deserialization error also returns null
			// rather than throwing.
			if ((szXmlString == null) || (szXmlString == "")) {
				return null;
			}

			CCProjectOrderRel rel_project_order = null;
			try {
				// create a serializer
				XmlSerializer x = new XmlSerializer(typeof(CCProjectOrderRel));

				//deserialize the stuff we saved above
				StringReader sr = new StringReader(szXmlString);
				rel_project_order = (CCProjectOrderRel)x.Deserialize(sr);
			} catch (Exception) {
				rel_project_order = null;
			}
			return rel_project_order;
		}
		#endregion

		#region "Redefinition of Equals & HashCode for Hibernate"

		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(this, obj)) {
				return true;
			}
			if (!(obj is CCProjectOrderRel)) {
				return false;
			}

			CCProjectOrderRel castObj = (CCProjectOrderRel)obj;
			// Two relations are equal exactly when their keys match; nothing else is compared.
			return (this.Key == castObj.Key);
		}

		public override int GetHashCode()
		{
			return Key.GetHashCode();
		}
		#endregion

		/// <summary>
		/// recursively sets the visibility value for all child objects
		/// </summary>
		/// <param name="isVisible">value to set</param>
		public virtual void SetVisibleDeep(bool isVisible)
		{
			// Passes the flag on to each impression, which applies it further down through its own
			// SetVisibleDeep.
			foreach (CCOpticalImpression opim in OpticalImpressions) {
				opim.SetVisibleDeep(isVisible);
			}
		}

	}
}
