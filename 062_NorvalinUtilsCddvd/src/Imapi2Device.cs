using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using norvaLin.Utilities.CDBurn;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// An implemetation of the <c>CddvdDevice</c> class for Windows Imapi2
    /// </summary>
    /// <remarks>
    /// This implementation is a managed wrapper over the Microsoft Imapi2 COM implementation,
    /// see http://msdn.microsoft.com/en-us/library/ms695138(VS.85).aspx
    /// </remarks>
    internal class Imapi2Device : CddvdDevice
    {
        /// <summary>
        /// The accessors are virtual so a derived class can supply other IMAPI2 collaborators than
        /// the ones the constructor creates.
        /// </summary>
        protected virtual IDiscMaster2 Master { get { return _master; } set { _master = value; } }
        private IDiscMaster2 _master = null;

        protected virtual IDiscRecorder2 Recorder { get { return _Recorder; } set { _Recorder = value; } }
        private IDiscRecorder2 _Recorder = null;

        /// <summary>
        /// Reading goes through GetMedia, so the media wrapper is built on first use. Setting a
        /// value overwrites the cached field, and setting null makes the next read build a new
        /// wrapper.
        /// </summary>
        protected virtual Imapi2Media Media { get { return GetMedia(); } set { _media = value; } }
        private Imapi2Media _media = null;
        /// <summary>
        /// One args instance is reused for every progress update. Handlers always get the same
        /// object, and its values change with each later update.
        /// </summary>
        private Imapi2ProgressEventArgs _progressArgs = new Imapi2ProgressEventArgs();

        /// <summary>
        /// This is true only while RecordDiscInternal is inside writer.Write. CancelWrite and
        /// IsRecording both read it.
        /// </summary>
        private bool _isRecording = false;
        private Thread _burnerThread = null;
        private string _sourceDirectory = null;
        private bool _includeBaseDirectory = false;
        private bool _multiSession = false;
        private bool _verifyAfterWriting = false;
        private bool _ejectAfterWriting = false;

        private IDiscFormat2Data _writer = null;
        private DiscFormat2Data_EventsHandler _writerEventHandler = null;

        /// <summary>
        /// Constructor for the Device object
        /// </summary>
        /// <param name="master">a Imapi2DiscMaster instance</param>
        /// <param name="systemId">CD/DVD reader's system enumerated id</param>
        public Imapi2Device(IDiscMaster2 master, string systemId)
        {
            // Set collaborators
            Master = master;
            // Each device creates and owns its own recorder. The recorder must be initialized with
            // the system id before any of the property reads below.
            Recorder = ComClasses.Create("IMAPI2.MsftDiscRecorder2", () => new MsftDiscRecorder2Class()) as IDiscRecorder2;
            Recorder.InitializeDiscRecorder(systemId);

            // Set the properties
            this.UniqueId = systemId;
            // Only the first volume path is used as the mount point. GetValue(0) throws if the
            // drive reports no volume path.
            this.MountPoint = this.Recorder.VolumePathNames.GetValue(0).ToString().Trim();
            this.ProductId = Recorder.ProductId.ToString().Trim();
            // ArrayCast turns the recorder's raw profile list into ProfileType values, and that
            // list is kept for the device's lifetime.
            this.SupportedProfileTypes = this.Recorder.SupportedProfiles.ArrayCast<ProfileType>();
        }

        /// <summary>
        /// The media type this device supports.
        /// </summary>
        public override MediaType[] SupportedMediaTypes
        {
            get
            {
                try
                {
                    return Media.DataWriter.SupportedMediaTypes.ArrayCast<MediaType>();
                }
                catch (Exception ex) { throw ex.Translate(); }
            }
        }

        /// <summary>
        /// Returns the current loaded media object
        /// </summary>
        public override IMedia MediaInfo
        {
            get { return Media; }
        }

        /// <summary>
        /// Cancel the current writing process, if any
        /// </summary>
        public override void CancelWrite()
        {
            // When no write is running, this call does nothing.
            if (this.IsRecording)
            {
                Media.DataWriter.CancelWrite();
            }
        }

        /// <summary>
        /// Ejects the media tray
        /// </summary>
        public override void EjectTray()
        {
            Recorder.EjectMedia();
        }

        /// <summary>
        /// Closes the media tray
        /// </summary>
        public override void CloseTray()
        {
            Recorder.CloseTray();
        }

        /// <summary>
        /// Acquires an exclusive lock on this device
        /// </summary>
        /// <param name="force">
        /// If true, other processes will be forced to release,
        /// though this process may not be able to acquire the lock
        /// </param>
        /// <param name="whoIsLocking">
        /// An Id identifying this process/object
        /// </param>
        public override void AcquireLock(bool force, string whoIsLocking)
        {
            // This passes straight through to IMAPI2. The id given here is what LockedBy reports
            // while this process holds the lock.
            Recorder.AcquireExclusiveAccess(force, whoIsLocking);
        }

        /// <summary>
        /// Releases an previously acquired lock
        /// </summary>
        public override void ReleaseLock()
        {
            Recorder.ReleaseExclusiveAccess();
        }

        /// <summary>
        /// Gets the Id of the process locking this device.
        /// Returns <code>String.Empty</code> if not locked or locked by another application.
        /// </summary>
        public override string LockedBy
        {
            get { return Recorder.ExclusiveAccessOwner; }
        }

        #region ICddvdDevice Members

        /// <summary>
        /// Indicates if record is in progress.
        /// </summary>
        public override bool IsRecording
        {
            get { return _isRecording; }
        }

        /// <summary>
        /// Dispose interface, releases resources.
        /// </summary>
        public override void Dispose()
        {
            // The writer is closed first because CloseWriter unhooks the progress sink from it.
            // The recorder is released after that.
            this.CloseWriter();
            _Recorder.ReleaseComObject();
            _progressArgs = null;
            base.Dispose();
        }

        /// <summary>
        /// Called to initiate the writing process to a blank disc
        /// </summary>
        /// <param name="sourceDirectory">The directory to copy files from</param>
        /// <param name="includeBaseDirectory">
        /// Whether or not to include source directory
        /// in destination directory or store only the files.
        /// </param>
        /// <param name="preferMultisession">
        /// Indicates whether multisession should be preferred
        /// (Multisession and incremental writing are not available on most
        /// Windows version when Live File System is disabled)
        /// </param>
        /// <param name="verifyAfter">
        /// Whether to verify after writing (stored, but not used)
        /// </param>
        /// <param name="ejectAfter">Eject media from drive after writing</param>
        public override void RecordDisc(string sourceDirectory, bool includeBaseDirectory, bool preferMultisession, bool verifyAfter, bool ejectAfter)
        {            
            // Any exception thrown while validating or starting the thread is translated here. In
            // async mode, failures inside the burn itself happen on the burner thread and arrive
            // through the error event instead.
            try
            {
                // Throw an exception if the source directory does not exist
                if (!Directory.Exists(sourceDirectory))
                {
                    throw new CddvdException(Properties.Tr.SourceDirectoryDoesntExists);
                }

                // store source directory and the recording options
                _sourceDirectory = sourceDirectory;
                // The options are stored in fields because RecordDiscInternal takes no parameters
                // and has to fit a ThreadStart.
                _includeBaseDirectory = includeBaseDirectory;
                _multiSession = preferMultisession;
                _verifyAfterWriting = verifyAfter;
                _ejectAfterWriting = ejectAfter;

                // start the burn on it's own thread
                if (this.RunAsync)
                {
                    this._burnerThread = new Thread(new ThreadStart(RecordDiscInternal));
                    // This is a background thread, so a burn still running does not keep the
                    // process alive at exit.
                    this._burnerThread.IsBackground = true;
                    this._burnerThread.Name = "Thread:CD/DVD-Burner";
                    this._burnerThread.Start();
                }
                else
                {
                    // In synchronous mode, exceptions from RecordDiscInternal surface here and
                    // pass through Translate again.
                    RecordDiscInternal();
                }
            }
            catch (Exception ex) { throw ex.Translate(); }
        }

        /// <summary>
        /// The event handler that will be called (through the sink helper)
        /// whenever data write progress is changed
        /// </summary>
        /// <param name="sender">IDiscFormat2Data writer object</param>
        /// <param name="args">IDiscFormat2DataEventArgs object containing the progress indicators</param>
        private void DataWriter_Update([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In, MarshalAs(UnmanagedType.IDispatch)] object args)
        {
            // IMAPI2 raises this callback through the sink helper while Write runs, on its own
            // calling thread.
            IDiscFormat2DataEventArgs discFormat2DataEventArgs = args as IDiscFormat2DataEventArgs;
            _progressArgs.SetValues(
                discFormat2DataEventArgs.CurrentAction,
                discFormat2DataEventArgs.ElapsedTime,
                discFormat2DataEventArgs.TotalTime,
                discFormat2DataEventArgs.RemainingTime,
                discFormat2DataEventArgs.StartLba,
                discFormat2DataEventArgs.LastWrittenLba,
                discFormat2DataEventArgs.SectorCount
            );

            // Listeners receive the shared _progressArgs instance, not a snapshot of it.
            this.FireProgressEvent(_progressArgs);
        }

        #endregion

        #region Internal Implementation details

        /// <summary>
        /// Indicates whether this is a burnable device
        /// </summary>
        /// <returns>True if we can burn it, otherwise false</returns>
        internal bool IsABurnerDevice()
        {
            return IsABurnerDevice(this.Recorder);
        }

        /// <summary>
        /// Indicates whether this is a burnable device
        /// </summary>
        /// <param name="recorder">IDiscRecorder2 to check if writable</param>
        /// <returns>True if we can burn it, otherwise false</returns>
        internal static bool IsABurnerDevice(IDiscRecorder2 recorder)
        {
            // A drive counts as writable as soon as any one profile is in the list below. A drive
            // reporting only read profiles returns false.
            ProfileType[] supportedProfiles = recorder.SupportedProfiles.ArrayCast<ProfileType>();
            bool isWritable = false;

            foreach (ProfileType type in supportedProfiles)
            {
                if (
                    type == ProfileType.CD_RECORDABLE ||
                    type == ProfileType.CD_REWRITABLE ||
                    type == ProfileType.DDCD_RECORDABLE ||
                    type == ProfileType.DDCD_RECORDABLE ||
                    type == ProfileType.DDCD_REWRITABLE ||
                    type == ProfileType.DVD_PLUS_RW ||
                    type == ProfileType.DVD_PLUS_RW_DUAL ||
                    type == ProfileType.DVD_RAM ||
                    type == ProfileType.DVD_DASH_RW_SEQUENTIAL ||
                    type == ProfileType.DVD_DASH_RECORDABLE ||
                    type == ProfileType.DVD_DASH_REWRITABLE ||
                    type == ProfileType.HD_DVD_RAM ||
                    type == ProfileType.HD_DVD_RECORDABLE ||
                    type == ProfileType.HD_DVD_RECORDABLE ||
                    type == ProfileType.MO_WRITE_ONCE ||
                    type == ProfileType.BD_R_RANDOM_RECORDING ||
                    type == ProfileType.BD_R_SEQUENTIAL ||
                    type == ProfileType.BD_REWRITABLE
                    )
                {
                    isWritable = true;
                    break;
                }
            }

            return isWritable;
        }

        /// <summary>
        /// Retuns the current media associated with the recorder, if any
        /// </summary>
        /// <returns></returns>
        private Imapi2Media GetMedia()
        {
            // The media wrapper is created once per device and then reused for every later call.
            if (this._media == null)
            {
                this._media = new Imapi2Media(this.Recorder);
            }
            return this._media;
        }

        /// <summary>
        /// Sets the Media write speed to the most efficient speed
        /// </summary>
        private void SetMaxWriteSpeed()
        {
            // set max write speed
            uint[] supportedWriteSpeeds = Media.SupportedWriteSpeeds;
            // The largest reported speed wins; for example, {4, 8, 16} gives 16. An empty list
            // leaves 0, and the current write speed stays as it was.
            uint maxWriteSpeed = 0;
            foreach (uint ws in supportedWriteSpeeds)
            {
                if (maxWriteSpeed < ws)
                    maxWriteSpeed = ws;
            }
            if (maxWriteSpeed != 0)
                Media.WriteSpeed = maxWriteSpeed;
        }

        /// <summary>
        /// Gets or constructs a IDiscFormat2Data object according to 
        /// device state and current burner properties
        /// </summary>
        /// <remarks>
        /// Once created, this object is kept until writing process ends.
        /// </remarks>
        /// <returns>a IDiscFormat2Data object for the device's associated media</returns>
        private IDiscFormat2Data GetWriter()
        {
            // The writer is cached until CloseWriter runs, so repeated calls reuse it and the
            // update handler is attached only once.
            if (this._writer == null)
            {
                // Set data writer
                this._writer = this.Media.DataWriter;

                // set a so called "client name" (anyone)
                if (this._writer.ClientName == null)
                    this._writer.ClientName = "__Norvalin__";

                // The speed is set as soon as the writer exists, which is before any image is
                // built or written.
                SetMaxWriteSpeed();

                // Register to receive update
                DiscFormat2Data_Events discFormat2DataEvents = this._writer as DiscFormat2Data_Events;
                this._writerEventHandler = new DiscFormat2Data_EventsHandler(DataWriter_Update);
                // The handler is kept in a field because removal in CloseWriter needs the same
                // delegate instance, which the events provider uses as its key.
                discFormat2DataEvents.Update += this._writerEventHandler;
            }
            return this._writer;
        }

        /// <summary>
        /// Releases the current IDiscFormat2Data writer object, if any
        /// </summary>
        private void CloseWriter()
        {
            if (this._writer != null)
            {
                DiscFormat2Data_Events discFormat2DataEvents = this._writer as DiscFormat2Data_Events;
                if (discFormat2DataEvents != null && _writerEventHandler != null)
                    discFormat2DataEvents.Update -= this._writerEventHandler;

                _writerEventHandler.ReleaseComObject();
                _writer.ReleaseComObject();
                // Clearing the field makes the next GetWriter build a new writer with a new event
                // registration.
                _writer = null;
            }
        }

        /// <summary>
        /// Scans the file system to prepare an IStream for the write process
        /// </summary>
        /// <param name="sourceDirectory">source directory containing files for writing</param>
        /// <param name="includeBaseDirectory">if true, the source directory is it self included
        /// in the path tree, otherwise only it's contents will be imaged</param>
        /// <param name="writer">Get from <see>GetWriter</see>, when the writing proscess is triggered</param>
        /// <param name="multiSession">if true, writer recorder properties regarding free blocks and
        /// multi-sessions are overriden from the writers values </param>
        private IFileSystemImageResult PrepareImageResult(string sourceDirectory, bool includeBaseDirectory, IDiscFormat2Data writer, bool multiSession)
        {
            // Create a file system image
            MsftFileSystemImage fileSystemImage = ComClasses.Create("IMAPI2FS.MsftFileSystemImage", () => new MsftFileSystemImageClass()) as MsftFileSystemImage;

            // Note that we have to do this prior to changing anything else, since being the primary 
            // track, track 1 reflects the value of the property
            // as it currently tracks the media. Once we change anything else, the results will change.
            fileSystemImage.FreeMediaBlocks = writer.FreeSectorsOnMedia;

            // Previous sessions are imported only when multisession is requested and the disc is
            // not blank. A blank disc takes the fresh-image path even when multisession is
            // preferred.
            if (multiSession && !writer.MediaHeuristicallyBlank)
            {

                // If we are doing multisession, see if there are previous sessions on disk and
                // import their file system information.
                fileSystemImage.MultisessionInterfaces = writer.MultisessionInterfaces;
                // The import only works after MultisessionInterfaces has been assigned on the line
                // above.
                fileSystemImage.ImportFileSystem();
            }
            else
            {
                // Set the volume name to the media's volume label, if any.
                if (Media.VolumeLabel != null) fileSystemImage.VolumeName = Media.VolumeLabel;

                // Set the file system we want created on this disc. This is effectively ISO 9660, Joliet,
                // or both (a join of ISO and Joliet files, not a third format). This also locks it in so 
                // neither changing multisession nor merely changing file system settings will affect funtionality.
                fileSystemImage.FileSystemsToCreate = this.FileSystemType;

                // Finally, choose the defaults for this type of media. This will, in fact,
                // choose new defaults based on the media type and the FileSystemsToCreate.
                fileSystemImage.ChooseImageDefaults(this.Recorder);
            }

            // get the root directory and add files to write to disc
            IFsiDirectoryItem root = fileSystemImage.Root as IFsiDirectoryItem;
            // With includeBaseDirectory set, the source folder itself becomes a top-level
            // directory on the disc; otherwise only its contents are added.
            root.AddTree(sourceDirectory, includeBaseDirectory);

            // create the result image object from the file system image
            IFileSystemImageResult result = fileSystemImage.CreateResultImage();
            return result;
        }

        /// <summary>
        /// Internal recording implemented as seperate method for platform consistency
        /// </summary>
        private void RecordDiscInternal()
        {
            // This stays true unless an exception reaches the catch block.
            bool isSuccess = true;
            IFileSystemImageResult fileSystemImageResult = null;
            IStream imageStream = null;

            try
            {
                // Create data writer and the files that we need to write
                IDiscFormat2Data writer = this.GetWriter();
                fileSystemImageResult = this.PrepareImageResult(this._sourceDirectory, this._includeBaseDirectory, writer, this._multiSession);

                // Get the file stream (IStream in this case) containing the files
                imageStream = fileSystemImageResult.ImageStream;

                // notify we are recording
                this._isRecording = true;

                // write files to media
                writer.Write(imageStream);

                // Ejecting happens only after Write returns; if Write throws, the tray stays
                // closed.
                if (this._ejectAfterWriting)
                {
                    // Eject media after writting
                    EjectTray();
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                Exception cddvdEx = ex.Translate();

                // The burner thread has no caller to catch an exception, so the error becomes an
                // event. In synchronous mode it is rethrown, so the finish event is not fired.
                if (this.RunAsync)
                {
                    FireErrorEvent(cddvdEx);
                }
                else
                {
                    throw cddvdEx;
                }
            }
            finally
            {
                // Release the *IStream* file stream from it's resources
                this._isRecording = false;
                // The recording flag is cleared and the COM objects are released on both success
                // and failure.
                imageStream.ReleaseComObject();

                // Release the *IFileSystemImageResult* object
                fileSystemImageResult.ReleaseComObject();

                // The writer is released after every burn, so the next RecordDisc starts with a
                // new writer.
                this.CloseWriter();
            }

            // Notify that we are done burning
            FireFinishEvent(isSuccess);
        }

        #endregion
    }

    /// <summary>
    /// Sink helper forwarding the writer's update events to a delegate
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class DiscFormat2Data_SinkHelper : DDiscFormat2DataEvents
    {
        private int m_dwCookie;
        private DiscFormat2Data_EventsHandler m_UpdateDelegate;

        /// <summary>
        /// This helper is the COM event sink that is advised on the connection point. It forwards
        /// each Update call to the wrapped delegate.
        /// </summary>
        public DiscFormat2Data_SinkHelper(DiscFormat2Data_EventsHandler eventHandler)
        {
            if (eventHandler == null)
                throw new ArgumentNullException("Delegate (callback function) cannot be null");

            // The cookie stays 0 until Advise returns the registration id that Unadvise needs
            // later.
            m_dwCookie = 0;
            m_UpdateDelegate = eventHandler;
        }

        public void Update([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In, MarshalAs(UnmanagedType.IDispatch)] object args)
        {
            m_UpdateDelegate(sender, args);
        }

        #region Sink helper properties

        public int Cookie
        {
            get { return m_dwCookie; }
            set { m_dwCookie = value; }
        }

        public DiscFormat2Data_EventsHandler UpdateDelegate
        {
            get { return m_UpdateDelegate; }
            set { m_UpdateDelegate = value; }
        }
        #endregion
    }

    /// <summary>
    /// Event delegate for the data written progress
    /// </summary>
    public delegate void DiscFormat2Data_EventsHandler([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In, MarshalAs(UnmanagedType.IDispatch)] object args);

    /// <summary>
    /// Handles interactions with writer events
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class DiscFormat2Data_EventsProvider : DiscFormat2Data_Events, IDisposable
    {
        private Hashtable m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// The object passed in must implement IConnectionPointContainer. The connection point for
        /// DDiscFormat2DataEvents is looked up once, here.
        /// </summary>
        public DiscFormat2Data_EventsProvider(object pointContainer)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    m_aEventSinkHelpers = new Hashtable();

                    Guid iid_ISampleEvents = typeof(DDiscFormat2DataEvents).GUID;
                    IConnectionPointContainer cpc = pointContainer as IConnectionPointContainer;
                    cpc.FindConnectionPoint(ref iid_ISampleEvents, out m_ConnectionPoint);
                }
            }
        }

        #region DiscFormat2Data_EventsHandler Members

        public event DiscFormat2Data_EventsHandler Update
        {
            add
            {
                lock (this)
                {
                    // Every add creates a new sink and a new Advise registration. The table is
                    // keyed by delegate, so adding the same delegate twice makes Hashtable.Add
                    // throw.
                    DiscFormat2Data_SinkHelper helper = new DiscFormat2Data_SinkHelper(value);

                    // QI for callback interface
                    int dwCookie = -1;
                    m_ConnectionPoint.Advise(helper, out dwCookie);

                    // set cookie and add to collection
                    helper.Cookie = dwCookie;
                    m_aEventSinkHelpers.Add(helper.UpdateDelegate, helper);
                }
            }
            remove
            {
                lock (this)
                {
                    // Removing a delegate that was never added does nothing.
                    DiscFormat2Data_SinkHelper helper = m_aEventSinkHelpers[value] as DiscFormat2Data_SinkHelper;

                    if (helper != null)
                    {
                        m_ConnectionPoint.Unadvise(helper.Cookie);
                        m_aEventSinkHelpers.Remove(helper.UpdateDelegate);
                    }
                }
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// If Dispose was not called, the finalizer still unadvises the remaining sinks.
        /// </summary>
        ~DiscFormat2Data_EventsProvider()
        {
            this.Cleanup();
        }
        #endregion

        /// <summary>
        /// Disconnects the event handler (remove callbacks)
        /// </summary>
        private void Cleanup()
        {
            lock (this)
            {
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        // Each registered sink is unadvised before the table is cleared and the
                        // connection point is released.
                        foreach (DiscFormat2Data_SinkHelper helper in m_aEventSinkHelpers.Values)
                        {
                            m_ConnectionPoint.Unadvise(helper.Cookie);
                        }

                        m_aEventSinkHelpers.Clear();
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                    }
                }
                catch (SynchronizationLockException)
                {
                    return;
                }
            }
        }
    }
}
