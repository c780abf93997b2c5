/*
 * Turns a set of teeth into a display name such as "12-11" or "12-21,23". The teeth are sorted
 * with Tooth.CompareTo, which orders them by ADA number. They must all lie in one jaw, and in
 * SingleRange mode they must have no gaps. The sorted list is then cut into runs of neighbouring
 * teeth, each run held in a TeethRange, and the runs are joined with commas.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Norvalin.Isa.Domain.CadCam
{
    #region Helper Classes
    /// <summary>
    /// Teeth Range
    /// </summary>
    class TeethRange
    {
        public Tooth T1;
        public Tooth T2;

        public TeethRange()
        {
        }

        public TeethRange(Tooth t1)
        {
            T1 = t1;
            T2 = t1;
        }

        public TeethRange(Tooth t1, Tooth t2)
        {
            T1 = t1;
            T2 = t2;
        }

        /// <summary>
        /// True when both ends have the same ADA number; fails if either end is null.
        /// </summary>
        public bool SingleTooth
        {
            get
            {
                return (T2.CompareTo(T1) == 0);
            }
        }

        public String DisplayName
        {
            get
            {
                if (T1 == null) return "";

                String range = T1.DisplayName;
                // A one-tooth range prints only that tooth. Names come from Tooth.DisplayName, so
                // they switch to ADA numbers when UseADAScheme is set.
                if (T2 != null && !SingleTooth)
                {
                    range += '-' + T2.DisplayName;
                }
                return range;
            }
        }

        public override String ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Hashes the display text, so ranges that are Equals, with the same FdiName at both ends,
        /// get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            bool val = false;
            if (obj is TeethRange)
            {
                TeethRange r = (TeethRange)obj;
                val = r.T1.Equals(T1) && r.T2.Equals(T2);
            }
            return val;
        }
    }
    #endregion
    public class ToothNumberValidator
    {
        public static String GetDisplayName(ICollection<String> fdiNumbers, ToothValidationType validationType)
        {
            IList<Tooth> teeth = new List<Tooth>();
            Tooth t;
            foreach (String fdiId in fdiNumbers)
            {
                // Each string becomes a Tooth as it is; no number is checked at this point.
                t = new Tooth(fdiId);
                teeth.Add(t);
            }
            return GetDisplayName(teeth, validationType);
        }

        /// <summary>
        /// This method checks a number of Teeth and returns:
        ///     - A single range if the method is called with SingleRange
        /// or
        ///     - A displayable string representing a sequence of ranges, if the SingleRange mode is not used.
        /// </summary>
        /// <param name="validationType">Whether a single range is required</param>
        /// <returns>A range, if specified so and range not empty; Concatenation of the set-ranges, if range property not set</returns>
        public static String GetDisplayName(ICollection<Tooth> teeth, ToothValidationType validationType)
        {
            if (teeth == null || teeth.Count == 0)
            {
                throw new ArgumentException("Can't prepare a name from no Tooth.");
            }

            List<Tooth> sortedTeeth;

            // A caller's List<Tooth> is sorted in place, which changes its order; any other
            // collection is copied first.
            if (teeth is List<Tooth>)
            {
                sortedTeeth = (List<Tooth>)teeth;
            }
            else
            {
                sortedTeeth = new List<Tooth>();
                foreach (Tooth t in teeth)
                {
                    sortedTeeth.Add(t);
                }
            }

            // An FDI number missing from the lookup table makes the comparison throw during the
            // sort.
            sortedTeeth.Sort();
            
            Tooth previousTooth = sortedTeeth[0];
            bool firstQuadrantUpperJaw = previousTooth.InUpperJaw;
            for (int i = 1; i < sortedTeeth.Count; ++i)
            {
                // Neighbours more than one ADA number apart form a gap. Teeth 11 and 13 are ADA 8
                // and 6, a difference of 2, so this throws; duplicate teeth differ by 0 and pass.
                if (validationType == ToothValidationType.SingleRange && sortedTeeth[i].CompareTo(previousTooth) > 1)
                {
                    throw new UnexpectedGapInSequenceException("Undesired gap in the specified teeth sequence.");
                }

                // Each tooth is checked against the first tooth's jaw. Teeth 28 and 38 are ADA 16
                // and 17, so there is no gap, but they lie in different jaws and throw here.
                if (firstQuadrantUpperJaw != sortedTeeth[i].InUpperJaw)
                {
                    throw new InvalidQuodrantCombinationException("Can't produce a name from teeth residing both in upper and lower jaw.");
                }
                previousTooth = sortedTeeth[i];
            }

            if (validationType == ToothValidationType.SingleRange)
            {
                // Because the list is sorted, its first and last teeth are the ends of the single
                // range.
                Tooth downTooth = sortedTeeth[0];
                Tooth upTooth = sortedTeeth[sortedTeeth.Count - 1];
                TeethRange range = new TeethRange(downTooth, upTooth);
                return range.DisplayName;
            }

            List<TeethRange> ranges = new List<TeethRange>();
            int currTeeth = 0;
            while (currTeeth < sortedTeeth.Count)
            {
                previousTooth = sortedTeeth[currTeeth];
                TeethRange range = new TeethRange(previousTooth);
                // The current run grows while the next tooth is at most one ADA number past its
                // end. Example: teeth 12, 11, 21, 23 (ADA 7, 8, 9, 11) give the run 12-21, then 23
                // on its own.
                while (++currTeeth < sortedTeeth.Count && sortedTeeth[currTeeth].CompareTo(range.T2) <= 1)
                {
                    range.T2 = previousTooth = sortedTeeth[currTeeth];
                }
                ranges.Add(range);

                if (previousTooth.CompareTo(range.T2) > 0 && currTeeth == sortedTeeth.Count)
                {   // Hack for the case when last range contains only the last tooth
                    --currTeeth;
                }
            }
            
            StringBuilder name = new StringBuilder();
            currTeeth = 0;
            // ranges has at least one entry because the teeth were checked to be non-empty.
            TeethRange r = ranges[currTeeth++];
            name.Append(r.DisplayName);
            while (currTeeth < ranges.Count)
            {
                r = ranges[currTeeth++];
                name.Append(',');
                name.Append(r.DisplayName);
            }
            return name.ToString();
        }
    }
}
