/*
 * Adds preparation margins to a surface model, at most one margin per tooth, and builds the
 * restoration's name from the teeth it covers. Margins enter through AddPreparationMargin, and
 * CreateClone uses it as well, so clones keep the one-per-tooth rule. Loading from XML
 * deserializes the object and then passes the same string to CoveredTeethFromXml; a failure in
 * either step yields null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Norvalin.Isa.Domain.Properties;

namespace Norvalin.Isa.Domain.CadCam {
	/// <summary>
	/// All the properties, that are specific to restorations (instead of models)
	/// </summary>
	public class CCRestoration : CCSurfaceModel {

		#region Fields

		private IList<CCPreparationMargin> _PreparationMargins =
			new List<CCPreparationMargin>();

		#endregion

		#region PreparationMargins
		/// <summary>
		/// Returns the stored list itself, so items added directly through it skip the null and
		/// duplicate-tooth checks of AddPreparationMargin.
		/// </summary>
		public virtual IList<CCPreparationMargin> PreparationMargins {
			get { return _PreparationMargins; }
		}

		public virtual void AddPreparationMargin(CCPreparationMargin prepMargin)
		{
			// A null margin, or one with no tooth, is ignored without an error.
			if (prepMargin == null || prepMargin.AssignedTooth == null) {
				return;
			}

			// Teeth match by FdiName, so a second margin for tooth "11" is refused with
			// ArgumentException even if it uses a different Tooth instance.
			CCPreparationMargin alreadyExisting = GetPreparationMargin(prepMargin.AssignedTooth);
			if (alreadyExisting != null) {
                string szExceptionMessage = "Cannot add preparation margin to restoration " + GetName() +
                    ": there is already a preparation margin with tooth " + prepMargin.AssignedTooth.FdiName;
				throw new ArgumentException(szExceptionMessage);
			}

			_PreparationMargins.Add(prepMargin);
		}

		public virtual CCPreparationMargin GetPreparationMargin(Tooth t)
		{
			CCPreparationMargin ret = null;
			// Scans the whole list and keeps the last match, which is the only one when each tooth
			// has at most one margin. Returns null when nothing matches.
			foreach (CCPreparationMargin pm in _PreparationMargins) {
				if (pm.AssignedTooth.Equals(t)) {
					ret = pm;
				}
			}

			return ret;
		}
		#endregion

		#region Serialization

		public override String ToXmlString()
		{
			string szRet = base.ToXmlString();
			return szRet;
		}

		public static new CCRestoration FromXmlString(String szXml)
		{
			if ((szXml == null) || (szXml == "")) {
				return null;
			}

			try {
				// create a serializer
				XmlSerializer x = new XmlSerializer(typeof(CCRestoration));

				//deserialize the object
				StringReader sr = new StringReader(szXml);
				CCRestoration cc = (CCRestoration)x.Deserialize(sr);

				// An exception from this call is caught below like one from deserialization, and
				// the result is null.
				CoveredTeethFromXml(szXml, cc);

				return cc;

			} catch (Exception) {
				return null;
			}
		}

		#endregion

		/// <summary>
		/// creates a clone of the restoration
		/// </summary>
		/// <returns>A clone of the current model</returns>
		internal virtual CCRestoration CreateClone(bool bCloneModifiedFlag)
		{
			//create the new instances
			CCRestoration ccNew = new CCRestoration();

			//clone all values
			if (bCloneModifiedFlag)
				ccNew._LastModified = _LastModified;

			ccNew.IsVisible = IsVisible;

			ccNew.SurfaceDataSourceInfo = SurfaceDataSourceInfo;

			//assign the properties
			foreach (Tooth tooth in CoveredTeeth)
				ccNew.CoveredTeeth.Add(new Tooth(tooth.FdiName));
			// Covered teeth are copied above as new Tooth objects with the same FdiName. Margins
			// are cloned and added back through AddPreparationMargin, so the clone also holds at
			// most one margin per tooth.
			foreach (CCPreparationMargin prepMargin in _PreparationMargins)
				ccNew.AddPreparationMargin(prepMargin.CreateClone(bCloneModifiedFlag));

			//and return
			return ccNew;
		}

		public override string GetName()
		{
			string szName;

			// Example with FDI display: covered teeth 11 and 12 sort by ADA number (12 is 7, 11 is
			// 8), giving the prefix plus "12-11". For teeth 11 and 13 the validator reports a gap,
			// and the base name is used.
			if (CoveredTeeth.Count > 0) {
                try
                {
                    szName = GetPrefixForDisplay() + ToothNumberValidator.GetDisplayName(CoveredTeeth, ToothValidationType.SingleRange);
                }
                catch (Exception)
                {
                    szName = base.GetName();
                }
            } else {
				return base.GetName();
			}

			return szName;
		}

		public override string GetTypeForDisplay()
		{
            return Tr.CCRestoration_Type;
		}
		public override string GetPrefixForDisplay()
		{
            return Tr.CCRestoration_Prefix;
		}

		#region IAbsolutePathOfJawData Members

		public override void ConveySourceInfoToChildren()
		{
			foreach(CCPreparationMargin prepMargin in PreparationMargins) {
				// Both values are set before the margin's own ConveySourceInfoToChildren call, so
				// that call runs with them.
				prepMargin.AbsolutePathToData = _AbsolutePathToData;
				prepMargin.SurfaceDataSourceInfo = this.SurfaceDataSourceInfo;
				prepMargin.ConveySourceInfoToChildren();
			}
		}

		#endregion
	}
}
