using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace norvaLin.Utilities.CDBurn
{
    /// <summary>
    /// Media flags of the burner's current disc (IMAPI v1 MEDIA_* flags).
    /// </summary>
    public class MediaInfo
    {
        const int MEDIA_BLANK = 0x1;
        const int MEDIA_RW = 0x2;
        const int MEDIA_WRITABLE = 0x4;
        const int MEDIA_FORMAT_UNUSABLE_BY_IMAPI = 0x8;

        readonly int _flags;

        internal MediaInfo(int flags) { _flags = flags; }

        public bool Blank { get { return (_flags & MEDIA_BLANK) != 0; } }
        /// <summary>
        /// True when either flag is set, so 0x2 alone or 0x4 alone both give true.
        /// </summary>
        public bool Writable { get { return (_flags & (MEDIA_RW | MEDIA_WRITABLE)) != 0; } }
        /// <summary>
        /// Flags of 0 give Usable true while Blank and Writable are false.
        /// </summary>
        public bool Usable { get { return (_flags & MEDIA_FORMAT_UNUSABLE_BY_IMAPI) == 0; } }
    }

    /// <summary>
    /// Burns folders onto CD through IMAPI v1 (the Joliet disc master and its recorders).
    /// </summary>
    public class CDBurn : IDiscMasterProgressEvents
    {
        const uint STGM_READWRITE = 0x2;
        const uint STGM_SHARE_EXCLUSIVE = 0x10;
        const uint STGM_CREATE = 0x1000;
        const uint STGM_DELETEONRELEASE = 0x4000000;
        const uint PRSPEC_LPWSTR = 0;
        const ushort VT_I4 = 3;
        const ushort VT_BSTR = 8;
        const int BLOCK_SIZE = 2048;

        IDiscMaster _discMaster;
        IJolietDiscMaster _joliet;
        IDiscRecorder _recorder;
        IntPtr _cookie;
        string _burnerDrive;
        volatile bool _cancel;
        volatile bool _isBurning;

        public event NotifyCDProgress AddProgress;
        public event NotifyEstimatedTime PreparingBurn;
        public event NotifyCDProgress BlockProgress;
        public event NotifyEstimatedTime ClosingDisc;
        public event NotifyCompletionStatus BurnComplete;
        public event NotifyException ExceptionHandler;

        /// <summary>
        /// Opens the disc master, makes Joliet its active format and registers this object for
        /// progress callbacks, in that order. AddData and VolumeName need the Joliet format, and
        /// the cookie is kept for ProgressUnadvise in CloseDiscMaster.
        /// </summary>
        public CDBurn()
        {
            _discMaster = (IDiscMaster)new MSDiscMasterObj();
            _discMaster.Open();
            // The IID comes from the Guid attribute on the IJolietDiscMaster declaration.
            Guid jolietIid = typeof(IJolietDiscMaster).GUID;
            object format;
            _discMaster.SetActiveDiscMasterFormat(ref jolietIid, out format);
            _joliet = (IJolietDiscMaster)format;
            _discMaster.ProgressAdvise(this, out _cookie);
        }

        /// <summary>
        /// Paths of all recorders the disc master knows.
        /// </summary>
        public ArrayList RecorderDrives
        {
            get
            {
                // The recorders are enumerated afresh on every read, so each read returns a new
                // list.
                ArrayList drives = new ArrayList();
                foreach (IDiscRecorder recorder in Recorders())
                {
                    string path;
                    recorder.GetPath(out path);
                    drives.Add(path);
                }
                return drives;
            }
        }

        /// <summary>
        /// The recorder (by its path) that burns; setting it makes it the active recorder.
        /// </summary>
        public string BurnerDrive
        {
            // Null until set. Eject, ProductID, RecorderType, the speeds, MediaInfo and
            // FreeDiscSpace use the recorder chosen here and fail before one is set.
            get { return _burnerDrive; }
            set
            {
                // Matching ignores case. On no match nothing changes, and the previous recorder
                // stays active.
                foreach (IDiscRecorder recorder in Recorders())
                {
                    string path;
                    recorder.GetPath(out path);
                    if (string.Equals(path, value, StringComparison.OrdinalIgnoreCase))
                    {
                        _discMaster.SetActiveDiscRecorder(recorder);
                        _recorder = recorder;
                        _burnerDrive = value;
                        return;
                    }
                }
                throw new ArgumentException("No recorder at " + value);
            }
        }

        public void CloseDiscMaster()
        {
            // A second call returns here, so closing twice is allowed. After closing, the members
            // that use the disc master fail.
            if (_discMaster == null)
                return;
            _discMaster.ProgressUnadvise(_cookie);
            _discMaster.Close();
            SystemUtils.ReleaseComObject(_discMaster);
            _discMaster = null;
        }

        /// <summary>
        /// Stages a folder's files for the next burn; a non-empty baseDir puts them under that folder
        /// on the disc.
        /// </summary>
        public void AddFolder(string folder, string baseDir)
        {
            IStorage root;
            // A null name gives a temporary docfile, and DELETEONRELEASE removes it once it is
            // released.
            Ole32.StgCreateDocfile(null, STGM_CREATE | STGM_READWRITE | STGM_SHARE_EXCLUSIVE | STGM_DELETEONRELEASE, 0, out root);

            IStorage target = root;
            if (!string.IsNullOrEmpty(baseDir))
                root.CreateStorage(baseDir, STGM_CREATE | STGM_READWRITE | STGM_SHARE_EXCLUSIVE, 0, 0, out target);

            AddDirectoryToStorage(folder, target);
            // The root is committed before AddData so the staged streams are part of what IMAPI
            // reads.
            root.Commit(0);
            // An overwrite flag of 1 lets a file replace one of the same name staged earlier.
            _joliet.AddData(root, 1);
        }

        /// <summary>
        /// Files go first, then each subfolder recursively. An empty folder gives an empty storage.
        /// Names on the disc are the last path part only.
        /// </summary>
        void AddDirectoryToStorage(string folder, IStorage storage)
        {
            foreach (string file in Directory.GetFiles(folder))
            {
                IStream stream;
                storage.CreateStream(Path.GetFileName(file), STGM_CREATE | STGM_READWRITE | STGM_SHARE_EXCLUSIVE, 0, 0, out stream);
                // Each Read fills at most 64 KB, and only the bytes actually read are written.
                byte[] buffer = new byte[64 * 1024];
                using (FileStream fs = File.OpenRead(file))
                {
                    int read;
                    while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                        stream.Write(buffer, read, IntPtr.Zero);
                }
                // Each stream is committed before it is released, so its bytes stay in the
                // storage.
                stream.Commit(0);
                SystemUtils.ReleaseComObject(stream);
            }
            foreach (string dir in Directory.GetDirectories(folder))
            {
                IStorage sub;
                storage.CreateStorage(Path.GetFileName(dir), STGM_CREATE | STGM_READWRITE | STGM_SHARE_EXCLUSIVE, 0, 0, out sub);
                AddDirectoryToStorage(dir, sub);
                // A sub-storage is committed only after all its contents were added.
                sub.Commit(0);
            }
        }

        /// <summary>
        /// Burns what was added; asynchronously on its own thread, where failures go to ExceptionHandler.
        /// </summary>
        public void RecordDisc(bool simulate, bool ejectAfterBurn, bool async)
        {
            // Cleared first so that a Cancel left over from an earlier burn does not stop this
            // one.
            _cancel = false;
            // Synchronous burns let exceptions reach the caller.
            if (!async)
            {
                Record(simulate, ejectAfterBurn);
                return;
            }

            Thread thread = new Thread(delegate ()
            {
                try
                {
                    Record(simulate, ejectAfterBurn);
                }
                catch (Exception ex)
                {
                    // With no handler subscribed, the exception is dropped.
                    if (ExceptionHandler != null)
                        ExceptionHandler(this, ex.Translate());
                }
            });
            // A background thread does not keep the process alive while burning.
            thread.IsBackground = true;
            thread.Start();
        }

        void Record(bool simulate, bool ejectAfterBurn)
        {
            _isBurning = true;
            try
            {
                _discMaster.RecordDisc(simulate, ejectAfterBurn);
            }
            finally
            {
                // Cleared even when the burn throws.
                _isBurning = false;
            }
        }

        /// <summary>
        /// Asks the running burn to stop (answered through QueryCancel).
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        public bool IsBurning
        {
            get { return _isBurning; }
        }

        public void Eject()
        {
            // Exclusive access is released in finally even if the eject throws. MediaInfo and
            // FreeDiscSpace bracket their queries the same way.
            _recorder.OpenExclusive();
            try { _recorder.Eject(); }
            finally { _recorder.Close(); }
        }

        public string ProductID
        {
            get
            {
                string vendor = null, product = null, revision = null;
                _recorder.GetDisplayNames(ref vendor, ref product, ref revision);
                // A null product name stays null; otherwise surrounding spaces are trimmed.
                return product == null ? null : product.Trim();
            }
        }

        public RecorderType RecorderType
        {
            get
            {
                int type;
                _recorder.GetRecorderType(out type);
                // The raw type code is cast, so a value the enum lacks passes through unchanged.
                return (RecorderType)type;
            }
        }

        public uint MaxWriteSpeed
        {
            // ReadProperty throws InvalidOperationException when the recorder does not report the
            // property.
            get { return (uint)ReadProperty(RecorderProperties(), "MaxWriteSpeed").intVal; }
        }

        public uint WriteSpeed
        {
            get { return (uint)ReadProperty(RecorderProperties(), "WriteSpeed").intVal; }
        }

        public MediaInfo MediaInfo
        {
            get
            {
                int type, flags;
                _recorder.OpenExclusive();
                try { _recorder.QueryMediaType(out type, out flags); }
                finally { _recorder.Close(); }
                return new MediaInfo(flags);
            }
        }

        public long FreeDiscSpace
        {
            get
            {
                byte sessions, lastTrack;
                uint start, nextWritable, freeBlocks;
                _recorder.OpenExclusive();
                try { _recorder.QueryMediaInfo(out sessions, out lastTrack, out start, out nextWritable, out freeBlocks); }
                finally { _recorder.Close(); }
                // The cast to long comes before multiplying, so large block counts cannot
                // overflow. For example, 359,847 free blocks give 736,966,656 bytes.
                return (long)freeBlocks * BLOCK_SIZE;
            }
        }

        /// <summary>
        /// The Joliet volume name of the disc to burn.
        /// </summary>
        public string VolumeName
        {
            get
            {
                IPropertyStorage props;
                _joliet.GetJolietProperties(out props);
                PropVariant v = ReadProperty(props, "VolumeName");
                // A missing or non-string name gives null.
                return v.vt == VT_BSTR ? Marshal.PtrToStringBSTR(v.ptr) : null;
            }
            set
            {
                IPropertyStorage props;
                _joliet.GetJolietProperties(out props);
                PropVariant v = new PropVariant();
                v.vt = VT_BSTR;
                // The BSTR and the name are freed in finally after SetJolietProperties, whether or
                // not it throws.
                v.ptr = Marshal.StringToBSTR(value);
                IntPtr name = Marshal.StringToCoTaskMemUni("VolumeName");
                try
                {
                    // One property, given by name. 2 is the lowest id that may be assigned to a
                    // newly named property.
                    props.WriteMultiple(1, new PropSpec[] { new PropSpec { ulKind = PRSPEC_LPWSTR, lpwstr = name } }, new PropVariant[] { v }, 2);
                    _joliet.SetJolietProperties(props);
                }
                finally
                {
                    Marshal.FreeCoTaskMem(name);
                    Marshal.FreeBSTR(v.ptr);
                }
            }
        }

        /// <summary>
        /// Reads one recorder at a time until Next returns anything but S_OK or fetches none. The
        /// results are gathered into a list so callers can loop over it more than once.
        /// </summary>
        IEnumerable Recorders()
        {
            IEnumDiscRecorders recorders;
            _discMaster.EnumDiscRecorders(out recorders);
            ArrayList list = new ArrayList();
            IDiscRecorder recorder;
            uint fetched;
            while (recorders.Next(1, out recorder, out fetched) == 0 && fetched == 1)
                list.Add(recorder);
            return list;
        }

        IPropertyStorage RecorderProperties()
        {
            IPropertyStorage props;
            _recorder.GetRecorderProperties(out props);
            return props;
        }

        static PropVariant ReadProperty(IPropertyStorage props, string name)
        {
            IntPtr namePtr = Marshal.StringToCoTaskMemUni(name);
            try
            {
                PropVariant[] values = new PropVariant[1];
                props.ReadMultiple(1, new PropSpec[] { new PropSpec { ulKind = PRSPEC_LPWSTR, lpwstr = namePtr } }, values);
                // Only VT_I4 and VT_BSTR count as present. An empty value from an unknown name, or
                // any other type, throws.
                if (values[0].vt != VT_I4 && values[0].vt != VT_BSTR)
                    throw new InvalidOperationException("Property " + name + " is not available.");
                return values[0];
            }
            finally
            {
                Marshal.FreeCoTaskMem(namePtr);
            }
        }

        #region IDiscMasterProgressEvents
        /// <summary>
        /// IMAPI polls this during a burn; the answer is the Cancel flag.
        /// </summary>
        void IDiscMasterProgressEvents.QueryCancel(out bool pbCancel) { pbCancel = _cancel; }
        /// <summary>
        /// Notifications without an event of their own are ignored.
        /// </summary>
        void IDiscMasterProgressEvents.NotifyPnPActivity() { }
        void IDiscMasterProgressEvents.NotifyAddProgress(int nCompletedSteps, int nTotalSteps) { if (AddProgress != null) AddProgress(nCompletedSteps, nTotalSteps); }
        void IDiscMasterProgressEvents.NotifyBlockProgress(int nCompleted, int nTotal) { if (BlockProgress != null) BlockProgress(nCompleted, nTotal); }
        void IDiscMasterProgressEvents.NotifyTrackProgress(int nCurrentTrack, int nTotalTracks) { }
        void IDiscMasterProgressEvents.NotifyPreparingBurn(int nEstimatedSeconds) { if (PreparingBurn != null) PreparingBurn(nEstimatedSeconds); }
        void IDiscMasterProgressEvents.NotifyClosingDisc(int nEstimatedSeconds) { if (ClosingDisc != null) ClosingDisc(nEstimatedSeconds); }
        /// <summary>
        /// status is the burn's HRESULT, passed on unchanged.
        /// </summary>
        void IDiscMasterProgressEvents.NotifyBurnComplete(uint status) { if (BurnComplete != null) BurnComplete(status); }
        void IDiscMasterProgressEvents.NotifyEraseComplete(uint status) { }
        #endregion
    }
}
