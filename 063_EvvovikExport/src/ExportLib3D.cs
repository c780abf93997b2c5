using Microsoft.Win32;
using norvaLin.Utilities.Logging;
using Evvovik.Export;
using Evvovik.Export.Properties;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Evvovik.Export
{
    /// <summary>
    /// COM conform interface that implements a connection to the main export functionality.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ExportLib.ExportLib3D")]
    [Guid("13FE32AD-4BF8-495f-AB4D-6C61BD463EA4")]
    [ComVisible(true)]
    public class ExportLib3D 
	{
        /// <summary>
        /// Logger instance used in whole ExportLib
        /// </summary>
        private static Logger logger; //! Logging instance

        /// <summary>
        /// Gets the COM instance of the logger
        /// </summary>
        /// <returns></returns>
        public static Logger GetLogger() 
		{
            // Lazily creates the shared logger on first use; every later call returns the same
            // instance. This check is not synchronized, so two threads calling at the same time
            // could each build a logger.
            if (logger == null) 
			{
                logger = new Logger("ExportLib");
                // Existing appenders are removed so that only the file appender added below
                // receives output.
                logger.RemoveAllAppender();
                SidexisInterface sif = new SidexisInterface();
                string logDir = sif.GetLogDir();
                // The log directory comes from SidexisInterface, and log files are written to an
                // ExportLib subfolder inside it.
                logger.AddFileAppender(logDir + "\\ExportLib\\");
                logger.Info("ExportLib startet (Version)" + Assembly.GetExecutingAssembly().GetName().Version + ").");
                // Reads the CodeBase registered for this class's CLSID. An empty string is
                // returned when the key or value is absent, which shows whether the registered
                // assembly differs from the one executing.
                string assemblyPath = (string)Registry.GetValue("HKEY_CLASSES_ROOT\\CLSID\\{13FE32AD-4BF8-495F-AB4D-6C61BD463EA4}\\InprocServer32", "CodeBase", "");
                logger.Info("Registered exportlib: " + assemblyPath);
                logger.Info("Executing exportlib : " + Assembly.GetExecutingAssembly().Location);
            }
            return logger;
        }

        /// <summary>
        /// The VR instance
        /// </summary>
        private VolumeReconstruction reco; //! Vr instance

        /// <summary>
        /// The takeframe id
        /// </summary>
        private int takeFrameId; //! Takeframe id of entity that should be exported

        /// <summary>
        /// The scanner
        /// </summary>
        private ExportProfile.Scanner scanner; //! Takeframe scanner type

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <returns></returns>
        [ComVisible(true)]
        [DispId(1)]
        public string GetVersion()
        {
            // This is a fixed value and is not taken from the assembly version that the logger
            // records.
            return "1.0";
        }

        /// <summary>
        /// Checks the version.
        /// </summary>
        /// <param name="versionToCheck">The version to check.</param>
        /// <returns></returns>
        [DispId(2)]
        [ComVisible(true)]
        public bool CheckVersion(string versionToCheck)
        {
            // Every version string is accepted, including null.
            return true;
        }

        /// <summary>
        /// Gets the settings from takeframe.
        /// </summary>
        /// <param name="takeFrame">Takeframe Id</param>
        /// <param name="UIDDest">UID of export.</param>
        [ComVisible(true)]
        [DispId(3)]
        public void SetSourceVolume(int takeFrame, String UIDDest)
        {
            takeFrameId = takeFrame;
            // Scanner type is resolved from the takeframe. It is also stored in
            // Profiles.currentScanner, so profile handling sees the same device. UIDDest is not
            // used.
            scanner = VolumeReconstruction.GetDevice(takeFrame);
            Profiles.currentScanner = scanner;
        }

        /// <summary>
        /// Shows the Settings dialog for volume export
        /// </summary>
        /// <param name="hWnd">Handle to window that becomes the parent of the dialog.</param>
        /// <returns>Returns if dialog was accepted or canceled</returns>
        [DispId(4)]
        [ComVisible(true)]
        public bool ShowSettingsDialog(int hWnd)
        {
            // The dialog is built from the takeframe and scanner recorded by SetSourceVolume. If
            // that method was never called, the defaults 0 and the default scanner are used.
            VolumeExportDialog wnd = new VolumeExportDialog(this.takeFrameId,this.scanner);
            IntPtr ptr = new IntPtr(hWnd);
            WindowInteropHelper helper = new WindowInteropHelper(wnd);
            // Setting the owner from a raw handle keeps the WPF dialog on top of the host's native
            // window.
            helper.Owner = ptr;
            
            bool check = wnd.CheckPreconditions(ptr);

            // When the preconditions fail, the dialog is never shown and false is returned.
            if(!check) 
                return false;

            Boolean result = false;
            try
            {
                // ShowDialog returns a nullable bool, and .Value takes it directly. Any exception
                // is written only to the console, and the result stays false.
                result = wnd.ShowDialog().Value;
            }
            catch (Exception e)
            {
                Console.WriteLine(">>> {0}", e.Message + "\n" + e.StackTrace);
            }
            GetLogger().Info("Window handle is " + Convert.ToString(hWnd));
            GetLogger().Info("Source volume takeframeid set to: " + Convert.ToString(this.takeFrameId));

            return result;
        }

        /// <summary>
        /// Shows the Settings dialog for volume export and creates a owner-child relationship 
        /// to the given parent window.
        /// </summary>
        /// <param name="parent">The window which should be the owner for the settings dialog.</param>
        /// <returns>Returns if dialog was accepted or canceled</returns>
        [DispId(5)]
        [ComVisible(false)]
        public bool ShowSettingsDialog(Window parent)
        {
            WindowInteropHelper winHelp = new WindowInteropHelper(parent);
            // Passes through the int overload, so the parent's handle is truncated to 32 bits.
            return this.ShowSettingsDialog((int)winHelp.Handle);
        }

        /// <summary>
        /// Starts the volume processing.
        /// </summary>
        [ComVisible(true)]
		[DispId(8)]
		public void StartVolumeProcessing()
		{
                try
                {
					// create a new Vr instance 
                    reco = new VolumeReconstruction(takeFrameId);
                    // Applies the currently selected profile. Choose the profile before starting,
                    // because changes made afterwards do not reach this instance.
                    reco.SetSettings(Profiles.Instance.GetSelectedProfileObject());
                    // Each call replaces reco with a new reconstruction. A previous run is not
                    // cancelled here.
                    reco.Start();
                }
				catch(Exception ex)
				{
					GetLogger().Error("Exception while starting volume processing: " + ex.Message);
                    // Rethrowing with "throw ex" resets the stack trace. The message is also
                    // logged above.
                    throw ex;
				}
        }
        
        /// <summary>
        /// Gets the volume processing progress.
        /// </summary>
        /// <returns>Progress value between 0 and 100</returns>
        [ComVisible(true)]
        [DispId(9)]
        public double GetVolumeProcessingProgress() {
            if (reco == null)
            {
                // Before any processing has started, progress reports 0 rather than failing.
                return 0;
            }
            return reco.GetProgress();
        }

        /// <summary>
        /// Cancels the volume processing.
        /// </summary>
        [ComVisible(true)]
        [DispId(10)]
        public void CancelVolumeProcessing() {
            if (reco == null) {
                // Cancelling before processing has started does nothing.
                return;
            }
            reco.Cancel();
        }

        /// <summary>
        /// Gets the volume properties.
        /// </summary>
        /// <param name="xmlProperties">Outputparameter for the volume properties</param>
        [ComVisible(true)]
        [DispId(11)]
        public void GetVolumeProperties(ref String xmlProperties)
        {
            if (reco == null)
            {
                // The properties, slice count and slices all require StartVolumeProcessing to have
                // been called first.
                throw new ArgumentException("Can not return the volume properties before reconstructing a volume.");
            }
            reco.GetVolumeProperties(ref xmlProperties);
        }

        /// <summary>
        /// Gets the total number of slices available.
        /// </summary>
        /// <returns>Slice count</returns>
        [DispId(12)]
        [ComVisible(true)]
        public int GetSliceCount()
        {
            if (reco == null)
            {
                throw new ArgumentException("Can not return the number of slices before reconstructing a volume.");
            }
            return reco.GetSliceCount();
        }

        /// <summary>
        /// Gets the slice with the given index
        /// </summary>
        /// <param name="index">Slice index</param>
        /// <returns>Byte array with slice data</returns>
        [ComVisible(false)]
        public byte[] GetSlice(int index)
        {
            if (reco == null)
            {
                throw new ArgumentException("Can not return a slice before reconstructing a volume.");
            }
            if (index < 0 || index >= reco.GetSliceCount()) {
                throw new ArgumentOutOfRangeException("Index out of range.");
            }
            byte[] res = reco.GetSlice(index);
           return res;
        }

        /// <summary>
        /// Gets the slice with the given index
        /// </summary>
        /// <param name="index">Slice index</param>
        /// <param name="blob">Byte array with slice data. (Outputparameter)</param>
        [ComVisible(true)]
        [DispId(13)]
        public void GetSlice(int index, ref Object blob)
        {
            if (reco == null)
            {
                throw new ArgumentException("Can not return a slice before reconstructing a volume.");
            }
            // The same bounds check is used here as in the byte[] overload. This COM-visible
            // version returns the data through a ref Object, so script and late-bound clients can
            // receive it.
            if (index < 0 || index >= reco.GetSliceCount()) {
                throw new ArgumentOutOfRangeException("Index out of range.");
            }
            byte[] res = reco.GetSlice(index);
            blob = res;
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="xmlParameters">The XML parameters.</param>
        [DispId(14)]
        [ComVisible(true)]
        public void SetParameter(String xmlParameters) { }

        /// <summary>
        /// Gets the profile count.
        /// </summary>
        /// <returns>Number of profiles loaded.</returns>
        [ComVisible(true)]
        [DispId(15)]
        public int GetProfileCount()
        {
            return Profiles.Instance.CurrentProfiles.Count();
        }

        /// <summary>
        /// Gets the name of the profile with the given index
        /// </summary>
        /// <param name="index">Index of the profile</param>
        /// <returns>Name of the profile</returns>
        [DispId(16)]
        [ComVisible(true)]
        public String GetProfileName(int index)
        {
            // Valid indices run from 0 to Count-1. For example, with 3 profiles, indices 0 to 2
            // are accepted.
            if (index < 0) {
                throw new ArgumentOutOfRangeException("Index out of range.");
            }
            int pcount = Profiles.Instance.CurrentProfiles.Count();
            if (index >= pcount) {
                throw new ArgumentOutOfRangeException("Index out of range.");
            }
            return Profiles.Instance.CurrentProfiles[index].Name;
        }

        /// <summary>
        /// Selects the profile.
        /// </summary>
        /// <param name="index">Index of the profile.</param>
        [DispId(17)]
        [ComVisible(true)]
        public void SelectProfile(int index)
        {
            Profiles.Instance.SetSelectedProfile(index);

            // Force export with original dimensions
            Profiles.Instance.GetSelectedProfileObject().resolution = ExportProfile.Resolution.RESOLUTION_ORIGINAL;
        }

        /// <summary>
        /// Gets the index of the selected profile.
        /// </summary>
        /// <returns>index of selected profile</returns>
        [DispId(18)]
        [ComVisible(true)]
        public int GetSelectedProfileIndex()
        {
            return Profiles.Instance.GetSelectedProfileIndex();
        }

        /// <summary>
        /// Guesses the profile.
        /// </summary>
        /// <param name="keywords">The keywords.</param>
        /// <returns>index of guessed profile</returns>
        [DispId(19)]
        [ComVisible(true)]
        public int GuessProfile(string keywords)
        {
            // The index comes straight from Profiles.GuessProfile.
            int index = Profiles.Instance.GuessProfile(keywords);
            return index;
        }
    }
}
