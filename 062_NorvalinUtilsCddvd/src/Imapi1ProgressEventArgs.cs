/*
 * Holds progress data for IMAPI v1 callbacks, built from a completed count and a remaining count.
 * The time properties are not supplied.
 */
using norvaLin.Utilities.CDBurn;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// Stores parameters for ProgressChanged event.
    /// </summary>
    sealed class Imapi1ProgressEventArgs : CddvdProgressEventArgs
    {
        WriteAction _writeAction;
        int _finishedBlocks;
        int _totalBlocks;

        public Imapi1ProgressEventArgs(WriteAction action, int elapsedTime, int remainingTime)
        {
            _writeAction = action;

            // Despite the parameter names, the first value is the completed count and the second
            // is the remaining count.
            _finishedBlocks = elapsedTime;
            _totalBlocks = remainingTime;
        }

        public override WriteAction CurrentAction
        {
            get { return _writeAction; }
        }

        public override int ElapsedTime
        {
            // -1 marks the time as unknown, and TotalTime and RemainingTime do the same.
            get { return -1; }
        }

        public override int TotalTime
        {
            get { return -1; }
        }

        public override int RemainingTime
        {
            get { return -1; }
        }

        public override int TotalBlocks
        {
            // The total is completed plus remaining, so (30, 70) gives 100.
            get { return _finishedBlocks + _totalBlocks; }
        }

        public override int FinishedBlocks
        {
            get { return _finishedBlocks; }
        }
    }
}
