using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using Norvalin.Isa.Domain.Properties;

namespace Norvalin.Isa.Domain.CadCam {
	/// <summary>
	/// ISA project.
	/// </summary>
	public class CCProject {
		#region Fields
		/// <summary>
		/// Identity for Equals and GetHashCode; a fresh Guid per instance, replaced when a loaded
		/// key is assigned.
		/// </summary>
		private Guid _Key = Guid.NewGuid();

		private long _ID;
		private DateTime _LastModified;
		private string _VolumeScanIdentifier;
		private VolumeScan _Scan;
		private IList<CCOpticalImpression> _OpticalImpressions = 
			new List<CCOpticalImpression>();
		/// <summary>
		/// Guid.Empty means no surface model is active; the getter and setter of ActiveSurfaceModel
		/// both rely on that.
		/// </summary>
		private Guid _KeyToActiveSurfaceModel = Guid.Empty;

		// optical impression per order list
		IList<CCProjectOrderRel> _OpticalImpressionsForOrders = new List<CCProjectOrderRel>();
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
		/// Last modification timestamp for the project
		/// </summary>
		public virtual DateTime LastModified
		{
			get
			{
				return _LastModified;
			}
		}

		/// <summary>
		/// explicit update of the timestamp for the project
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

		#region VolumeScanIdentifier
		public virtual string VolumeScanIdentifier {
			get { return _VolumeScanIdentifier; }
			set { _VolumeScanIdentifier = value; }
		}
		#endregion

		#region Scan
		[XmlIgnore]
		public virtual VolumeScan Scan {
			get { return _Scan; }
			set {
				if (value == null) {
					throw new ArgumentNullException("Scan must not be null");
				}
				_Scan = value;
				// Keeps the persisted identifier in step with the scan, since Scan itself is not
				// written to XML.
				_VolumeScanIdentifier = _Scan.ISATag.ToString();
			}
		}
		#endregion

		#region OpticalImpressions
		[XmlIgnore]
		public virtual IList<CCOpticalImpression> OpticalImpressions
		{
			get { return _OpticalImpressions; }
		}

		/// <summary>
		/// Null is ignored silently, but adding an impression already in the list throws; Contains
		/// goes through the impression's Equals.
		/// </summary>
		public virtual void AddOpticalImpression(CCOpticalImpression opimToAdd)
		{
			if (opimToAdd == null) {
				return;
			} else if (!_OpticalImpressions.Contains(opimToAdd)) {
				_OpticalImpressions.Add(opimToAdd);
			} else {
				throw new ArgumentException("Optical impression is already part of the list.");
			}
		}

		/// <summary>
		/// Removes only the first match, and clears the active key when the removed impression was
		/// the active one, so no key is left pointing at a detached model.
		/// </summary>
		public virtual CCOpticalImpression RemoveOpticalImpression(Guid uidKey)
		{
			CCOpticalImpression opim = null;
			for (int i = 0; i < OpticalImpressions.Count && opim == null; i++) {
				if (OpticalImpressions[i].Key.Equals(uidKey)) {
					opim = OpticalImpressions[i];
					OpticalImpressions.RemoveAt(i);
				}
			}

			if (opim != null && _KeyToActiveSurfaceModel.Equals(uidKey)) {
				_KeyToActiveSurfaceModel = Guid.Empty;
			}

			return opim;
		}

		public virtual CCOpticalImpression GetOpticalImpression(Guid uidOpticalImpression)
		{
			CCOpticalImpression opim = null;
			for (int i = 0; i < _OpticalImpressions.Count && opim == null; i++) {
				if (_OpticalImpressions[i].Key.Equals(uidOpticalImpression)) {
					opim = _OpticalImpressions[i];
				}
			}
			return opim;
		}

		/// <summary>
		/// Searches one level deep: each impression's own key, then the keys of its restorations.
		/// Returns null when the match is not a CCSurfaceModel.
		/// </summary>
		private static CCSurfaceModel GetSurfaceModelFromOpticalImpression(Guid uidSurfaceModel,
				IList<CCOpticalImpression> listOpims)
		{
			CCSurfaceModel sm = null;
			for (int i = 0; i < listOpims.Count && sm == null; i++) {
				Guid tmp = listOpims[i].Key;
				if (tmp.Equals(uidSurfaceModel)) {
					sm = listOpims[i] as CCSurfaceModel;
				} else {
					for (int j = 0; j < listOpims[i].Restorations.Count && sm == null; j++) {
						if (listOpims[i].Restorations[j].Key.Equals(uidSurfaceModel)) {
							sm = listOpims[i].Restorations[j] as CCSurfaceModel;
						}
					}
				}
			}
			return sm;
		}

		public virtual CCSurfaceModel GetSurfaceModel(Guid uidSurfaceModel)
		{
			// Project impressions are searched before those attached to orders, so a key found in
			// both resolves to the project one.
			CCSurfaceModel sm = GetSurfaceModelFromOpticalImpression(uidSurfaceModel, _OpticalImpressions);
			if (sm == null) {
				for (int i = 0; i < OpticalImpressionsForOrders.Count && sm == null; i++) {
					CCProjectOrderRel p_rel = OpticalImpressionsForOrders[i];
					sm = GetSurfaceModelFromOpticalImpression(uidSurfaceModel, p_rel.OpticalImpressions);
				}
			}
			return sm;
		}
		#endregion

		#region ActiveSurfaceModel

