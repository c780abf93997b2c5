/*
 * Runs an export on a background thread and can burn the result to CD, reporting progress to
 * registered listeners as numbered steps. Start calls CanRun, which checks that the export folder
 * is writable, or in CD mode that the temporary folder is writable and the burner is ready, and
 * then runs Run on a background STA thread. Subclasses supply DoExport, extra step labels, the
 * space estimate and logging. The copy and delete helpers and the burner callbacks raise
 * step-begin, progress and step-end events keyed by m_CurrentStepId, which FireStartEvent resets
 * to 0. Abort sets m_RequestedAbort, and the copy and delete loops check it between items and then
 * end their step with exit code 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using norvaLin.Utilities.CDBurn;
using norvaLin.Utilities.DotNetUtils;
using Norvalin.Utils.Cddvd;

namespace BrireFen
{
	public abstract partial class WGExportHandler : IDisposable
	{

		/// <summary>
		/// Selects CD mode. Output goes under TempDir instead of ExportDir, CanRun checks the
		/// burner, Steps adds four CD labels and Abort cancels the write.
		/// </summary>
		private bool             m_BurnCD;
		private bool             m_AnonymousPatient;
		private bool             m_ExportFindings;
		private int              m_nFindings;
		/// <summary>
		/// Exposed as AttachedFiles. A non-empty list adds the attachments label in Steps, so it
		/// must be set to a non-null list before Steps is read.
		/// </summary>
		private IList<FileInfo> m_SkippedFiles;
		private string           m_ExportDir;
		private bool             m_EjectCDAfterBurning;
		private bool             m_AsyncCDBurning;
		private bool             m_SimulateBurning;
		private string           m_CDVolumeName;
		private string           m_sBurnerDriveLetter;
		
		/// <summary>
		/// Read by Running and Abort, and replaced on each successful Start.
		/// </summary>
		private Thread              m_ExportThread;

		 /// <summary>
		 /// Labels are placed after the scan and attachment labels and before the viewer-copy
		 /// label. Returning null adds nothing.
		 /// </summary>
		 protected abstract IList<string> GetAdditionalSteps ();

		/// <summary>
		/// Written by Abort on the caller's thread and checked between items by the copy and delete
		/// loops on the export thread.
		/// </summary>
		protected bool   m_RequestedAbort;
		/// <summary>
		/// Reset to 0 by Start. The copy and delete helpers set it to 0 or 2 and FireErrorEvent
		/// sets it to the error code, so the last writer wins.
		/// </summary>
		protected int    m_ExitCode;
		
		private CddvdDeviceManager m_CddvdDeviceManager;
		private IDevice            m_CDBurner;
		/// <summary>
		/// Holds the highest burn phase rank seen so far, as used by OnBurnProgress.
		/// </summary>
		private int                m_LastCddvdAction;
		protected bool               m_CdrwAvailable;

		protected HIPLANINFO m_HiPlanInfo;

		/// <summary>
		/// The step number passed to every listener event; FireStartEvent resets it and the burn
		/// handlers advance it.
		/// </summary>
		private int m_CurrentStepId;

		private bool m_DirectoryCreatedByWG;
		
		private string m_tempDir = null;
		/// <summary>
		/// Computed on first read from the subclass's space estimate. If the helper returns
		/// C:\Temp, the value becomes C:\Temp\GWG_Export. Setting null makes the next read compute
		/// it again.
		/// </summary>
		public string TempDir {
			get { 
				if (m_tempDir == null)
					m_tempDir = DirUtils.GetSuitableTemporaryDirectory (CalculateRequiredSpace ()) + "\\GWG_Export";
				return m_tempDir;
			}
			set { m_tempDir = value; }
		}

		private List<IWGExportEventListener> m_EventListeners;
		
		public abstract long CalculateRequiredSpace ();
		
		public abstract void LogDebug (String message);

		public abstract void LogInfo (String message);

		public abstract void LogException (Exception ex);

		public abstract void LogWarn (String message);

		/// <summary>
		/// Created on first use by GetResourceString and shared by all instances.
		/// </summary>
		private static System.Resources.ResourceManager m_ResourceManager = null;

		protected WGExportHandler ()
		{
			Initialize ();
		}

		public WGExportHandler (HIPLANINFO info)
		{
			m_HiPlanInfo = info;
			Initialize ();
		}

		private void DisposeResources ()
		{
			DisposeCDBurner ();
		}
		
		public void AddEventListener (IWGExportEventListener listener)
		{
			m_EventListeners.Add (listener);
		}

		public void RemoveEventListener (IWGExportEventListener listener)
		{
			m_EventListeners.Remove (listener);
		}

		/// <summary>
		/// Does nothing if CanRun returns false. The exit code and abort flag are reset before the
		/// thread starts, so an earlier abort does not stop the new run. The caller's UI culture is
		/// copied so resource strings look the same on the export thread. Background status stops
		/// the thread from keeping the process alive.
		/// </summary>
		public void Start ()
		{
			LogInfo ("WGExportHandler::Start");
			if (CanRun ()) {
				m_ExitCode              = 0;
				m_RequestedAbort = false;
				m_ExportThread   = new Thread (new ThreadStart (Run));
				m_ExportThread.Name = "Thread:WGExport";
				m_ExportThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				m_ExportThread.ApartmentState   = ApartmentState.STA;
				m_ExportThread.IsBackground     = true;
				m_ExportThread.Start ();
			}
		}

		/// <summary>
		/// The join waits at most 10 seconds and returns even if the thread is still running.
		/// Without the join flag, the call only sets the flag and cancels any burn.
		/// </summary>
		public virtual void Abort ([MarshalAs(UnmanagedType.U1)] bool join)
		{
			LogInfo ("WGExportHandler::Abort");
			LogInfo ("Aborting export...");
			m_RequestedAbort = true;
			if (m_BurnCD) {
					if (m_CDBurner != null)
						m_CDBurner.CancelWrite ();
			}
			if (join && m_ExportThread != null)
			{
				m_ExportThread.Join (10000);
			}
		}

		public bool Running {
			get {
				// Stays true after the thread ends while the burner is still recording, which
				// covers a burn that outlives Run.
				return ( ! (m_ExportThread == null || !m_ExportThread.IsAlive)) || (m_CDBurner != null && m_CDBurner.IsRecording);
			}
		}
		
		protected abstract int DoExport (string path);

		/// <summary>
		/// With one attached file, no additional steps and no burning, this yields three labels:
		/// scan, attachments and viewer copy. With burning turned on it yields seven, ending with
		/// initialize, burn, finalize and clean-up.
		/// </summary>
		public List<string> Steps {
			get {
				List<string> steps = new List<string> ();

				steps.Add (GetResourceString ("WGExportProgressControl.ExportStep.ExportScan"));

				if (m_SkippedFiles .Count > 0)
					steps.Add (GetResourceString ("WGExportProgressControl.ExportStep.Attachments"));
				
				IList<string> additionals = GetAdditionalSteps ();
				if ( additionals != null ){
					for( int i = 0; i < additionals.Count; i++ ){
						steps.Add (additionals [i]);
					}
				}

				steps.Add (GetResourceString ("WGExportProgressControl.ExportStep.CopyViewerProgram"));
				
				if (m_BurnCD) {
					steps.Add (GetResourceString ("WGExportProgressControl.ExportStep.CDInitialize"));
					steps.Add (GetResourceString ("WGExportProgressControl.ExportStep.CDBurn"));
					steps.Add (GetResourceString ("WGExportProgressControl.ExportStep.CDFinialize"));
					steps.Add (GetResourceString ("WGExportProgressControl.ExportStep.CleanUp"));
				}
				
				return steps;
			}
		}

		public virtual HIPLANINFO HiPlanInfo {
			get {
				return m_HiPlanInfo;
			}
		}
		
		public bool BurnCD
		{
			get 
			{
				return m_BurnCD;
			}
			set 
			{
				m_BurnCD = value;
			}
		}

		public bool AnonymousPatient
		{
			get 
			{
				return m_AnonymousPatient;
			}
			set 
			{
				m_AnonymousPatient = value;
			}
		}

		public bool ExportFindings
		{
			get 
			{
				return m_ExportFindings;
			}
			set 
			{
				m_ExportFindings = value;
			}
		}

		public int Findings
		{
			get
			{
				return m_nFindings;
			}
			set 
			{
				m_nFindings = value;
			}
		}

		public IList<FileInfo> AttachedFiles
		{
			get 
			{
				return m_SkippedFiles;
			}
			set 
			{
				m_SkippedFiles = value;
			}
		}
		
		public bool CDRWAvailable {
			get {
				return m_CdrwAvailable;
			}
		}
		
		public string ExportDir
		{
			get 
			{
				return m_ExportDir;
			}
			set 
			{
				m_ExportDir = value;
			}
		}
		
		public bool EjectCDAfterBurning {
			get { return m_EjectCDAfterBurning; }
			set { m_EjectCDAfterBurning = value; }
		}
		
		public bool AsyncCDBurning {
			get { return m_AsyncCDBurning; }
			set { m_AsyncCDBurning = value; }
		}
		
		public bool SimulateBurning {
			get { return m_SimulateBurning; }
			set { m_SimulateBurning = value; }
		}

		public string CDVolumeName {
			get { return m_CDVolumeName; }
			set { m_CDVolumeName = value; }
		}

		public string BurnerDrive {
			get { return m_sBurnerDriveLetter; }
			set { m_sBurnerDriveLetter = value; }
		}
		
		/// <summary>
		/// ResourceManager.GetString returns null for a key that is not in the resources.
		/// </summary>
		public static string GetResourceString (string key)
		{
			if (m_ResourceManager == null) {
				m_ResourceManager = new System.Resources.ResourceManager ("BrireFen.WGExportMessages", typeof(WGExportHandler).Assembly); 
			}
			return m_ResourceManager.GetString (key);
		}
		
		/// <summary>
		/// In CD mode, reading TempDir here also fixes its value for the rest of the run. Any
		/// exception, including a missing write access, is logged and rethrown in translated form,
		/// so it reaches Start's caller instead of returning false.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool CanRun ()
		{
			try {
				LogInfo ("WGExportHandler::CanRun");

				bool p_bCanRun;
				if (m_BurnCD) {
					p_bCanRun = (CheckDirectoryAccess (TempDir, "WGExportDialog.Message.TempDir.") && CheckCDBurnerReadiness ()) ? true : false ;
				}else {
					p_bCanRun = CheckDirectoryAccess (ExportDir, "WGExportDialog.Message.ExportDir.") ? true : false ;
				}
				return p_bCanRun;
			} catch (Exception ex) {
				LogException (ex);
				throw SystemUtils.Translate (ex);
			}
		}
		
		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool CheckDirectoryAccess (string path, string localeKeyPrefix)
		{
			// Returns true or throws, never false. A folder that does not exist yet passes when
			// its parent is writable; the caller's localeKeyPrefix chooses the message text.
			LogInfo (String.Format ("Verifying WriteAccess & Required space - Path: {0}", path));
			// checking the folder availability.
			if (!Directory.Exists (path))
				path = Directory.GetParent (path).ToString ();
			
			// checking the write permission.
			bool p_bHasWriteAccess = DirUtils.IsWritable (path);
			if (!p_bHasWriteAccess)
				throw new WGExportDAException(
					GetResourceString (localeKeyPrefix + "NoWriteAccess"));
			
			CalculateRequiredSpace ();
			LogInfo ("The Path found OK.");
			return true;
		}
		
		/// <summary>
		/// Setting both fields to null makes a second call do nothing, so it is harmless to call it
		/// from both cleanup and Dispose.
		/// </summary>
		protected virtual void DisposeCDBurner ()
		{
			if (m_CDBurner != null)
				((IDisposable) m_CDBurner).Dispose ();
			if (m_CddvdDeviceManager != null)
				((IDisposable) m_CddvdDeviceManager).Dispose ();
			m_CDBurner           = null;
			m_CddvdDeviceManager = null;
		}
		
		/// <summary>
		/// A missing source returns without raising any events. With progress on, the total counts
		/// folders plus files, so 2 folders and 5 files give 7 and progress reports 1 to 7, folders
		/// first. File.Copy does not overwrite, so an existing target file throws, and the step-end
		/// event is then never fired.
		/// </summary>
		protected void CopyDirectory (string srcPath, string targetPath, [MarshalAs(UnmanagedType.U1)] bool notifyProgress)
		{
			if (!Directory.Exists (srcPath)) {
				return;
			}
			
			if ( ! notifyProgress )
			{
				// shall not notify progress, call directly.
				DirUtils.CopyDirectory (srcPath, targetPath);
				return;
			}
			int     lbExitCode = 0;
			// get all decedent copies.
			List<string> directories = new List<string>();
			List<string> files     = new List<string>();
			DirUtils.CollectAllDecedentFoldersTo (directories, srcPath, true);
			DirUtils.CollectAllDecedentFilesTo   (files, srcPath, true);
			
			// begin progress copy.
			int totalSteps = files.Count + directories.Count;
			FireStepBeginEvent (m_CurrentStepId, totalSteps);
			
			// progress information.
			int completedSteps = 0;
			
			// create all directories.
			if (!Directory.Exists (targetPath))
				Directory.CreateDirectory (targetPath);
			// Target paths swap the source prefix for targetPath. For source C:\a, the file
			// C:\a\x\y.dcm is copied to targetPath + \x\y.dcm.
			int skipLength = srcPath.Length;
			foreach (string dir in directories) {
				if (m_RequestedAbort) {
					lbExitCode = 2;
					break;
				}
				Directory.CreateDirectory (targetPath + dir.Substring (skipLength));
				// since .NET Framework treats an empty folder natural,
				// the count must be notified here.
				++completedSteps;
				// notify progress.
				FireProgressEvent (completedSteps);
			}
			
			// copy files
			foreach (string file in files) {
				if (m_RequestedAbort) {
					lbExitCode = 2;
					break;
				}
				File.Copy (file, targetPath + file.Substring (skipLength));
				// notify progress.
				++completedSteps;
				FireProgressEvent (completedSteps);
			}
			// end progress copy.
			m_ExitCode = lbExitCode;
			FireStepEndEvent (m_CurrentStepId, lbExitCode);
		}
		
		/// <summary>
		/// A missing path returns silently. Attributes are reset to Normal so read-only items can
		/// be deleted. When aborted, items already deleted stay deleted and the step ends with code
		/// 2.
		/// </summary>
		protected void DeleteDirectory (string path, [MarshalAs(UnmanagedType.U1)] bool notifyProgress)
		{
			if (! Directory.Exists (path)) {
				return;
			}
			if ( ! notifyProgress ) {
				// shall not notify progress, call directly.
				Directory.Delete (path, true);
				return;
			}
			
			// notify progress. prepare arguments.
			int           i, lbExitCode = 0;
			List<string>  directories = new List<string> ();
			List<string>  files       = new List<string> ();
			DirUtils.CollectAllDecedentFoldersTo (directories, path, false);
			DirUtils.CollectAllDecedentFilesTo   (files, path, false);
			
			// deleting files.
			int totalSteps = files.Count + directories.Count;
			FireStepBeginEvent (m_CurrentStepId, totalSteps);
			int completedSteps = 0;
			foreach (string file in files) {
				if (m_RequestedAbort) {
					lbExitCode = 2;
					break;
				}
				File.SetAttributes (file, FileAttributes.Normal);
				File.Delete (file);
				
				++completedSteps;
				FireProgressEvent (completedSteps);
			}
			
			// deleting folders.
			// insertion order is in a top-down manner, so reverse the 
			// iteration.
			for (i = directories.Count - 1; i >= 0; --i) {
				if (m_RequestedAbort) {
					lbExitCode = 2;
					break;
				}
				File.SetAttributes (directories [i], FileAttributes.Normal);
				Directory.Delete (directories [i], true);
				
				++completedSteps;
				FireProgressEvent (completedSteps);
			}
			// end progress delete.
			m_ExitCode = lbExitCode;
			FireStepEndEvent (m_CurrentStepId, lbExitCode);
		}
		
		protected long DirectorySize (string path)
		{
			return DirUtils.DirectorySize (path);
		}
		
		/// <summary>
		/// Listeners are called synchronously, in the order they were added, on whatever thread
		/// raises the event, so an exception from a listener stops the rest of the caller's work.
		/// </summary>
		protected virtual void FireStepBeginEvent (int step, int totalProgress)
		{
			LogDebug (String.Format ("starting export step {0}, total-progress: {1}", step, totalProgress));
			int i;
			for (i = 0; i < m_EventListeners.Count; ++i) {
				m_EventListeners [i].OnStepBegin (step, totalProgress);
			}
		}
		
		protected virtual void FireStepEndEvent (int step, int exitCode)
		{
			LogDebug (String.Format ("ending export step {0}, exit-code: {1}", step, exitCode));
			int i;
			for (i = 0; i < m_EventListeners.Count; ++i) {
				m_EventListeners [i].OnStepEnd (step, exitCode);
			}
		}
		
		protected virtual void FireProgressEvent (int progress)
		{
			int i;
			for (i = 0; i < m_EventListeners.Count; ++i) {
				m_EventListeners [i].OnProgress (progress);
			}
		}
		
		/// <summary>
		/// Resetting the step to 0 here means every run starts its numbering fresh.
		/// </summary>
		protected virtual void FireStartEvent ()
		{
			LogDebug ("Starting Export Process...");
			int i;
			// Reset the current Step
			m_CurrentStepId = 0;
			for (i = 0; i < m_EventListeners.Count; ++i) {
				m_EventListeners [i].OnStart ();
			}
		}
		
		protected virtual void FireFinishEvent (int exitCode)
		{
			LogDebug (String.Format ("Finishing Export Process..., Exit Code: {0}", exitCode));
			int i;
			for (i = 0; i < m_EventListeners.Count; ++i) {
				m_EventListeners [i].OnFinish (exitCode);
			}
		}
		
		/// <summary>
		/// Uses error code 1.
		/// </summary>
		protected virtual void FireErrorEvent (string message)
		{
			LogDebug ("Firing Error, message: " + message);
			FireErrorEvent (1, message);
		}
		
		/// <summary>
		/// The exception is handed to listeners and never thrown, and m_ExitCode keeps the code for
		/// the caller.
		/// </summary>
		protected virtual void FireErrorEvent (int errorCode, string message)
		{
			LogDebug ("Firing Error, message: " + message + "; error code: " + errorCode);
			m_ExitCode = errorCode;
			WGExportException ex = new WGExportException (message, errorCode);
			int               i;
			for (i = 0; i < m_EventListeners.Count; ++i) {
				m_EventListeners [i].OnError (ex);
			}
		}

		protected int CurrentStepId {
			get { return m_CurrentStepId; }
			set { m_CurrentStepId = value; }
		}
		
		/// <summary>
		/// With ExportDir E:\out and CDVolumeName STUDY, this returns E:\out\STUDY. In CD mode
		/// TempDir is the base instead.
		/// </summary>
		protected string TargetDir {
			get {
				string baseDir;
				if (m_BurnCD) {
					baseDir = TempDir;
				} else {
					baseDir = ExportDir;
				}
				String lsCDVolumeName = CDVolumeName;
				return baseDir + @"\" + lsCDVolumeName;
			}
		}
		
		#region cdburn_event_handlers
		
		/// <summary>
		/// Starts the current step only when the count is 0 and does not end it.
		/// OnCDBurnBlockProgress ends it when block writing begins.
		/// </summary>
		private void OnCDBurnBuffering (int nCompletedSteps, int nTotalSteps)
		{
			if (nCompletedSteps == 0) {
				LogInfo ("   --> buffering started");
				FireStepBeginEvent (m_CurrentStepId, nTotalSteps);
			}
			
			FireProgressEvent (nCompletedSteps);
			
			if (nCompletedSteps == nTotalSteps) {
				LogInfo ("   --> buffering completed");
			}
		}
		
		private void OnCDBurnPreparingBurn (int nEstimatedSeconds)
		{
			LogInfo ("preparing cd burning, estimated seconds: " + nEstimatedSeconds);
		}
		
		/// <summary>
		/// If the current id is 3, a count of 0 ends step 3 and begins step 4 with the block total.
		/// Reaching the total ends step 4 and leaves the id at 5.
		/// </summary>
		private void OnCDBurnBlockProgress (int nCompletedSteps, int nTotalSteps)
		{
			if (nCompletedSteps == 0) {
				LogInfo ("   --> burn block progress started");
				FireStepEndEvent (m_CurrentStepId, 0);
				FireStepBeginEvent (++m_CurrentStepId, nTotalSteps);
			}
			
			FireProgressEvent (nCompletedSteps);
			
			if (nCompletedSteps == nTotalSteps) {
				LogInfo ("   --> burn block progress completed");
				FireStepEndEvent (m_CurrentStepId, 0);
				++m_CurrentStepId;
			}
		}
		
		/// <summary>
		/// Passes -1 as the total, as the other block-less burn phases do.
		/// </summary>
		private void OnCDBurnClosingDisc (int nEstimatedSeconds)
		{
			LogInfo ("CD-Burn - closing disc, estimated seconds: " + nEstimatedSeconds);
			FireStepBeginEvent (m_CurrentStepId, -1);
		}
		
		/// <summary>
		/// Example sequence: ValidatingMedia begins step N, WritingData ends N and begins N+1 with
		/// the block total, and Finalizing ends N+1 and begins N+2. Actions not listed are only
		/// logged.
		/// </summary>
		private void OnBurnProgress (CddvdProgressEventArgs eventArgs)
		{
			LogInfo (eventArgs.ToStringInvariantCulture ());
			
			switch (eventArgs.CurrentAction) {
			case WriteAction.Finalizing :
			case WriteAction.Completed :
				
				// m_LastCddvdAction ranks the phases as 1 for validating, formatting, initializing
				// and calibrating, 2 for writing data, and 3 for finalizing and completed. A transition fires
				// only when the rank rises, so repeated callbacks for the same or a lower phase
				// start no new step; here the value only ever rises.
				if (m_LastCddvdAction < 3) {
					FireStepEndEvent (m_CurrentStepId++, 0);
					FireStepBeginEvent (m_CurrentStepId, -1);
					m_LastCddvdAction = 3;
				}
				break;
				
			case WriteAction.ValidatingMedia :
			case WriteAction.FormattingMedia :
			case WriteAction.InitializingHardware :
			case WriteAction.CalibratingPower :
				{
					if (m_LastCddvdAction < 1) {
						FireStepBeginEvent (m_CurrentStepId, -1);
						m_LastCddvdAction = 1;
					}
					break;
				}
			case WriteAction.WritingData :
				{
					if (m_LastCddvdAction < 2) {
						FireStepEndEvent (m_CurrentStepId++, 0);
						FireStepBeginEvent (m_CurrentStepId, eventArgs.TotalBlocks);
						m_LastCddvdAction = 2;
					}
					
					// Block progress is reported on every WritingData callback, not only when the
					// phase changes.
					FireProgressEvent (eventArgs.FinishedBlocks);
					break;
				}
			}
		}
		
		/// <summary>
		/// Ends the burn step with 0 on success or 1 on failure. It then opens the next step with a
		/// total of 10 before passing control to CleanUp.
		/// </summary>
		private void OnBurnFinish ([MarshalAs(UnmanagedType.U1)] bool isSucceed)
		{
			int lnExitCode = isSucceed ? 0 : 1;
			LogInfo ("CD-Burn - completed, status code: " + lnExitCode);
			
			FireStepEndEvent (m_CurrentStepId, lnExitCode);
			FireStepBeginEvent (++m_CurrentStepId, 10);
			
			CleanUp (true);
		}
		
		/// <summary>
		/// The exception message becomes an error event with code 1.
		/// </summary>
		private void OnBurnError (Exception exception)
		{
			LogException (exception);
			FireErrorEvent (exception.Message);
		}
		#endregion
		
		/// <summary>
		/// The burner is released only when d is true, which is how Dispose calls it.
		/// </summary>
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool d)
		{
			if (d)
				DisposeCDBurner ();
		}
		
		#region "IDispose" - Implementation
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}
		#endregion
	}
}
