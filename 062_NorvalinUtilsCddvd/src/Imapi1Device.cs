/*
 * Adapts one IMAPI v1 CDBurn recorder object to the CddvdDevice contract, with media, profiles and
 * file systems fixed to CD values. The constructor passes the same CDBurn instance to its
 * Imapi1Media, so media queries and burning act on one drive. RecordDisc subscribes this object to
 * the recorder's callbacks, queues the source folder and starts the burn. Each callback becomes a
 * BurnProgress, Error or BurnFinished event. Completion or an exception unsubscribes the handlers
 * again, so a later RecordDisc starts with a fresh set.
 */
using System;
using norvaLin.Utilities.CDBurn;
using System.IO;
using Norvalin.Utils.Cddvd.Properties;

using Timer = System.Timers.Timer;
using ElapsedEventHandler = System.Timers.ElapsedEventHandler;
using Threading = System.Threading;

namespace Norvalin.Utils.Cddvd
{
    class Imapi1Device : CddvdDevice
    {
        /// <summary>
        /// Lists only CD-R and CD-RW and is returned as-is by SupportedMediaTypes.
        /// </summary>
        MediaType[] _mediaTypes;
  
        CDBurn _cdBurn = null;
        Imapi1Media _media = null;

        #region ctor
        public Imapi1Device( CDBurn cdBurn )
        {
            _cdBurn = cdBurn;

            this._mediaTypes = new MediaType[] { MediaType.CDR, MediaType.CDRW };

            this.SupportedFileSystemTypes = new FileSystemType[] { FileSystemType.ISO9660, FileSystemType.Joliet };
            this.SupportedProfileTypes = new ProfileType[] { ProfileType.CD_RECORDABLE, ProfileType.CD_REWRITABLE };
            // ISO9660 is set explicitly even though Joliet is also offered; callers can switch
            // through FileSystemType.
            this.FileSystemType = FileSystemType.ISO9660;
         
            _media = new Imapi1Media( cdBurn );
        }
        #endregion

        #region IDevice Members

        public override void Dispose()
        {
            if (_cdBurn != null)
            {
                // Closes the recorder's disc master before the base class disposes its media
                // object.
                _cdBurn.CloseDiscMaster();
            }

            base.Dispose();
        }

        public override string MountPoint
        {
            // Returns a fixed resource text instead of a path.
            get { return Tr.Unknown; }
        }

        public override string ProductId
        {
            get { return _cdBurn.ProductID; }
        }

        public override string PrintableId
        {
            // Uses the product id alone instead of the base "MountPoint (ProductId)" format,
            // because MountPoint carries only a fixed text here.
            get { return this.ProductId; }
        }

        public override MediaType[] SupportedMediaTypes
        {
            get { return _mediaTypes; }
        }

        public override ProfileType ProfileType
        {
            get
            {
                // Derived from the recorder type on every read: a CDR recorder maps to
                // CD_RECORDABLE, and any other type maps to CD_REWRITABLE.
                return _cdBurn.RecorderType == RecorderType.CDR ? ProfileType.CD_RECORDABLE : ProfileType.CD_REWRITABLE;
            }
        }

        public override IMedia MediaInfo
        {
            get
            {
                return _media;
            }
        }

        /// <summary>
        /// Recorder object supported always.
        /// </summary>
        public override bool DeviceSupported
        {
            get { return true; }
        }
        #endregion

        public override void EjectTray()
        {
            _cdBurn.Eject();
        }

        public override void CloseTray()
        {
            // not supported in IMAPI v1
        }

        public override void AcquireLock(bool force, string whoIsLocking)
        {
            // no lock supported yet
        } 

        public override void ReleaseLock()
        {
            // no lock supported yet
        }

        public override string LockedBy
        {
            get { return Tr.Unknown; }
        }

        public override void CancelWrite()
        {
            _cdBurn.Cancel = true;
        }

        public override bool IsRecording
        {
            get { return _cdBurn.IsBurning; }
        }

        public override void RecordDisc(string sourceDirectory, bool includeBaseDirectory, bool preferMultisession, bool verifyAfter, bool ejectAfter)
        {
            // Handlers are attached on each burn and detached in BurnComplete or the exception
            // callback. If RecordDisc ran twice with neither callback in between, the handlers
            // would be attached twice and every event would be raised twice.
            AddListeners();

            string baseDir = "";

            // With includeBaseDirectory, the last path segment becomes the folder on disc, so
            // c:\Temp\Source gives "Source". Otherwise the empty base puts the folder's contents
            // at the disc root.
            if (includeBaseDirectory)
            {
                DirectoryInfo di = new DirectoryInfo(sourceDirectory);
                baseDir = di.Name;
            }

            _cdBurn.AddFolder(sourceDirectory, baseDir);

            // Simulate and RunAsync come from the base class properties, and ejectAfter is passed
            // through.
            _cdBurn.RecordDisc(Simulate, ejectAfter, RunAsync);
        }

