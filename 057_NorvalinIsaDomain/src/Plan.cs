using System;
using System.Collections.Generic;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// An implant plan. Plans are told apart by PlanID, so a copy equals its original.
    /// </summary>
    public class Plan
    {
        public virtual Guid PlanID { get; set; } = Guid.NewGuid();

        public virtual IList<Implant> Implants { get; set; } = new List<Implant>();

        public override bool Equals(object obj)
        {
            Plan other = obj as Plan;
            return other != null && PlanID == other.PlanID;
        }

        public override int GetHashCode()
        {
            return PlanID.GetHashCode();
        }
    }
}
