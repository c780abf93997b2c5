using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// Signals that burning has finished.
    /// </summary>
    public delegate void CddvdFinishedEventHandler(bool succeeded);

    /// <summary>
    /// Provides information about a burning error.
    /// </summary>
    public delegate void CddvdErrorEventHandler(System.Exception ex);

    /// <summary>
    /// Provides information about the device <i>Burn</i> progress.
    /// </summary>
    /// <remarks>
    /// If invoking <see>IDevice.WriteMedia</see> you can register
    /// to the ProgressEvent to get status and informations about the burning process.
    /// </remarks>
    public delegate void CddvdProgressEventHandler(CddvdProgressEventArgs ea);

    /// <summary>
    /// The device <i>Burner</i> provides <see>Burn</see> capabilities and
    /// allows registering to several events to get information about the burning process.
    /// </summary>
    public interface IDevice : IDisposable
    {
        /// <summary>
        /// Initializes multi file copying operation.
        /// </summary>
        /// <param name="folder">Specifies the folder where files to write are located.</param>
        /// <param name="includeBaseDirectory">If this value is <i>true</i> the complete directory
        /// structure is copied. Otherwise if the value is <i>false</i> only the child directory structure is
        /// included.
        /// <remarks>
        /// <p>Imagine the folder passed to the <paramref name="folder">folder</paramref> parameter is <i>c:\Temp\Source</i>
        /// and there's a file called <i>file.txt</i>.
        /// That leads to the following difference if <paramref name="includeBaseDirektory"/> is true or false:</p>
        ///	<p>The flag is false by default.</p>
        ///	<p>Value is <see langword="true"/>: Root directory of CDROM contains directory 'Source' with file 'file.txt'.</p>
        ///	<p>Value is <see langword="false"/>: Root directory of CDROM contains file 'file.txt'.</p></remarks></param>
        /// </param>
        /// <param name="preferMultisession">True if you want to append media on the CD/DVD.</param>
        /// <param name="verifyAfter">If this flag is true, the data is read again after write and is checked. </param>
        /// <param name="ejectAfter">Ejects the media after writing has finished.</param>
        void RecordDisc(string sourceDirectory, bool includeBaseDirectory, bool preferMultisession, bool verifyAfter, bool ejectAfter);
        
        /// <summary>
        /// Releases device lock.
        /// </summary>
        void ReleaseLock();

        /// <summary>
        /// Acquires device lock.
        /// </summary>
        /// <param name="force">Passes true if you want to claim ejecting media device after other lockers timeout.</param>
        void AcquireLock(bool force, string whoIsLocking);

        /// <summary>
        /// Shows the pass-to-console string if device is recording otherwise an empty string.
        /// </summary>
        string LockedBy { get; }

        /// <summary>
        /// Cancels the burn process.
        /// </summary>
        void CancelWrite();

        /// <summary>
        /// Determines if device is recording.
        /// </summary>
        bool IsRecording { get; }

        /// <summary>
        /// Ejects the tray.
        /// </summary>
        void EjectTray();

        /// <summary>
        /// Closes the tray.
        /// </summary>
        void CloseTray();

        /// <summary>
        /// Provides a list of profile types that are supported by this device.
        /// </summary>
        MediaType[] SupportedMediaTypes { get; }

        /// <summary>
        /// Returns true if this devices supports DVD writing.
        /// </summary>
        bool SupportsDVD { get; }

        /// <summary>
        /// Represents a list of supported file system types.
        /// </summary>
        FileSystemType[] SupportedFileSystemTypes { get; }

        /// <summary>
        /// Represents a currently selected file system type.
        /// </summary>
        FileSystemType FileSystemType { get; set; }

        /// <summary>
        /// Represents a list of supported media types.
        /// </summary>
        ProfileType[] SupportedProfileTypes { get; }

        /// <summary>
        /// Represents the profile type to write.
        /// </summary>
        ProfileType ProfileType { get; set; }

        /// <summary>
        /// Returns media related information.
        /// </summary>
        IMedia MediaInfo { get; }

        /// <summary>
        /// If value is set to <i>true</i> a simulation instead of a writing operation is done.
        /// </summary>
        bool Simulate { get; set; }

        /// <summary>
        /// If value is set to <i>true</i> burning will run asynchronously.
        /// </summary>
        bool RunAsync { get; set; }

        /// <summary>
        /// Returns the device mount point.
        /// </summary>
        string MountPoint { get; }

        /// <summary>
        /// Returns the product id.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Returns the unique id.
        /// </summary>
        string UniqueId { get; }

        /// <summary>
        /// Returns the printable id.
        /// </summary>
        string PrintableId { get; }

        /// <summary>
        /// Determines if device is supported by .NET Cddvd.
        /// Currently unsupported devices are never returned by <c>GetBurnerDevices()</c>.
        /// </summary>
        bool DeviceSupported { get; }

        /// <summary>
        /// Occurs when an error is signaled.
        /// </summary>
        event CddvdErrorEventHandler Error;

        /// <summary>
        /// Occurs when burning has finished.
        /// </summary>
        event CddvdFinishedEventHandler BurnFinished;

        /// <summary>
        /// Occurs when burning has progressed. Registered listeners are fired
        /// even if <see>RunAsync</see> is set to false.
        /// </summary>
        event CddvdProgressEventHandler BurnProgress;
    }

    /// <summary>
    /// Burns OS-dependant the DVD/CD drive.
    /// </summary>
    public abstract class CddvdDevice : IDevice
    {
        #region const
        /// <summary>
        /// If COMException.ErrorCode returns S_OK the method has succeeded.
        /// </summary>
        public const uint S_OK = 0;
        #endregion

        #region priv-fields
        /// <summary>
        /// A one-slot array whose only element is the default MediaType value.
        /// </summary>
        MediaType[] _mediaTypesSupported = new MediaType[1];
        IMedia _mediaInfo = null;

        FileSystemType[] _fsTypesSupported = { FileSystemType.ISO9660 };
        FileSystemType _fsType = FileSystemType.ISO9660;

        ProfileType[] _profileTypesSupported;
        ProfileType _profileType;

        /// <summary>
        /// -1 is the initial value of both the speed and the single supported speed.
        /// </summary>
        int _speed = -1;
        int[] _speedSupported = { -1 };

        bool _simulate = false;
        /// <summary>
        /// Burning runs asynchronously unless a caller turns it off.
        /// </summary>
        bool _runAsync = true;

        // Unauthorized access possible, we better flag device
        bool _deviceSupported = true;

        string _uniqueId;
        string _mountPoint;
        string _productId;
        #endregion

        #region cddvd events
        private CddvdErrorEventHandler evError;
        public virtual event CddvdErrorEventHandler Error
        {
            // Synchronized accessors lock on this instance so concurrent subscribers don't lose
            // handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.evError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.evError -= value;
            }
        }

        private CddvdProgressEventHandler evProgress;
        public virtual event CddvdProgressEventHandler BurnProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.evProgress += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.evProgress -= value;
            }
        }

        private CddvdFinishedEventHandler evFinished;
        public virtual event CddvdFinishedEventHandler BurnFinished
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.evFinished += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.evFinished -= value;
            }
        }
        #endregion

        #region IDevice Members

        /// <summary>
        /// Returns true if device is recording.
        /// </summary>
        public abstract bool IsRecording { get; }

        /// <summary>
        /// Cancels the burn process.
        /// </summary>
        public abstract void CancelWrite();

        /// <summary>
        /// Ejects the tray.
        /// </summary>
        /// <remarks>Does not raise Error or IsRecording.</remarks>
        public abstract void EjectTray();

        /// <summary>
        /// Closes the tray.
        /// </summary>
        /// <remarks>Does not raise Error or IsRecording.</remarks>
        public abstract void CloseTray();

        /// <summary>
        /// Disposes all resources.
        /// </summary>
        public virtual void Dispose()
        {
            // dispose media object
            if (_mediaInfo != null)
                _mediaInfo.Dispose();
        }

        #endregion

        #region EventInvokerHelpers

        /// <summary>
        /// Raises the BurnFinished event.
        /// </summary>
        /// <param name="succeed">Specifies if divece could be written without errors.</param>
        protected virtual void FireFinishEvent(bool succeed)
        {
            // Handlers run on the thread that raises the event, which may be a driver callback
            // thread when burning asynchronously.
            if (evFinished != null)
            {
                evFinished(succeed);
            }
        }

        /// <summary>
        /// Raises the BurnProgress event.
        /// </summary>
        /// <param name="ea">Progress Eventargs.</param>
        protected virtual void FireProgressEvent(CddvdProgressEventArgs ea)
        {
            if (evProgress != null)
            {
                evProgress(ea);
            }
        }

        /// <summary>
        /// Raises the Error event.
        /// </summary>
        /// <param name="ex">Exception object.</param>
        protected virtual void FireErrorEvent(System.Exception ex)
        {
            if (evError != null)
            {
                evError(ex);
            }
        }
        #endregion

        #region IDevice Members
        /// <summary>
        /// Returns true if this device supports DVD writing.
        /// </summary>
        public virtual bool SupportsDVD
        {
            get
            {
                bool ret = false;

                foreach (MediaType mt in SupportedMediaTypes)
                {
                    // Two enum ranges count as DVD, so the MediaType member order must keep these
                    // range bounds valid.
                    if ((mt >= MediaType.DVDROM && mt <= MediaType.DVDDASHR_DUALLAYER) ||
                        (mt >= MediaType.DVDPLUSRW_DUALLAYER && mt <= MediaType.HDDVDRAM)
                        )
                    {
                        ret = true;
                        break;
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Returns the device id.
        /// </summary>
        public virtual string UniqueId
        {
            get { return _uniqueId; }
            internal set { _uniqueId = value; }
        }

        /// <summary>
        /// Returns the device mount point.
        /// </summary>
        public virtual string MountPoint
        {
            get { return _mountPoint; }
            internal set { _mountPoint = value; }
        }

        /// <summary>
        /// Returns the device vendor product identifier.
        /// </summary>
        public virtual string ProductId
        {
            get { return _productId; }
            internal set { _productId = value; }
        }

        /// <summary>
        /// Returns id consisting of MountPoint and ProductId
        /// </summary>
        /// <remarks>Useful for gui purpose.</remarks>
        public virtual string PrintableId
        {
            get
            {
                // Example: mount point E: and product X give "E: (X)".
                return string.Format("{0} ({1})", this.MountPoint, this.ProductId);
            }
        }

        public override string ToString()
        {
            return PrintableId;
        }

        /// <summary>
        /// Represents a list of supported file system types.
        /// </summary>
        public virtual FileSystemType[] SupportedFileSystemTypes
        {
            get { return _fsTypesSupported; }
            internal set { _fsTypesSupported = value; }
        }

        public virtual FileSystemType FileSystemType
        {
            get { return _fsType; }
            set { _fsType = value; }
        }

        /// <summary>
        /// Represents a list of supported media types.
        /// </summary>
        public virtual ProfileType[] SupportedProfileTypes
        {
            get { return _profileTypesSupported; }
            internal set { _profileTypesSupported = value; }
        }

        public virtual ProfileType ProfileType
        {
            get { return _profileType; }
            set
            {
                bool found = false;

                // Throws NullReferenceException if SupportedProfileTypes was never assigned.
                foreach (ProfileType pt in this.SupportedProfileTypes)
                {
                    if (pt == value)
                    {
                        found = true;
                        break;
                    }
                }

                // Only values listed in SupportedProfileTypes are accepted.
                if (!found)
                    throw new CddvdException("The specified profile is not supported.", null);

                _profileType = value;
            }
        }

        /// <summary>
        /// Media related information.
        /// </summary>
        public virtual IMedia MediaInfo
        {
            get { return _mediaInfo; }
            internal set { _mediaInfo = value; }
        }

        /// <summary>
        /// Write without performing actual write.
        /// </summary>
        public virtual bool Simulate
        {
            get { return _simulate; }
            set { _simulate = value; }
        }

        /// <summary>
        /// If enabled device is written asycnchronous 
        /// and 0BurnProgress/0BurnFinished events are signaled, otherwise synchronous.
        /// </summary>
        public virtual bool RunAsync
        {
            get { return _runAsync; }
            set { _runAsync = value; }
        }

        /// <summary>
        //  Initializes multi file copying operation.
        /// </summary>
        /// <param name="folder">Specifies the folder where files to write are located.</param>
        public virtual void RecordDisc(string folder, bool preferMultisession, bool ejectAfter)
        {
            // Defaults: base directory not included and no verification.
            RecordDisc(folder, false, preferMultisession, false, ejectAfter);
        }

        /// <summary>
        //  Initializes multi file copying operation.
        /// </summary>
        /// <param name="folder">Specifies the folder where files to write are located.</param>
        public virtual void RecordDisc(string folder, bool preferMultisession)
        {
            // Ejects after writing by default.
            RecordDisc(folder, preferMultisession, true);
        }

        /// <summary>
        //  Initializes multi file copying operation.
        /// </summary>
        /// <param name="folder">Specifies the folder where files to write are located.</param>
        public virtual void RecordDisc(string folder)
        {
            // Prefers multisession by default.
            RecordDisc(folder, true);
        }

        /// <summary>
        /// Initializes multi file copying operation.
        /// </summary>
        /// <param name="folder">Specifies the folder where files to write are located.</param>
        /// <param name="includeBaseDirectory">If this value is <i>true</i> the complete directory
        /// structure is copied. Otherwise if the value is <i>false</i> only the child directory structure is
        /// included.
        /// <remarks>
        /// <p>Imagine the folder passed to the <paramref name="folder">folder</paramref> parameter is <i>c:\Temp\Source</i>
        /// and there's a file called <i>file.txt</i>.
        /// That leads to the following difference if <paramref name="includeBaseDirektory"/> is true or false:</p>
        ///	<p>The flag is false by default.</p>
        ///	<p>Value is <see langword="true"/>: Root directory of CDROM contains directory 'Source' with file 'file.txt'.</p>
        ///	<p>Value is <see langword="false"/>: Root directory of CDROM contains file 'file.txt'.</p></remarks></param>
        /// </param>
        /// <param name="preferMultisession">True if you want to append media on the CD/DVD.</param>
        /// <param name="ejectAfter">Ejects the media after writing has finished.</param>
        public abstract void RecordDisc(string sourceDirectory, bool includeBaseDirectory, bool preferMultisession, bool verifyAfter, bool ejectAfter);

        /// <summary>
        /// Acquires a lock to the recorder resource. If <i>force</i> is set to true and someone else
        /// has already obtained a lock, this function will wait until the lock is released or has run into a time-out.
        /// </summary>
        /// <param name="force">Set to true if you want to acquire a lock after waiting. If lock is freed otherwise, lock will be claimed if possible.</param>
        public abstract void AcquireLock(bool force, string whoIsLocking);

        /// <summary>
        /// Releases the lock on this device object.
        /// </summary>
        public abstract void ReleaseLock();

        /// <summary>
        /// Component-Internal usage.
        /// If not Hashtable is empty property returns a pass-to-console string formatted
        /// stating at what time the device was locked.
        /// If no device is locked, it throws a System.InvalidOperationException.
        /// </summary>
        public abstract string LockedBy { get; }

        /// <summary>
        /// Provides a list of supported profile types.
        /// </summary>
        public abstract MediaType[] SupportedMediaTypes { get; }

        /// <summary>
        /// Returns true if device is supported!
        /// </summary>
        public virtual bool DeviceSupported
        {
            // Stays true unless set internally.
            get { return _deviceSupported; }
            internal set { _deviceSupported = value; }
        }

        #endregion
    }
}
