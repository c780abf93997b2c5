using System;
using Norvalin.Utils.Cddvd.Properties;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// Stores parameters for ProgressChanged event.
    /// </summary>
    public abstract class CddvdProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Returns the action.
        /// </summary>
        public abstract WriteAction CurrentAction { get; }

        /// <summary>
        /// Returns the elapsed time so far.
        /// </summary>
        public abstract int ElapsedTime { get; }

        /// <summary>
        /// Returns the total time.
        /// </summary>
        public abstract int TotalTime { get; }

        /// <summary>
        /// Returns the total count of blocks.
        /// </summary>
        public abstract int TotalBlocks { get; }

        /// <summary>
        /// Returns the written blocks so far.
        /// </summary>
        public abstract int FinishedBlocks { get; }

        /// <summary>
        /// Returns the remaining time.
        /// </summary>
        public abstract int RemainingTime { get; }

        /// <summary>
        /// Returns elapsed parcent.
        /// </summary>
        public float ParcentCompleted
        {
            get
            {
                // TotalBlocks of zero gives NaN or infinity here instead of throwing.
                float parcent = 100.0f * ((float)FinishedBlocks / (float)TotalBlocks);
                return parcent;
            }
        }

        /// <summary>
        /// Returns localized printable information.
        /// </summary>
        public override string ToString()
        {
            try
            {
                // A localized template with bad placeholders throws FormatException, which falls
                // back to the invariant text.
                return string.Format("{0} ({1} {2})",
                    string.Format(Tr.TPL_CddvdProgressActionCompleted, CurrentAction, ParcentCompleted),
                    string.Format(Tr.TPL_CddvdProgressActionBlockProgress, FinishedBlocks, TotalBlocks),
                    string.Format(Tr.TPL_CddvdProgressActionTimeProgress, ElapsedTime, RemainingTime));
            }
            catch( System.FormatException )
            {
                return ToStringInvariantCulture();
            }
        }

        /// <summary>
        /// Returns printable information in invariant culture.
        /// </summary>
        public string ToStringInvariantCulture()
        {
            return string.Format("Action {0}: {1}% completed (Block Progress: {2} of {3}, Time: Elapsed {4}, Remaining {5})",
                    CurrentAction, ParcentCompleted, FinishedBlocks, TotalBlocks, ElapsedTime, RemainingTime);
        }
    }
}
