using System;
using System.Runtime.InteropServices.ComTypes;
using norvaLin.Utilities.CDBurn;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// Event delegate arguments for Imapi2
    /// </summary>
    internal sealed class Imapi2ProgressEventArgs : CddvdProgressEventArgs
    {
        /// <summary>
        /// Gets the current write action
        /// </summary>
        public override WriteAction CurrentAction
        {
            get { return _currentAction; }
        }

        /// <summary>
        /// Gets number of elapsed milliseconds since the current operation began
        /// </summary>
        public override int ElapsedTime
        {
            get { return _elapsedTime; }
        }

        /// <summary>
        /// Gets estimated total number of milliseconds for the current operation to complete
        /// </summary>
        public override int TotalTime
        {
            get { return _totalTime; }
        }

        /// <summary>
        /// Gets number of milliseconds remaining before the current operation is complete
        /// </summary>
        public override int RemainingTime
        {
            get { return _remainingTime; }
        }

        /// <summary>
        /// Gets the total number of sectors on the media
        /// </summary>
        public override int TotalBlocks
        {
            get { return _totalBlocks; }
        }

        /// <summary>
        /// Gets the number of sectors completed
        /// </summary>
        /// <remarks>
        /// This value is dependant on the FileSystem image size rather than physical media size,
        /// as such progress indicators relative to the media are not realiable.
        /// </remarks>
        public override int FinishedBlocks
        {
            // This counts the blocks written in the current operation; for example, a start of
            // 1000 and a last written block of 1500 gives 500.
            get { return _lastWrittenBlock - _startingBlock; }
        }

        private WriteAction _currentAction;
        private int _elapsedTime = 0;
        private int _totalTime = 0;
        private int _remainingTime = 0;
        private int _startingBlock = 0;
        private int _lastWrittenBlock = 0;
        private int _totalBlocks = 0;

        /// <summary>
        /// This form is used for the reused progress instance, whose values are filled in later
        /// through SetValues.
        /// </summary>
        internal Imapi2ProgressEventArgs()
        {
        }

        internal Imapi2ProgressEventArgs(WriteAction currentAction, int elapsedTime, int totalTime, int remainingTime, int startingBlock, int lastWrittenBlock, int totalBlocks)
        {
            this.SetValues(currentAction, elapsedTime, totalTime, remainingTime, startingBlock, lastWrittenBlock, totalBlocks);
        }

        /// <summary>
        /// All values are replaced together on each update, so no field keeps a value from an
        /// earlier event.
        /// </summary>
        internal void SetValues(WriteAction currentAction, int elapsedTime, int totalTime, int remainingTime, int startingBlock, int lastWrittenBlock, int totalBlocks)
        {
            this._currentAction = currentAction;
            this._elapsedTime = elapsedTime;
            this._totalTime = totalTime;
            this._remainingTime = remainingTime;
            this._startingBlock = startingBlock;
            this._lastWrittenBlock = lastWrittenBlock;
            this._totalBlocks = totalBlocks;
        }
    }
}
