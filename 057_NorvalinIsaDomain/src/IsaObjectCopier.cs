/*
 * Makes separate copies of domain object graphs (scans, view states, planning projects, surgical
 * guide orders and their parts), so the copy can be changed without touching the source. Each
 * typed Copy overload builds a new object and copies by hand the nested objects and collections
 * that need their own instances. Flat values are left to CopyProperties, which walks the writable
 * public properties by reflection and passes each value through the shared TypeConverter. That
 * converter returns value types unchanged, clones ICloneable values, rebuilds a fixed set of
 * registered types and yields null for anything else; a null result leaves the property as the
 * copy's constructor set it. The CopyEx variants build the Ex subtypes by explicit assignment
 * instead of reflection, and the list overloads turn a null list into an empty one.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;

namespace Norvalin.Isa.Domain
{
	/// <summary>
	/// Creates copies of domain objects.
	/// </summary>
	public class IsaObjectCopier
	{		
		/// <summary>
		/// Passed as the index argument to GetValue and SetValue; null means the property is not
		/// indexed.
		/// </summary>
		private static object [] Nothing = null;
        /// <summary>
        /// One converter is shared by every call; its lookup table is filled once in its
        /// constructor and only read afterwards.
        /// </summary>
        private static TypeConverter _typeConverter = new TypeConverter();

		/// <summary>
		/// Copy a VolumeScan without copying the patient
		/// </summary>
		/// <param name="vs"></param>
		/// <returns></returns>
		public static VolumeScan Copy(VolumeScan vs)
		{		
			//* Copy the scan (without the patient).
			VolumeScan newVs = new VolumeScan();			
			newVs.ISATag = vs.ISATag;			
			CopyProperties(vs,newVs);

			// For a locked source, the copy's DateOfScan is assigned between setting
			// DateOfScanEditable to true and back to false, so the copy ends up locked with the
			// source's date.
			if (vs.DateOfScanEditable == false)			
			{
				newVs.DateOfScanEditable = true;
				newVs.DateOfScan = vs.DateOfScan;
				newVs.DateOfScanEditable = false;
			}

			if (vs.DicomParams != null)
			{
				// Built here because the converter yields null for reference types that are
				// neither ICloneable nor registered, and CopyProperties skips such properties.
				newVs.DicomParams = new DicomImportParameter();
				if (vs.DicomParams.DeviceProps != null)
				{
					newVs.DicomParams.DeviceProps = new Norvalin.IO.Dicom.DicomDeviceProperties();
					// The nested device properties are filled before the outer pass;
					// CopyProperties on DicomParams replaces this object only if the converter
					// produces a value for its type.
					CopyProperties(vs.DicomParams.DeviceProps, newVs.DicomParams.DeviceProps);
				}
				
				CopyProperties(vs.DicomParams,newVs.DicomParams);
				// Assigned directly after the reflection pass, so the copy holds the source's
				// value whatever that pass did with it.
				newVs.DicomParams.FileIDSingleFile = vs.DicomParams.FileIDSingleFile;
			}

			if (vs.ViewStatus != null)
			{
				newVs.ViewStatus = Copy(vs.ViewStatus);					
			}

			if (vs.GalileosInfo != null)
			{
				newVs.GalileosInfo = new Norvalin.IO.Dicom.GalileosData();
				CopyProperties(vs.GalileosInfo,newVs.GalileosInfo);
                // VolType is likewise set directly after the reflection pass.
                newVs.GalileosInfo.VolType = vs.GalileosInfo.VolType;
			}

            // Finding project
            if (vs.FindingProject != null)
            {
                newVs.FindingProject = vs.FindingProject.Clone() as FindingProject;
                // The clone's back reference is pointed at the new scan, so the copied project
                // does not refer to the source scan.
                newVs.FindingProject.Scan = newVs;
            }

			
			// Copy(Panorama) returns null for a null source, so no null check is needed here.
			newVs.PanoramaProperties = Copy(vs.PanoramaProperties);
			
			return newVs;
		}

		/// <summary>
		/// Copy a ViewStatus
		/// </summary>
		/// <param name="o"></param>
		/// <returns></returns>
		public static ViewStatus Copy(ViewStatus o)
		{
			if (o == null) return null;

			ViewStatus o_ = new ViewStatus();	

			// base props
			CopyProperties(o,o_);
			// ViewsAsArray has just handed over the source's own views; they make way for copies.
			o_.Views.Clear();

			// Transferfunctions
			foreach (TransferFunction tf in o.TransferFunctions)
			{
				// Each transfer function is rebuilt from its type id, brightness, contrast and
				// gamma, so the copy can be adjusted on its own.
				TransferFunction tf_ = new TransferFunction(tf.TypeUid, tf.Brightness, tf.Contrast, tf.Gamma);
				o_.TransferFunctions.Add(tf_);
			}

			// views			
			foreach (View vw in o.Views)
			{
				View vw_;
				// A View3d source yields a View3d copy so the subtype survives; every other view
				// becomes a plain View.
				if (vw is View3d)
					vw_ = new View3d();
				else
					vw_ = new View();					

				// Transferfunctions
				foreach (TransferFunction tf in vw.TransferFunctions)
				{
					// View-level transfer functions are rebuilt before CopyProperties fills the
					// view's remaining writable properties.
					TransferFunction tf_ = new TransferFunction(tf.TypeUid, tf.Brightness, tf.Contrast, tf.Gamma);
					vw_.TransferFunctions.Add(tf_);
				}
								
				
				CopyProperties(vw,vw_);
				o_.Views.Add(vw_);
			}
			
			return o_;
		}

		
		/// <summary>
		/// Copy a planning project.
		/// </summary>
		/// <param name="pp"></param>
		/// <returns></returns>
		public static PlanningProject Copy(PlanningProject pp)
		{
			if (pp == null) return null;
			
			PlanningProject newPp = new PlanningProject();

			// The reflection pass runs first; the collection properties below then replace
			// whatever it left with deep copies.
			CopyProperties(pp,newPp);
                       
            // Measurements
            newPp.AngleMeasurements = Copy(pp.AngleMeasurements);
            newPp.DistanceMeasurements = Copy(pp.DistanceMeasurements);
            
            // NerveCanals
            newPp.NerveCanals = Copy(pp.NerveCanals);

			// Plans
			newPp.Plans = Copy(pp.Plans);

			// Orders
			newPp.Orders = Copy(pp.Orders);
            
			// The current plan must point into the copied graph, not the source. It is first
			// matched by PlanID among the copied plans and then replaced by the OrderedPlan of the
			// first copied order whose plan Equals the source's current plan, so an order's plan
			// wins. Example: the current plan has PlanID A, the copied plans include A, and one
			// order's plan also equals it; the order's copy becomes CurrentPlan.
			if (pp.CurrentPlan != null)
			{
				Plan currPlan = null;
				// search the current plan in the newPp
				foreach (Plan plan in newPp.Plans)
				{
					if (plan.PlanID.Equals(pp.CurrentPlan.PlanID))
					{
						currPlan = plan;						
						break;
					}
				}

				foreach (SurgicalGuideOrder sgo in newPp.Orders)
				{
					if (sgo.OrderedPlan.Equals(pp.CurrentPlan))
					{
						currPlan = sgo.OrderedPlan;
						break;
					}
				}
				
				// With no match, CurrentPlan keeps whatever CopyProperties put there.
				if (currPlan != null)
				{
					newPp.CurrentPlan = currPlan;
				}

			}

			return newPp;
		}


		/// <summary>
		/// Copy a planning project.
		/// </summary>
		/// <param name="pp"></param>
		/// <returns></returns>
		public static PlanningProjectEx CopyEx(PlanningProject pp)
		{
			if (pp == null) return null;
			
			// Only the fields assigned below are carried over; there is no reflection pass, so
			// every other property of the PlanningProjectEx keeps its default.
			PlanningProjectEx newPp = new PlanningProjectEx();

			// DateTime is a value type, so Convert returns it unchanged and the cast unboxes it.
			newPp.DependenciesLastModified = (DateTime)_typeConverter.Convert(pp.DependenciesLastModified);

			newPp.VolumeScanIdentifier = pp.VolumeScanIdentifier;
            
            // Measurements
            newPp.AngleMeasurements = Copy(pp.AngleMeasurements);
            newPp.DistanceMeasurements = Copy(pp.DistanceMeasurements);
            
            // NerveCanals
            newPp.NerveCanals = Copy(pp.NerveCanals);

			// Plans
			newPp.Plans = Copy(pp.Plans);

			// Orders
			newPp.Orders = CopyEx(pp.Orders);

			// Orders came through CopyEx, so their items are SurgicalGuideOrderEx; the
			// current-plan search below works as in Copy(PlanningProject).
			if (pp.CurrentPlan != null)
			{
				Plan currPlan = null;
				// search the current plan in the newPp
				foreach (Plan plan in newPp.Plans)
				{
					if (plan.PlanID.Equals(pp.CurrentPlan.PlanID))
					{
						currPlan = plan;						
						break;
					}
				}

				foreach (SurgicalGuideOrder sgo in newPp.Orders)
				{
					if (sgo.OrderedPlan.Equals(pp.CurrentPlan))
					{
						currPlan = sgo.OrderedPlan;
						break;
					}
				}
				
				// With no match, CurrentPlan stays at the PlanningProjectEx default.
				if (currPlan != null)
				{
					newPp.CurrentPlan = currPlan;
				}

			}
			
           
			return newPp;
		}

		/// <summary>
		/// Copy a panorama
		/// </summary>
		/// <param name="o"></param>
		/// <returns></returns>
		public static Panorama Copy(Panorama o)
		{
			if (o == null) return null;

            Panorama newObject = new Panorama();

			// CurveType is assigned directly before the reflection pass fills the other writable
			// properties.
			newObject.CurveType = o.CurveType;			
			
			CopyProperties(o,newObject);
			
			return newObject;
		}
        
        /// <summary>
        /// Copy a surgical guid order
        /// </summary>
        /// <param name="sgo"></param>
        /// <returns></returns>
        public static SurgicalGuideOrder Copy(SurgicalGuideOrder sgo)
        {
            if (sgo == null) return null;

            SurgicalGuideOrder newSgo = new SurgicalGuideOrder();

            #region copy assoc

            // Associations are deep-copied first; the CopyProperties call afterwards overwrites
            // one of them only when the converter returns a value for its type.
            newSgo.AngleMeasurements = Copy(sgo.AngleMeasurements);

            newSgo.BillingAddress = Copy(sgo.BillingAddress);

            newSgo.DistanceMeasurements = Copy(sgo.DistanceMeasurements);

            newSgo.DrillSleeveInfo = Copy(sgo.DrillSleeveInfo);

            newSgo.NerveCanals = (IList<NerveCanal>)Copy(sgo.NerveCanals);

            newSgo.OrderedPlan = Copy(sgo.OrderedPlan);

            newSgo.Patient = Copy(sgo.Patient);

            newSgo.PaymentInfo = Copy(sgo.PaymentInfo);

            newSgo.ShippingAddress =  Copy(sgo.ShippingAddress);
                
            #endregion

            // copy simple props
            CopyProperties(sgo, newSgo);
            
            return newSgo;
        }


        
        /// <summary>
        /// Copy a surgical guid order
        /// </summary>
        /// <param name="sgo"></param>
        /// <returns></returns>
        public static SurgicalGuideOrder CopyEx(SurgicalGuideOrder sgo)
        {
            if (sgo == null) return null;

            // Builds a SurgicalGuideOrderEx but returns it as SurgicalGuideOrder; simple values
            // are assigned one by one rather than by reflection, so properties not listed here
            // keep their defaults.
            SurgicalGuideOrderEx newSgo = new SurgicalGuideOrderEx();

            #region copy assoc

            newSgo.AngleMeasurements = Copy(sgo.AngleMeasurements);

            newSgo.BillingAddress = Copy(sgo.BillingAddress);

            newSgo.DistanceMeasurements = Copy(sgo.DistanceMeasurements);

            newSgo.DrillSleeveInfo = Copy(sgo.DrillSleeveInfo);

            newSgo.NerveCanals = (IList<NerveCanal>)Copy(sgo.NerveCanals);

            newSgo.OrderedPlan = Copy(sgo.OrderedPlan);

            newSgo.Patient = Copy(sgo.Patient);

            newSgo.PaymentInfo = Copy(sgo.PaymentInfo);

            newSgo.ShippingAddress = Copy(sgo.ShippingAddress);
                
            #endregion


            #region Copy simple props

            newSgo.AdditionalInformation = sgo.AdditionalInformation;

            // Guid and DateTime are value types, so Convert hands them back unchanged and the
            // casts unbox them.
            newSgo.BasePlanID = (Guid)_typeConverter.Convert(sgo.BasePlanID);

            newSgo.BillToPrescribing = sgo.BillToPrescribing;

            newSgo.ExpressShipment = sgo.ExpressShipment;

            // A null Name gives null from Convert, and the cast leaves Name null.
            newSgo.Name = (string)_typeConverter.Convert(sgo.Name);

            newSgo.OrderDate = (DateTime)_typeConverter.Convert(sgo.OrderDate);

            newSgo.OrderID = (Guid)_typeConverter.Convert(sgo.OrderID);

            newSgo.VolumeScanIdentifier = sgo.VolumeScanIdentifier;

            newSgo.PatientInfo = sgo.PatientInfo;

            #endregion

            return newSgo;
        }
        
        /// <summary>
        /// Copy a payment
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static Payment Copy(Payment o)
        {
            if (o == null) return null;

            Payment o_ = new Payment();

            // Method is assigned directly; the card and debit details are copied separately, and
            // each is null when the source has none.
            o_.Method = o.Method;

            o_.CreditCardInfo = Copy(o.CreditCardInfo);

            o_.DirectDebitInfo = Copy(o.DirectDebitInfo);

            return o_;
        }

        /// <summary>
        /// Copy a direct debit
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static DirectDebit Copy(DirectDebit o)
        {
            if (o == null) return null;

            DirectDebit o_ = new DirectDebit();

            CopyProperties(o, o_);

            return o_;
        }

        /// <summary>
        /// Copy a credit card
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static CreditCard Copy(CreditCard o)
        {
            if (o == null) return null;

            CreditCard o_ = new CreditCard();

            CopyProperties(o, o_);

            return o_;
        }

        /// <summary>
        /// Copy a drill sleeve information
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static DrillSleeveInformation Copy(DrillSleeveInformation o)
        {
            if (o == null) return null;

            DrillSleeveInformation o_ = new DrillSleeveInformation();

            CopyProperties(o, o_);

            return o_;
        }

        /// <summary>
        /// Copy a patient
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static PatientBase Copy(PatientBase o)
        {
            if (o == null) return null;

            PatientBase o_ = new PatientBase();

            CopyProperties(o, o_);

            CopyExternalPatients(o, o_);

            return o_;
        }

        /// <summary>
        /// Gives the copy its own ExternalPatient objects, each filled by CopyProperties, and hands
        /// them over as an array through ExternalPatientsArray. A null or empty source list leaves
        /// the copy's external patients as CopyProperties set them.
        /// </summary>
        private static void CopyExternalPatients(PatientBase o, PatientBase o_)
        {
            if ((o.ExternalPatients != null) && (o.ExternalPatients.Count > 0))
            {
                ExternalPatient[] ext_ = new ExternalPatient[o.ExternalPatients.Count];
                for (int i = 0; i < o.ExternalPatients.Count; i++)
                {
                    ExternalPatient extpat_ = new ExternalPatient();
                    CopyProperties(o.ExternalPatients[i], extpat_);
                    ext_[i] = extpat_;
                }
                o_.ExternalPatientsArray = ext_;
            }
        }

        /// <summary>
        /// Copy a patient
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static Patient Copy(Patient o)
        {
            if (o == null) return null;

            // Chosen when the argument's static type is Patient; it follows the same steps as the
            // PatientBase overload.
            Patient o_ = new Patient();

            CopyProperties(o, o_);

            CopyExternalPatients(o, o_);
            
            return o_;
        }

        /// <summary>
        /// Copy an address
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static Address Copy(Address o)
        {
            if (o == null) return null;

            Address o_ = new Address();

            CopyProperties(o, o_);

            return o_;
        }

        public static AngleMeasurement Copy(AngleMeasurement am)
        {
            if (am == null) return null;

			AngleMeasurement newAm = new AngleMeasurement();
            CopyProperties(am, newAm);
			return newAm;
        }
        
        public static DistanceMeasurement Copy(DistanceMeasurement dm)
        {
            if (dm == null) return null;

            DistanceMeasurement newDm = new DistanceMeasurement();
            CopyProperties(dm, newDm);
			return newDm;
        }


        /// <summary>
        /// Copy a nerve canal
        /// </summary>
        /// <param name="nc"></param>
        /// <returns></returns>
        public static NerveCanal Copy(NerveCanal nc)
        {
            if (nc == null) return null;

            NerveCanal newNc = new NerveCanal();

            // A null source list leaves the copy with the empty list that the NerveCanal
            // constructor creates.
            if (nc.ControlPointList != null)
            {
                newNc.ControlPointList = new List<ControlPoint>();
                foreach (ControlPoint cp in nc.ControlPointList)
                {
                    ControlPoint newCp = new ControlPoint();
                    CopyProperties(cp, newCp);
                    newNc.ControlPointList.Add(newCp);
                }
            }

            // NerveCanalID is writable, so this pass carries it over and the copy Equals the
            // source under NerveCanal.Equals; ID and LastModified have no setters and stay at
            // their defaults.
            CopyProperties(nc, newNc);
            newNc.Side = nc.Side;            
            return newNc;
        }

        /// <summary>
        /// Copy a plan
        /// </summary>
        /// <param name="plan"></param>
        /// <returns></returns>
        public static Plan Copy(Plan plan)
        {
            if (plan == null) return null;

            Plan newPlan = new Plan();

            // Implants
            if (plan.Implants != null)
            {
                // Each implant is a new Implant, and its Abutment and Sleeve are new objects
                // filled by their own AssignValues instead of being shared with the source.
                newPlan.Implants = new List<Implant>();
                foreach (Implant implant in plan.Implants)
                {
                    Implant newImplant = new Implant();
                    CopyProperties(implant, newImplant);

                    if (implant.Abutment != null)
                    {
                        newImplant.Abutment = new Abutment();
                        newImplant.Abutment.AssignValues(implant.Abutment);
                    }

                    if (implant.Sleeve != null)
                    {
                        newImplant.Sleeve = new Sleeve();
                        newImplant.Sleeve.AssignValues(implant.Sleeve);
                    }
            

                    newPlan.Implants.Add(newImplant);
                }
            }

            // Simple props
            CopyProperties(plan, newPlan);
            return newPlan;
        }

        #region List Copy methods

        /// <summary>
        /// Copy list of surgical guide orders
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<SurgicalGuideOrder> Copy(IList<SurgicalGuideOrder> list)
        {
            // A null list gives an empty list, never null, and null items give null entries
            // because each item Copy returns null for null. Example: three orders, one of them
            // null, yield three entries with one null.
            IList<SurgicalGuideOrder> newList = new List<SurgicalGuideOrder>();
            if (list != null)
            {
                foreach (SurgicalGuideOrder item in list)
                {
                    SurgicalGuideOrder newItem = Copy(item);
                    newList.Add(newItem);
                }
            }
            return newList;
        }


        /// <summary>
        /// Copy list of surgical guide orders
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<SurgicalGuideOrder> CopyEx(IList<SurgicalGuideOrder> list)
        {
            // Same shape as the Copy overload, but each item goes through CopyEx and so becomes a
            // SurgicalGuideOrderEx.
            IList<SurgicalGuideOrder> newList = new List<SurgicalGuideOrder>();
            if (list != null)
            {
                foreach (SurgicalGuideOrder item in list)
                {
                    SurgicalGuideOrder newItem = CopyEx(item);
                    newList.Add(newItem);
                }
            }
            return newList;
        }

        /// <summary>
        /// Copy list of plans
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<Plan> Copy(IList<Plan> list)
        {
            IList<Plan> newList = new List<Plan>();
            if (list != null)
            {
                foreach (Plan item in list)
                {
                    Plan newItem = Copy(item);
                    newList.Add(newItem);
                }
            }
            return newList;
        }

        /// <summary>
        /// Copy list of nerve canals
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<NerveCanal> Copy(IList<NerveCanal> list)
        {
            IList<NerveCanal> newList = new List<NerveCanal>();
            if (list != null)
            {
                foreach (NerveCanal item in list)
                {
                    NerveCanal newItem = Copy(item);
                    newList.Add(newItem);
                }
            }
            return newList;
        }

        /// <summary>
        /// Copy list of distance measurements
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<DistanceMeasurement> Copy(IList<DistanceMeasurement> list)
        {
            IList<DistanceMeasurement> newList = new List<DistanceMeasurement>();
            if (list != null)
            {
                foreach (DistanceMeasurement item in list)
                {
                    DistanceMeasurement newItem = Copy(item);
                    newList.Add(newItem);
                }
            }
            return newList;
        }

        /// <summary>
        /// Copy angle measurement list
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<AngleMeasurement> Copy(IList<AngleMeasurement> list)
        {
            IList<AngleMeasurement> newList = new List<AngleMeasurement>();
            if (list != null)
            {
                foreach (AngleMeasurement item in list)
                {
                    AngleMeasurement newItem = Copy(item);
                    newList.Add(newItem);
                }
            }
            return newList;
        }

        /// <summary>
        /// Copy a volume scan list
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<VolumeScan> Copy(IList<VolumeScan> list)
        {
            IList<VolumeScan> newList = new List<VolumeScan>();
            if (list != null)
            {
                foreach (VolumeScan item in list)
                {
                    VolumeScan newItem = Copy(item);
                    newList.Add(newItem);
                }
            }
            return newList;
        }

        #endregion

        /// <summary>
        /// Copy planning project list
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<PlanningProject> Copy(IList<PlanningProject> list)
        {
            IList<PlanningProject> newList = new List<PlanningProject>();
            if (list != null)
            {
                foreach (PlanningProject item in list)
                {
                    PlanningProject newItem = Copy(item);
                    newList.Add(newItem);
                }
            }
            return newList;
        }

		/// <summary>
		/// The property list comes from the duplicate's runtime type while values are read from the
		/// original, so the original must be an instance of each property's declaring type,
		/// normally the same type. A null original does nothing. Read-only properties are skipped,
		/// and so are values that are null or convert to null, so those keep the duplicate's
		/// current value. Example: between two NerveCanal objects, the getter-only ID is skipped
		/// and Diameter 2.5 is copied unchanged as a value type.
		/// </summary>
		public static void CopyProperties(object original, object duplicate)
		{
			if (original == null) return;

			PropertyInfo [] props = duplicate.GetType().GetProperties(BindingFlags.SetProperty |
				BindingFlags.Instance | BindingFlags.Public);

			foreach (PropertyInfo pi in props)
			{
				if (pi.CanWrite == false)
					continue;

				object o = pi.GetValue(original,Nothing);
				if (o != null)
				{
					// The value goes through the converter so that reference values are cloned or
					// rebuilt rather than shared.
					object newO = _typeConverter.Convert(o);
					if (newO != null)
					{
						pi.SetValue(duplicate,newO,Nothing);
					}						
				}
			}
		}

        #region ITypeConverter

        /// <summary>
        /// Turns a value into an equivalent separate value; a null result means no copy could be
        /// made.
        /// </summary>
        public interface ITypeConverter
        {
            object Convert(object original);
        }

        public class TypeConverter : ITypeConverter
        {
            public TypeConverter()
            {
                // Keys are exact runtime types, so a subclass of a registered type finds no entry.
                _typeConverters = new Dictionary<Type, ITypeConverter>();
                _typeConverters.Add(typeof(String), new StringConverter());
                _typeConverters.Add(typeof(Color), new ColorConverter());
                _typeConverters.Add(typeof(Vector3d), new Vector3dConverter());
                _typeConverters.Add(typeof(Vector2d), new Vector2dConverter());
                _typeConverters.Add(typeof(Guid), new GuidConverter());
                _typeConverters.Add(typeof(DateTime), new DateTimeConverter());
                _typeConverters.Add(typeof(Matrix), new MatrixConverter());
                _typeConverters.Add(typeof(PlanRaycaster), new PlanRayCasterConverter());
                _typeConverters.Add(typeof(TransferFunction), new TransferFunctionConverter());
            }

            private IDictionary<Type, ITypeConverter> _typeConverters;

            public object Convert(object original)
            {                
                if (original == null) return null;                
                Type myType = original.GetType();
                
                // Checks run in order. Value types (IsValueType covers primitives, enums and
                // structs) come back as they are, ICloneable values are cloned, an exact-type
                // converter is used next, and anything else gives null. A registered type that is
                // also ICloneable is therefore cloned rather than converted.
                if (myType.IsPrimitive || myType.IsValueType)
                    return original;
                    
                if (original is ICloneable)
                    return ((ICloneable)original).Clone();

                if (_typeConverters.ContainsKey(myType))
                {
                    ITypeConverter typeConv = _typeConverters[myType];
                    return typeConv.Convert(original);
                }

                return null;                
            }

            private class StringConverter : ITypeConverter
            {
                public object Convert(object original)
                {
                    // Builds a separate string instance with the same characters.
                    return new String(original.ToString().ToCharArray());
                }
            }

            private class GuidConverter : ITypeConverter
            {
                public object Convert(object original)
                {
                    // Round-trips the value through its text form.
                    return new Guid(((Guid)original).ToString());
                }
            }
            private class Vector2dConverter : ITypeConverter
            {
                public object Convert(object original)
                {
                    Vector2d vec = (Vector2d)original;
                    // Builds a new vector from the components.
                    return new Vector2d(vec.X, vec.Y);
                }
            }

            private class Vector3dConverter : ITypeConverter
            {
                public object Convert(object original)
                {
                    Vector3d vec = (Vector3d)original;
                    return new Vector3d(vec.X, vec.Y, vec.Z);
                }
            }

            private class DateTimeConverter : ITypeConverter
            {
                public object Convert(object original)
                {
                    return new DateTime(((DateTime)original).Millisecond);                    
                }
            }
            
            private class ColorConverter : ITypeConverter
            {
                public object Convert(object original)
                {                    
                    Color color = (Color)original;
                    // Rebuilds the colour from its R, G, B and A components.
                    return new Color(color.R, color.G, color.B, color.A);                    
                }
            }

            private class PlanRayCasterConverter : ITypeConverter
            {
                public object Convert(object original)
                {
                    PlanRaycaster planRayCast = (PlanRaycaster)original;
                    // Rebuilds the raycaster from its function, iso value and opacity.
                    return new PlanRaycaster(planRayCast.Function, planRayCast.IsoValue,
                        planRayCast.Opacity);
                }
            }

            private class TransferFunctionConverter : ITypeConverter
            {
                public object Convert(object original)
                {
                    TransferFunction tf = (TransferFunction)original;
                    // Uses the same four values as the rebuild in Copy(ViewStatus).
                    TransferFunction tf_ = new TransferFunction(tf.TypeUid, tf.Brightness, tf.Contrast, tf.Gamma);
                    return tf_;
                }
            }            
            
            private class MatrixConverter : ITypeConverter
            {
                public object Convert(object original)
                {
                    Matrix mat = (Matrix)original;                    
                    // Round-trips the matrix through its string form.
                    return new Matrix(mat.ValueAsString);
                }
            }
        }
        #endregion
    }
}
