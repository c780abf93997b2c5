using System;
using System.Collections.Generic;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Planning of one volume scan: measurements, nerve canals, plans and the surgical guide
    /// orders placed for them.
    /// </summary>
    public class PlanningProject
    {
        public virtual string VolumeScanIdentifier { get; set; }

        public virtual DateTime DependenciesLastModified { get; set; }

        public virtual IList<AngleMeasurement> AngleMeasurements { get; set; } = new List<AngleMeasurement>();

        public virtual IList<DistanceMeasurement> DistanceMeasurements { get; set; } = new List<DistanceMeasurement>();

        public virtual IList<NerveCanal> NerveCanals { get; set; } = new List<NerveCanal>();

        public virtual IList<Plan> Plans { get; set; } = new List<Plan>();

        public virtual IList<SurgicalGuideOrder> Orders { get; set; } = new List<SurgicalGuideOrder>();

        public virtual Plan CurrentPlan { get; set; }
    }
}
