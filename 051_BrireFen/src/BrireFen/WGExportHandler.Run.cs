using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using norvaLin.Utilities.DotNetUtils;
using Norvalin.Utils.Cddvd;

namespace BrireFen
{
	/// <summary>
	/// The export run: the scan, the attachments, the viewer program and, for a CD, the burn.
	/// </summary>
	public abstract partial class WGExportHandler
	{
		public enum ExitCode
		{
			EXIT_OK = 0,
			ABORTED = 2
		}

		/// <summary>
		/// Folder of the self-running viewer program that goes along with the scan.
		/// </summary>
		protected abstract string WGViewerSourceDir { get; }

		private void Initialize ()
		{
			m_EventListeners = new List<IWGExportEventListener> ();
			m_SkippedFiles   = new List<FileInfo> ();
			try {
				m_CddvdDeviceManager = new CddvdDeviceManager ();
				m_CdrwAvailable      = m_CddvdDeviceManager.BurnerDevices.Length > 0;
			} catch (Exception) {
				// no burning API on this system
				m_CddvdDeviceManager = null;
				m_CdrwAvailable      = false;
			}
		}

		[return:MarshalAs(UnmanagedType.U1)]
		protected virtual bool CheckCDBurnerReadiness ()
		{
			LogInfo ("WGExportHandler::CheckCDBurnerReadiness");
			if (m_CddvdDeviceManager == null)
				m_CddvdDeviceManager = new CddvdDeviceManager ();

			m_CDBurner = null;
			foreach (IDevice device in m_CddvdDeviceManager.BurnerDevices) {
				if (device.MountPoint == m_sBurnerDriveLetter)
					m_CDBurner = device;
			}
			if (m_CDBurner == null)
				m_CDBurner = m_CddvdDeviceManager.GetPreferedDevice ();

			IMedia media = m_CDBurner.MediaInfo;
			if (!media.IsSupported || !media.IsBlank)
				throw new WGExportException (GetResourceString ("WGExportHandler.CDIsNotBlank"));
			if (media.FreeDiscSpace < CalculateRequiredSpace ())
				throw new WGExportException (GetResourceString ("WGExportHandler.CDHasNotEnoughSpace"));
			return true;
		}

		/// <summary>
		/// The export thread: each step in the order of Steps.
		/// </summary>
		private void Run ()
		{
			LogInfo ("WGExportHandler::Run");
			try {
				FireStartEvent ();
				string targetDir = TargetDir;
				m_DirectoryCreatedByWG = !Directory.Exists (targetDir);
				Directory.CreateDirectory (targetDir);

				// the scan
				FireStepBeginEvent (m_CurrentStepId, 100);
				m_ExitCode = DoExport (targetDir);
				FireStepEndEvent (m_CurrentStepId, m_ExitCode);

				// the attachments
				if (m_ExitCode == 0 && m_SkippedFiles.Count > 0) {
					string attachmentDir = targetDir + @"\Attachments";
					Directory.CreateDirectory (attachmentDir);
					FireStepBeginEvent (++m_CurrentStepId, m_SkippedFiles.Count);
					for (int i = 0; i < m_SkippedFiles.Count && !m_RequestedAbort; i++) {
						m_SkippedFiles [i].CopyTo (attachmentDir + @"\" + m_SkippedFiles [i].Name, true);
						FireProgressEvent (i + 1);
					}
					m_ExitCode = m_RequestedAbort ? (int)ExitCode.ABORTED : 0;
					FireStepEndEvent (m_CurrentStepId, m_ExitCode);
				}

				// the viewer program
				if (m_ExitCode == 0) {
					IList<string> additionals = GetAdditionalSteps ();
					m_CurrentStepId += 1 + (additionals == null ? 0 : additionals.Count);
					CopyDirectory (WGViewerSourceDir, targetDir, true);
				}

				if (m_RequestedAbort || m_ExitCode == (int)ExitCode.ABORTED) {
					CleanUp (false);
					FireErrorEvent ((int)ExitCode.ABORTED, GetResourceString ("WGExportDialog.Message.ExportCancelling"));
					return;
				}
				if (m_ExitCode != 0) {
					CleanUp (false);
					FireFinishEvent (m_ExitCode);
					return;
				}

				if (!m_BurnCD) {
					FireFinishEvent (m_ExitCode);
					return;
				}

				// the CD: the burner's events open the next steps (OnBurnProgress) and clean up (OnBurnFinish)
				++m_CurrentStepId;
				m_LastCddvdAction = 0;
				m_CDBurner.BurnProgress += new CddvdProgressEventHandler (OnBurnProgress);
				m_CDBurner.BurnFinished += new CddvdFinishedEventHandler (OnBurnFinish);
				m_CDBurner.Error        += new CddvdErrorEventHandler (OnBurnError);
				m_CDBurner.MediaInfo.VolumeLabel = m_CDVolumeName;
				m_CDBurner.Simulate = m_SimulateBurning;
				m_CDBurner.RunAsync = m_AsyncCDBurning;
				m_CDBurner.RecordDisc (targetDir, false, false, false, m_EjectCDAfterBurning);
			} catch (Exception ex) {
				LogException (ex);
				FireErrorEvent (ex.Message);
				CleanUp (false);
			}
		}

		/// <summary>
		/// Removes what the export leaves behind: the staging folder of a CD export, or a target
		/// folder the export created and did not finish. With notify the removal reports its
		/// progress and the export then finishes.
		/// </summary>
		protected virtual void CleanUp ([MarshalAs(UnmanagedType.U1)] bool notify)
		{
			LogInfo ("WGExportHandler::CleanUp");
			int exitCode = m_ExitCode;
			// a cancel has ended the export, not its clean-up
			m_RequestedAbort = false;
			try {
				if (m_BurnCD)
					DeleteDirectory (TempDir, notify);
				else if (exitCode != 0 && m_DirectoryCreatedByWG)
					DeleteDirectory (TargetDir, notify);
			} catch (Exception ex) {
				LogException (ex);
			}
			m_ExitCode = exitCode;
			DisposeCDBurner ();
			if (notify)
				FireFinishEvent (m_ExitCode);
		}
	}
}