        void AddListeners()
        {
            _cdBurn.AddProgress += new NotifyCDProgress(_cdBurn_AddProgress);
            _cdBurn.PreparingBurn += new NotifyEstimatedTime(_cdBurn_PreparingBurn);
            _cdBurn.BlockProgress += new NotifyCDProgress(_cdBurn_BlockProgress);
            _cdBurn.ClosingDisc += new NotifyEstimatedTime(_cdBurn_ClosingDisc);
            _cdBurn.BurnComplete += new NotifyCompletionStatus(_cdBurn_BurnComplete);
            _cdBurn.ExceptionHandler += new NotifyException(_cdBurn_ExceptionHandler);
        }

        /// <summary>
        /// An exception ends the burn: the handlers are detached and only Error is raised, with no
        /// BurnFinished event.
        /// </summary>
        void _cdBurn_ExceptionHandler(object source, Exception exception)
        {
            RemoveListeners();
            FireErrorEvent(exception);
        }

        void _cdBurn_PreparingBurn(int nEstimatedSeconds)
        {
            // The estimated seconds go in as the remaining count, so FinishedBlocks is 0,
            // TotalBlocks equals the estimate, and the percentage is 0.
            CddvdProgressEventArgs e = new Imapi1ProgressEventArgs(WriteAction.InitializingHardware, 0, nEstimatedSeconds);
            FireProgressEvent(e);
        }

        void _cdBurn_ClosingDisc(int nEstimatedSeconds)
        {
            CddvdProgressEventArgs e = new Imapi1ProgressEventArgs(WriteAction.Finalizing, 0, nEstimatedSeconds);
            FireProgressEvent(e);
        }

        void _cdBurn_BurnComplete(uint status)
        {
            RemoveListeners();

            // A non-zero HRESULT raises Error first and then BurnFinished(false); S_OK raises only
            // BurnFinished(true).
            if (status != S_OK)
            {
                string message = SystemUtils.GetSystemMessage( status );

                // When the system has no text for the code, the message falls back to the raw
                // status value in decimal.
                if (string.IsNullOrEmpty(message))
                    message = string.Format("IMAPI-1 OnBurnComplete returned HRESULT: {0}", status);

                CddvdException ex = new CddvdException( message ); 
                FireErrorEvent(ex);
            }

            FireFinishEvent(status == S_OK);
        }

        void _cdBurn_BlockProgress(int nCompletedSteps, int nTotalSteps)
        {
            // The args take the completed count and the remaining count. For example, 30 of 100
            // steps becomes (30, 70), which reads back as 30 of 100 blocks and 30 percent.
            CddvdProgressEventArgs e = new Imapi1ProgressEventArgs(WriteAction.WritingData, nCompletedSteps, nTotalSteps - nCompletedSteps);
            FireProgressEvent(e);
        }

        void _cdBurn_AddProgress(int nCompletedSteps, int nTotalSteps)
        {
            // Progress while files are being added is reported under the FormattingMedia action,
            // with the same completed/remaining split as block progress.
            CddvdProgressEventArgs e = new Imapi1ProgressEventArgs(WriteAction.FormattingMedia, nCompletedSteps, nTotalSteps - nCompletedSteps);
            FireProgressEvent(e);
        }

        void RemoveListeners()
        {
            // Removing fresh delegate instances works because delegates compare equal by target
            // and method.
            _cdBurn.AddProgress -= new NotifyCDProgress(_cdBurn_AddProgress);
            _cdBurn.BlockProgress -= new NotifyCDProgress(_cdBurn_BlockProgress);
            _cdBurn.BurnComplete -= new NotifyCompletionStatus(_cdBurn_BurnComplete);
            _cdBurn.ClosingDisc -= new NotifyEstimatedTime(_cdBurn_ClosingDisc);
            _cdBurn.PreparingBurn -= new NotifyEstimatedTime(_cdBurn_PreparingBurn);
            _cdBurn.ExceptionHandler -= new NotifyException(_cdBurn_ExceptionHandler);
        }
    }
}
