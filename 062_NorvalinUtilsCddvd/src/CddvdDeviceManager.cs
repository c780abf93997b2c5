using System;
using System.Collections.Generic;
using System.Collections;
using Norvalin.Utils.Cddvd.Properties;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// References the Disc Master to the Disc Recorder objects.
    /// </summary>
    public class CddvdDeviceManager : IDisposable
    {
        /// <summary>
        /// Returns true if the MSDN guidelines should be followed.
        /// </summary>
        public static bool UseOSDefaultAPI = true;

        /// <summary>
        /// Chosen once in the constructor; later changes to UseOSDefaultAPI do not affect an
        /// existing manager.
        /// </summary>
        IDeviceManager _manager = null;
  
        /// <summary>
        /// Initializes a new object reference to the Disc Master and populates the ArrayList of available Disc Recorders.
        /// </summary>
        public CddvdDeviceManager()
        {
            // UseOSDefaultAPI is read only here, so it must be set before the manager is
            // constructed.
            _manager = UseOSDefaultAPI ? CreateOSDefaultDeviceManager() : CreateBestPossibleDeviceManager();
        }

        /// <summary>
        /// Returns the available CD Burn devices.
        /// </summary>
        public IDevice[] BurnerDevices
        {
            get { return _manager.BurnerDevices; }
        }

        /// <summary>
        /// Returns a writable device.
        /// </summary>
        /// <returns>Returns null if not found.</returns>
        public IDevice GetPreferedDevice()
        {
            // Reading BurnerDevices may enumerate drives on first access; both managers cache the
            // result afterwards.
            if (BurnerDevices.Length == 0)
                throw new CddvdException(Tr.NoCDRWDeviceAvailable);

            IDevice selectedDevice = null;
            List<IDevice> rwDevices = new List<IDevice>();

            // create list of prefered devices
            foreach (IDevice device in BurnerDevices)
            {
                // Reading media can throw for an empty tray or a busy drive; such a drive is
                // skipped rather than aborting the search.
                try
                {
                    IMedia media = device.MediaInfo;
                    if (media.IsSupported &&
                        media.IsBlank)
                        rwDevices.Add(device);
                }
                catch
                { }
            }

            // add other devices if not found
            if (rwDevices.Count == 0)
            {
                // With no blank supported media anywhere, every burner stays a candidate so a
                // drive is still suggested.
                foreach (IDevice device in BurnerDevices)
                {
                    rwDevices.Add(device);
                }
            }

            // select device with greatest media type
            MediaType mt = MediaType.Unknown;
            // Picks the device whose highest MediaType enum value is largest; on a tie the earlier
            // device in the list wins.
            foreach (IDevice device in rwDevices)
            {
                MediaType cur = MediaType.Unknown;

                // find greatest media type enum of device
                foreach (MediaType type in device.SupportedMediaTypes)
                {
                    if (type > cur)
                        cur = type;
                }

                // A device whose types are all Unknown, or that lists none, is never selected, so
                // the result can be null even though drives exist.
                if (cur > mt)
                {
                    selectedDevice = device;
                    mt = cur;
                }
            }

            // Null when no candidate reports a MediaType above Unknown.
            return selectedDevice;
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
           if (_manager != null) _manager.Dispose();
        }

        /// <summary>
        /// Checkf if OS is a main-Vista edition.
        /// </summary>
        private IDeviceManager CreateOSDefaultDeviceManager()
        {
            IDeviceManager manager = null;
            // Major version 6 and above takes IMAPI v2, older systems take IMAPI v1.
            int major = (int)Environment.OSVersion.Version.Major;

            // default IMAPI v2?
            if (major >= 6)
                manager = new Imapi2DeviceManager();
            else
                manager = new Imapi1DeviceManager();

            return manager;
        }

        /// <summary>
        /// Creates the best possible IDeviceManager.
        /// </summary>
        /// <remarks>
        /// This returns a IMAPI v2 device manager if possible and returns a IMAPI v1 device manager otherwise.
        /// </remarks>
        private IDeviceManager CreateBestPossibleDeviceManager()
        {
            IDeviceManager manager = null;
            try
            {
                // If the IMAPI v2 COM class cannot be created, construction throws and IMAPI v1 is
                // used instead.
                manager = new Imapi2DeviceManager();
            }
            catch
            {
                manager = new Imapi1DeviceManager();
            }
            return manager;
        }
    }
}
