using System;
using System.Collections.Generic;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Order of a surgical guide for a plan, with the patient, addresses, payment and the
    /// planning data it was made from.
    /// </summary>
    public class SurgicalGuideOrder
    {
        public virtual Guid OrderID { get; set; }

        public virtual Guid BasePlanID { get; set; }

        public virtual string Name { get; set; }

        public virtual DateTime OrderDate { get; set; }

        public virtual string VolumeScanIdentifier { get; set; }

        public virtual string AdditionalInformation { get; set; }

        public virtual bool BillToPrescribing { get; set; }

        public virtual bool ExpressShipment { get; set; }

        public virtual string PatientInfo { get; set; }

        /// <summary>
        /// PatientInfo is a string beside the Patient object; nothing here keeps the two in step.
        /// </summary>
        public virtual Patient Patient { get; set; }

        /// <summary>
        /// Billing and shipping addresses are separate references and may point to the same
        /// Address.
        /// </summary>
        public virtual Address BillingAddress { get; set; }

        public virtual Address ShippingAddress { get; set; }

        public virtual Payment PaymentInfo { get; set; }

        public virtual DrillSleeveInformation DrillSleeveInfo { get; set; }

        public virtual Plan OrderedPlan { get; set; }

        /// <summary>
        /// A new order starts with empty lists, never null, but the setters accept any list, null
        /// included.
        /// </summary>
        public virtual IList<AngleMeasurement> AngleMeasurements { get; set; } = new List<AngleMeasurement>();

        public virtual IList<DistanceMeasurement> DistanceMeasurements { get; set; } = new List<DistanceMeasurement>();

        public virtual IList<NerveCanal> NerveCanals { get; set; } = new List<NerveCanal>();
    }
}
