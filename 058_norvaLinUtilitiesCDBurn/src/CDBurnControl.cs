/*
 * A Windows Forms dialog that burns the contents of one directory to an optical disc through the
 * Norvalin Cddvd device library. InstanciateBurner has to run before a burn can start: it creates
 * the device manager, picks the preferred drive and subscribes to its progress, finish and error
 * events. Without it, m_IsBurnerReady stays false and pressing Burn only re-enables the buttons.
 * OnBurn checks the media and starts an asynchronous RecordDisc, and the device events are
 * marshalled to the UI thread, where m_BurnStatus drives the status text and the progress bar. On
 * finish the temp folder may be deleted, the device objects are released through Cleanup and the
 * dialog closes with OK.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using Norvalin.Utils.Cddvd;

namespace norvaLin.Utilities.CDBurn
{
    /// <summary>
    /// Status of burn CD.
    /// (WARNING : This happen spontaneously previous status)
    /// </summary>
    public enum BurnStatus
    {
        /// <summary>
        /// Each value maps to one resource key in _UpdateStatus; each phase handler assigns its
        /// value only when the status differs, so the text changes once per phase.
        /// </summary>
        Inactive  = 0,  //あんてぃぶ
        Buffering = 1,  //ばっふぁりんぐ
        Preparing = 2,  //ぷれぴゃりんぐ
        Burning   = 3,  //ばーにんぐ
        Closing   = 4,  //くろーじんぐ

    }

    /// <summary>
    /// Summary description for CDBurnControl.
    /// </summary>
    public class CDBurnControl : System.Windows.Forms.Form
    {
        /// <summary>
        /// Volume Label
        /// </summary>
        string m_MediaDiscLabel = "norvaLin_Test";
        /// <summary>
        /// Path of directory to burn CD.
        /// </summary>
        string m_BurnDirectory = string.Empty;
        /// <summary>
        /// Status of burn CD.
        /// </summary>
        BurnStatus m_BurnStatus = BurnStatus.Inactive;
        /// <summary>
        /// OnBurn passes this as BurnCD's closeAfterBurn, which becomes the last argument of
        /// RecordDisc.
        /// </summary>
        bool m_IsOpenSession = true;
        bool m_IsSimulation = false;
        bool m_IsDeleteDir = false;
        /// <summary>
        /// Set by InstanciateBurner to whether the manager lists at least one burner device; while
        /// false, IsReadyToBurn returns false and no recording starts.
        /// </summary>
        bool m_IsBurnerReady = false;
        /// <summary>
        /// Written by CDBurner_BurnFinished on the thread that raised the event and read by
        /// _OnCDBurnerBurnFinish to decide whether the burn directory is deleted.
        /// </summary>
        bool m_IsBurnSucceeded = false;
        /// <summary>
        /// Passed as the second argument of RecordDisc.
        /// </summary>
        bool m_IsDebugMode = true;
        private ResourceManager _resources;
        private System.Windows.Forms.ProgressBar progressBarCDBurn;
        private CddvdDeviceManager m_DeviceManager;
        private IDevice m_CDBurner;
        private System.Windows.Forms.Button buttonBurn;
        private System.Windows.Forms.Button buttonCancel;
        private TextBox textBoxStatus;
        private norvaLin.Utilities.Logging.Logger m_Logger;

        /// <summary>
        /// These signatures let Invoke run the event and error handlers on the form's UI thread.
        /// </summary>
        private delegate void ProgressEventHandlerDelegate(CddvdProgressEventArgs eventArgs);
        private delegate void ExceptionHandlerDelegate(System.Exception ex);

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CDBurnControl()
        {
            // Becomes true only as the last step of the try block, so the finally block can tell
            // whether construction completed.
            bool contractusCompletusEst = false;

            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                // The base name is the namespace plus ".CDBurnControlExceptionStrings"; every
                // localized message and status string is read from this resource file.
                _resources = new ResourceManager(typeof(CDBurnControl).Namespace + ".CDBurnControlExceptionStrings", typeof(CDBurnControl).Assembly);
                m_Logger = new norvaLin.Utilities.Logging.Logger("CDBurnControl");
                m_CDBurner = null;
                m_MediaDiscLabel = "norvaLin_Test";
                m_BurnDirectory = string.Empty;
                m_BurnStatus = BurnStatus.Inactive;
                m_IsOpenSession = true;
                m_IsSimulation = false;
                m_IsDeleteDir = false;
                m_IsDebugMode = true;

                contractusCompletusEst = true;
            }
            finally
            {
                // If InitializeComponent, the resource manager or the logger throws, the partly
                // built form is disposed before the exception reaches the caller.
                if (!contractusCompletusEst)
                {
                    base.Dispose(true);
                }
            }
        }

        #region Public Method

        public void InstanciateBurner()
        {
            m_Logger.Info("Instanciate Burner");

            m_DeviceManager = new CddvdDeviceManager();
            // The burner counts as ready when the device list holds at least one entry, e.g. one
            // drive gives Length 1 and true.
            m_IsBurnerReady = (m_DeviceManager.BurnerDevices.Length > 0);
            IDevice iDev   = m_DeviceManager.GetPreferedDevice();

            m_CDBurner = iDev;

            m_Logger.Info(String.Format("Set Drive {0}", iDev.PrintableId));

            // These events can be raised off the UI thread; each handler checks InvokeRequired
            // before touching controls.
            m_CDBurner.BurnProgress  += new CddvdProgressEventHandler(CDBurner_BurnProgress);
            m_CDBurner.BurnFinished  += new CddvdFinishedEventHandler(CDBurner_BurnFinished);
            m_CDBurner.Error += new CddvdErrorEventHandler(CDBurner_Error);
            LogText(string.Format("Vendor {0}", m_CDBurner.ProductId));
            LogText(string.Format("Disc Name {0}", m_CDBurner.PrintableId));

        }

        /// <summary>
        /// Sets the directory to burn.
        /// </summary>
        /// <param name="burnDirPath">path to burned directory</param>
        /// <param name="logPath">path to log file to be burned.</param>
        public void SetBurnPath(string burnDirPath, string logPath)
        {
            // Only the burn directory is stored; logPath is written to the log and kept nowhere
            // else.
            m_BurnDirectory = burnDirPath;
            m_Logger.Info(String.Format("Folder {0}:{1}", logPath, burnDirPath));

        }

        public string MediaDiscLabel
        {
            get { return m_MediaDiscLabel; }
            set { m_MediaDiscLabel = value; }
        }
        public string BurnDirectory
        {
            get { return m_BurnDirectory; }
            set { m_BurnDirectory = value; }
        }
        public BurnStatus BurnStatus
        {
            get { return m_BurnStatus; }
            set { m_BurnStatus = value; }
        }
        /// <summary>
        /// The U1 attributes make the bool cross interop boundaries as one byte; managed callers
        /// see an ordinary bool.
        /// </summary>
        public bool IsOpenSession
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get { return m_IsOpenSession; }
            [param: MarshalAs(UnmanagedType.U1)] 
            set { m_IsOpenSession = value; }
        }
        public bool IsSimulation
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get { return m_IsSimulation; }
            [param: MarshalAs(UnmanagedType.U1)] 
            set { m_IsSimulation = value; }
        }
        public bool IsDeleteDir
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsDeleteDir; }
            [param: MarshalAs(UnmanagedType.U1)] 
            set { m_IsDeleteDir = value; }
        }
        /// <summary>
        /// The setter overrides the value that InstanciateBurner derived from the device list.
        /// </summary>
        public bool IsBurnerReady
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsBurnerReady; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsBurnerReady = value; }
        }
        public bool IsDebugMode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsDebugMode; }
            [param: MarshalAs(UnmanagedType.U1)] set { m_IsDebugMode = value; }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, the designer components and the burner objects are released,
            // and the finally block runs base.Dispose even if either step throws.
            if (disposing )
            {
                try
                {
                    if (components != null )
                    {
                        components.Dispose();
                    }
                    Cleanup();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #region Private Method

        private void BurnCD([MarshalAs(UnmanagedType.U1)] bool simulate, [MarshalAs(UnmanagedType.U1)] bool closeAfterBurn)
        {
            // A false result means no burner was found: the buttons are enabled again and nothing
            // is logged. Disc problems throw instead and reach the catch in OnBurn.
            if (IsReadyToBurn())
            {
                LogText(String.Format("Record {0}:{1}", simulate, closeAfterBurn));
                // The volume label is copied onto the media before recording, so a MediaDiscLabel
                // set after this call has no effect on the disc being written.
                m_CDBurner.MediaInfo.VolumeLabel = m_MediaDiscLabel;
                m_CDBurner.Simulate = simulate;
                // With RunAsync set, RecordDisc returns at once and the outcome arrives through
                // the finish or error event; that is why the buttons stay disabled here.
                m_CDBurner.RunAsync = true;

                LogText(String.Format("Disc Name {0}", m_CDBurner.MediaInfo.VolumeLabel));
                m_CDBurner.RecordDisc(m_BurnDirectory, IsDebugMode, true, false, closeAfterBurn);
            }
            else
            {
                buttonBurn.Enabled = true;
                buttonCancel.Enabled = true;
            }
        }

        private void DeleteTempFiles()
        {
            // The marquee style is used because no file count is shown; DeleteDir's DoEvents calls
            // let it animate while the tree is removed.
            progressBarCDBurn.Style = ProgressBarStyle.Marquee;
            LogText("Deleting temp...");
            DeleteDir(m_BurnDirectory);
            progressBarCDBurn.Style = ProgressBarStyle.Blocks;
        }

        /// <summary>
        /// Recursively deletes a directory as well as any subdirectories and files
        /// </summary>
        /// <param name="directory">The directory to be deleted.</param>
        private void DeleteDir(string directory)
        {
            // Deletion is depth first: a directory's files go first, then each subdirectory
            // recursively, and last the directory itself, which is empty by then. For dir/a.txt
            // and dir/sub/b.txt the order is a.txt, b.txt, sub, dir.
            int i;
            int j;
            string[] files = Directory.GetFiles(directory);
            string[] dirs = Directory.GetDirectories(directory);

            i = 0;

            // The guard keeps the do-while from running on an empty array; with zero files the
            // loop body never executes.
            if (i < files.Length)
            {
                do
                {
                    File.Delete(files[i]);
                    // Messages are pumped after each file so the form keeps repainting during a
                    // long delete.
                    Application.DoEvents();
                    i++;
                }
                while (i < files.Length);
            }

            j = 0;

            if (j < dirs.Length)
            {
                do
                {
                    DeleteDir(dirs[j]);
                    j++;
                }
                while (j < dirs.Length);
            }

            // Directory.Delete is called without the recursive flag, so it succeeds only because
            // the loops above emptied the directory.
            Directory.Delete(directory);
        }

        /// <summary>
        /// A missing burner returns false. A disc that is not blank, needs erasing, holds a
        /// non-empty session or is finalized throws an Exception with a localized message, which
        /// OnBurn catches and shows through LogError.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsReadyToBurn()
        {
            MediaState mediaState;

            if (!m_IsBurnerReady)
            {
                return false;
            }

            IMedia media = m_CDBurner.MediaInfo;

            // Blankness is tested first, so a non-blank disc reports CDIsNotEmpty even when its
            // state would also match a later check.
            if (!media.IsBlank)
            {
                throw new Exception(GetResourceString("CDIsNotEmpty"));
            }

            mediaState = media.MediaState;

            if (mediaState == MediaState.EraseRequired)
            {
                throw new Exception(GetResourceString("CDCannotBeUsed"));
            }

            switch (mediaState)
            {
                case MediaState.NonEmptySession:
                case MediaState.Finalized:
                    throw new Exception(GetResourceString("CDCannotBeWritten"));
                // Any other media state, including ones not named here, is treated as writable.
                default:
                    return true;
            }
        }

        private void Cleanup()
        {
            // Each field is copied, disposed and set to null, so a second call does nothing; the
            // burner is disposed before the manager that supplied it.
            IDevice iDev = m_CDBurner;

            if (iDev != null)
            {
                iDev.Dispose();
                m_CDBurner = null;
            }

            CddvdDeviceManager iDevM = m_DeviceManager;

            if (iDevM != null)
            {
                iDevM.Dispose();
                m_DeviceManager = null;
            }
        }

        private void LogText(string log)
        {
            m_Logger.Info(log);
        }
        /// <summary>
        /// Error reporting shows a message box, so calls from a library thread are marshalled to
        /// the UI thread with a blocking Invoke.
        /// </summary>
        private void LogError(System.Exception ex)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ExceptionHandlerDelegate(_LogError), new object[] { ex });
            }
            else
            {
                _LogError(ex);
            }
        }
        private void _LogError(System.Exception ex)
        {
            string str;

            // An exception with message "A" and inner message "B" is shown as "A", a blank line,
            // then "B", and logged as "Source : A" plus the same lines, at both info and error
            // level.
            str = ex.Message;

            if (ex.InnerException != null)
            {
                str += Environment.NewLine;
                str += Environment.NewLine;
                str += ex.InnerException.Message;
            }

            MessageBox.Show(str, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            str = ex.Source + " : " + str;
            LogText(str);
            m_Logger.Error(str);
        }

        private string GetResourceString(string key)
        {
            // Every message shown to the user comes from the resource file loaded in the
            // constructor.
            return _resources.GetString(key);
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Invoke blocks the raising thread until the UI-side handler has updated the progress bar.
        /// </summary>
        void CDBurner_BurnProgress(CddvdProgressEventArgs eventArgs)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ProgressEventHandlerDelegate(_CDBurner_BurnProgress), new object[] { eventArgs });
            }
            else
            {
                _CDBurner_BurnProgress(eventArgs);
            }
        }
        void CDBurner_BurnFinished([MarshalAs(UnmanagedType.U1)] bool isSucceed)
        {
            LogText(string.Format("CDBurn complete, succeed? = {0}", isSucceed));
            // The flag is stored before the synchronous Invoke, so the UI-side finish handler
            // already sees the new value.
            m_IsBurnSucceeded = isSucceed;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(_OnCDBurnerBurnFinish));
            }
            else
            {
                _OnCDBurnerBurnFinish();
            }
        }

        void CDBurner_Error(System.Exception ex)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ExceptionHandlerDelegate(_OnCDBurnerException), new object[] { ex });
            }
            else
            {
                _OnCDBurnerException(ex);
            }
        }


        /// <summary>
        /// Validation, formatting, hardware setup, power calibration and any unlisted action all
        /// show as Preparing. WritingData shows block progress, and Finalizing or Completed show as
        /// Closing. The remaining time is passed on, but those handlers do not use it.
        /// </summary>
        void _CDBurner_BurnProgress(CddvdProgressEventArgs eventArgs)
        {
            LogText(eventArgs.ToString());
            switch (eventArgs.CurrentAction)
            {
                case WriteAction.ValidatingMedia:
                case WriteAction.FormattingMedia:
                case WriteAction.InitializingHardware:
                case WriteAction.CalibratingPower:
                    _OnCDBurnPreparingBurn(eventArgs.RemainingTime);
                    break;
                case WriteAction.WritingData:
                    _OnCDBurnBlockProgress(eventArgs.FinishedBlocks, eventArgs.TotalBlocks);
                    break;
                case WriteAction.Finalizing:
                case WriteAction.Completed:
                    _OnCDBurnClosingDisc(eventArgs.RemainingTime);
                    break;
                default:
                    _OnCDBurnPreparingBurn(eventArgs.RemainingTime);
                    break;
            }
        }
        private void _OnCDBurnAddProgress(int nCompletedSteps, int nTotalSteps)
        {
            if (m_BurnStatus != BurnStatus.Buffering)
            {
                LogText("Buffering...");
                m_BurnStatus = norvaLin.Utilities.CDBurn.BurnStatus.Buffering;
                _UpdateStatus();
            }

            progressBarCDBurn.Style = ProgressBarStyle.Blocks;
            // Maximum is set before Value because ProgressBar rejects a Value above the current
            // Maximum.
            progressBarCDBurn.Maximum = nTotalSteps;
            progressBarCDBurn.Value = nCompletedSteps;
            // Update forces an immediate repaint, since the handler runs inside an Invoke call
            // while the burn continues.
            this.Update();
        }

        private void _OnCDBurnPreparingBurn(int nEstimatedSeconds)
        {
            if (m_BurnStatus != BurnStatus.Preparing)
            {
                LogText("Preparing burning...");
                progressBarCDBurn.Style = ProgressBarStyle.Marquee;
                m_BurnStatus = norvaLin.Utilities.CDBurn.BurnStatus.Preparing;
                _UpdateStatus();
                this.Update();
            }
        }
        private void _OnCDBurnBlockProgress(int nCompletedSteps, int nTotalSteps)
        {
            if (m_BurnStatus != BurnStatus.Burning)
            {
                LogText("Burning...");
                m_BurnStatus = norvaLin.Utilities.CDBurn.BurnStatus.Burning;
                _UpdateStatus();
            }
            progressBarCDBurn.Style = ProgressBarStyle.Blocks;
            // With 500 of 1000 blocks finished, Maximum becomes 1000 and Value 500, so the bar is
            // half full.
            progressBarCDBurn.Maximum = nTotalSteps;
            progressBarCDBurn.Value = nCompletedSteps;
            this.Update();
        }
        private void _OnCDBurnClosingDisc(int nEstimatedSeconds)
        {
            if (m_BurnStatus != BurnStatus.Closing)
            {
                LogText("Closing...");
                progressBarCDBurn.Style = ProgressBarStyle.Marquee;
                m_BurnStatus = norvaLin.Utilities.CDBurn.BurnStatus.Closing;
                _UpdateStatus();
                this.Update();
            }
        }

        /// <summary>
        /// Status and bar are reset first, then the temp directory may be deleted, the buttons are
        /// re-enabled, devices are released and the dialog closes with OK, whether or not the burn
        /// succeeded.
        /// </summary>
        private void _OnCDBurnerBurnFinish()
        {
            if (m_BurnStatus != BurnStatus.Inactive)
            {
                LogText("Burning completed.");
                m_BurnStatus = norvaLin.Utilities.CDBurn.BurnStatus.Inactive;
                _UpdateStatus();
            }
            progressBarCDBurn.Style = ProgressBarStyle.Blocks;
            progressBarCDBurn.Value = 0;
            this.Update();

            if (m_CDBurner != null)
            {
                // Because the field is cleared here, the Cleanup call below finds it null and
                // disposes only the device manager.
                m_CDBurner = null;
                GC.Collect();
            }

            // The temp folder is deleted only after a burn that reported success.
            if (IsDeleteDir && m_IsBurnSucceeded)
            {
                // Deletion runs on the UI thread and finishes before the dialog closes.
                DeleteTempFiles();
            }

            buttonBurn.Enabled = true;
            buttonCancel.Enabled = true;

            Cleanup();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The error is shown twice, first by LogError and then as a separate stop box, and the
        /// dialog stays open with both buttons enabled so the user can retry or cancel.
        /// </summary>
        private void _OnCDBurnerException(System.Exception ex)
        {
            LogError(ex);
            if (m_CDBurner.IsRecording)
            {
                m_CDBurner.CancelWrite();
            }
            buttonBurn.Enabled = true;
            buttonCancel.Enabled = true;

            // Show the exception to the user
            string message = string.Format(GetResourceString("ErrorMessage_Text"), ex.Message);
            string title = GetResourceString("ErrorMessage_Title");
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        private void _UpdateStatus()
        {
            // A new ResourceManager with the same base name as _resources is built on every call.
            // A status without a matching case would leave the text unchanged.
            ResourceManager resources = new ResourceManager(typeof(CDBurnControl).Namespace + ".CDBurnControlExceptionStrings", typeof(CDBurnControl).Assembly);
            switch (m_BurnStatus)
            {
                case norvaLin.Utilities.CDBurn.BurnStatus.Inactive:
                    textBoxStatus.Text = resources.GetString("CDReady");
                    break;
                case norvaLin.Utilities.CDBurn.BurnStatus.Buffering:
                    textBoxStatus.Text = resources.GetString("CDBuffering");
                    break;
                case norvaLin.Utilities.CDBurn.BurnStatus.Preparing:
                    textBoxStatus.Text = resources.GetString("CDPreparing");
                    break;
                case norvaLin.Utilities.CDBurn.BurnStatus.Burning:
                    textBoxStatus.Text = resources.GetString("CDBurning");
                    break;
                case norvaLin.Utilities.CDBurn.BurnStatus.Closing:
                    textBoxStatus.Text = resources.GetString("CDClosing");
                    break;
            }
        }
        #endregion


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDBurnControl));
            this.progressBarCDBurn = new System.Windows.Forms.ProgressBar();
            this.buttonBurn = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // progressBarCDBurn
            // 
            this.progressBarCDBurn.AccessibleDescription = null;
            this.progressBarCDBurn.AccessibleName = null;
            resources.ApplyResources(this.progressBarCDBurn, "progressBarCDBurn");
            this.progressBarCDBurn.BackgroundImage = null;
            this.progressBarCDBurn.Font = null;
            this.progressBarCDBurn.Name = "progressBarCDBurn";
            // 
            // buttonBurn
            // 
            this.buttonBurn.AccessibleDescription = null;
            this.buttonBurn.AccessibleName = null;
            resources.ApplyResources(this.buttonBurn, "buttonBurn");
            this.buttonBurn.BackgroundImage = null;
            this.buttonBurn.Font = null;
            this.buttonBurn.Name = "buttonBurn";
            this.buttonBurn.UseVisualStyleBackColor = true;
            this.buttonBurn.Click += new System.EventHandler(this.OnBurn);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.Font = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.AccessibleDescription = null;
            this.textBoxStatus.AccessibleName = null;
            resources.ApplyResources(this.textBoxStatus, "textBoxStatus");
            this.textBoxStatus.BackgroundImage = null;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            // 
            // CDBurnControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.textBoxStatus);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonBurn);
            this.Controls.Add(this.progressBarCDBurn);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "CDBurnControl";
            this.ShowIcon = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Both buttons are disabled while the burn starts; they are enabled again by the catch
        /// block, by BurnCD when no burner is found, or by the finish and error handlers.
        /// </summary>
        private void OnBurn(object sender, System.EventArgs e)
        {
            try
            {
                buttonBurn.Enabled = false;
                buttonCancel.Enabled = false;

                BurnCD(IsSimulation, IsOpenSession);

            }
            catch (System.Exception ex)
            {
                // The buttons are enabled again here, in BurnCD when no burner was found, and in
                // the finish and error handlers.
                buttonBurn.Enabled = true;
                buttonCancel.Enabled = true;
                LogError(ex);
            }
            finally
            {
            }
        }
        /// <summary>
        /// While a write is in progress, Cancel only asks the device to stop and leaves the dialog
        /// open. Otherwise it releases the device objects and closes with DialogResult.Cancel.
        /// </summary>
        private void OnCancel(object sender, System.EventArgs e)
        {
            IDevice iDev = m_CDBurner;

            if (iDev != null && iDev.IsRecording)
            {
                m_CDBurner.CancelWrite();
            }
            else
            {
                Cleanup();
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