		/// <summary>
		/// Returns the surface model which is currently selected on each actor. (1) If
		/// KeyToActiveSurfaceModel equals Guid.Empty, then null is returned. (2) If
		/// there is no surface model on an actor with the Key equal to
		/// KeyToActiveSurfaceModel, then KeyToActiveSurfaceModel is set to Guid.Empty
		/// and null is returned.
		/// </summary>
		[XmlIgnore]
		public virtual CCSurfaceModel ActiveSurfaceModel
		{
			get
			{
				if (KeyToActiveSurfaceModel.Equals(Guid.Empty)) {
					return null;
				}
				return GetSurfaceModel(KeyToActiveSurfaceModel);
			}
			set
			{
				// first set the activated-flag of the old active surface model to
				// false.
				if (!KeyToActiveSurfaceModel.Equals(Guid.Empty)) {
					CCSurfaceModel smActive = GetSurfaceModel(KeyToActiveSurfaceModel);
					if (smActive != null) {
						smActive.IsActive = false;
					}
				}

				if (value == null) {
					_KeyToActiveSurfaceModel = Guid.Empty;
					return;
				}

				// A model is accepted only if its key resolves inside this project. An unknown
				// model clears the selection instead of storing a dangling key.
				if (GetSurfaceModel(value.Key) != null) {
					_KeyToActiveSurfaceModel = value.Key;
					CCSurfaceModel smActive = GetSurfaceModel(KeyToActiveSurfaceModel);
					if (smActive != null) {
						smActive.IsActive = true;
					}
				} else {
					_KeyToActiveSurfaceModel = Guid.Empty;
				}
			}
		}

		/// <summary>
		/// Returns the key to the surface model which is currently selected on each actor
		/// </summary>
		public virtual Guid KeyToActiveSurfaceModel
		{
			get { return _KeyToActiveSurfaceModel; }
			set { _KeyToActiveSurfaceModel = value; }
		}
		/// <summary>
		/// Gets the surface model which is defined by the key KeyToActiveSurfaceModel
		/// and makes it the active surface model.
		/// </summary>
		public virtual void RestoreActiveSurfaceModel()
		{
			if (!_KeyToActiveSurfaceModel.Equals(Guid.Empty)) {
				try {
					// A placeholder carrying only the key is enough, because the setter resolves
					// the real model by key. The placeholder itself is never stored.
					CCSurfaceModel sm = new CCSurfaceModel();
					sm.Key = _KeyToActiveSurfaceModel;
					ActiveSurfaceModel = sm;
				} catch (Exception) {
					_KeyToActiveSurfaceModel = Guid.Empty; // only key is relevant, so we just clear the active key
				}
			}
		}
		#endregion

		#region OpticalImpressionsForOrders
		/// <summary>
		/// optical impressions for given orders
		/// </summary>
		[XmlIgnore]
		public virtual IList<CCProjectOrderRel> OpticalImpressionsForOrders {
			get { return _OpticalImpressionsForOrders; }
			set { _OpticalImpressionsForOrders = value; }
		}

		public virtual CCProjectOrderRel GetOpticalImpressionForOrder(string szOrdername)
		{
			CCProjectOrderRel opimOrder = null;
			for (int i = 0; i < _OpticalImpressionsForOrders.Count && opimOrder == null; i++) {
				if (_OpticalImpressionsForOrders[i].ReferenceToOrder == szOrdername) {
					opimOrder = _OpticalImpressionsForOrders[i];
				}
			}
			return opimOrder;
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

		public static CCProject FromXmlString(string szXmlString)
		{
			// Null or empty input yields null. Any deserialization failure is also swallowed and
			// turned into null.
			if ((szXmlString == null) || (szXmlString == "")) {
				return null;
			}


			CCProject proj = null;
			try {
				// create a serializer
				XmlSerializer x = new XmlSerializer(typeof(CCProject));

				//deserialize the stuff we saved above
				StringReader sr = new StringReader(szXmlString);
				proj = (CCProject)x.Deserialize(sr);
			} catch (Exception) {
				proj = null;
			}
			return proj;
		}
		#endregion

		#region "Redefinition of Equals & HashCode for Hibernate"

		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(this, obj)) {
				return true;
			}
			if (!(obj is CCProject)) {
				return false;
			}

			CCProject castObj = (CCProject)obj;
			// Equality uses Key alone, so two instances with the same key are equal even if their
			// contents differ.
			return (this.Key == castObj.Key);
		}

		public override int GetHashCode()
		{
			return Key.GetHashCode();
		}
		#endregion

		public virtual string GetRelativePathOfScanData()
		{
			if (Scan == null) {
				return null;
			}
			string szRelativeVolumePath = Scan.RelativePathToVolumeData;

			// Keeps the directory part including the trailing backslash, e.g. "a\\b\\vol.raw"
			// gives "a\\b\\". With no backslash the index is -1, so the result is "".
			int dotIndex = szRelativeVolumePath.LastIndexOf("\\");
			szRelativeVolumePath = szRelativeVolumePath.Substring(0, dotIndex + 1);
			return szRelativeVolumePath;
		}

		/// <summary>
		/// gets the last modified information of any object created/modified in conjunction with this project
		/// </summary>
		public virtual DateTime GetMaxLastModified()
		{
			// Folds the newest timestamp over the project, every impression and every order
			// relation, including the impressions under each relation.
			DateTime dtMax = LastModified;
			foreach (CCOpticalImpression opim in OpticalImpressions) {
				dtMax = opim.GetMaxLastModified(dtMax);
			}
			foreach (CCProjectOrderRel p_rel in OpticalImpressionsForOrders) {
				if (p_rel.LastModified > dtMax) {
					dtMax = p_rel.LastModified;
				}
				foreach (CCOpticalImpression opim in p_rel.OpticalImpressions) {
					dtMax = opim.GetMaxLastModified(dtMax);
				}
			}
			return dtMax;
		}

	}
}
