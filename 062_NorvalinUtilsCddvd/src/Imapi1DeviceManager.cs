/*
 * Enumerates IMAPI v1 recorders once and caches one Imapi1Device per drive, each with its own
 * CDBurn object bound to that drive.
 */
using System.Collections;
using norvaLin.Utilities.CDBurn;

using Timer = System.Timers.Timer;
using ElapsedEventHandler = System.Timers.ElapsedEventHandler;
using Threading = System.Threading;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// Represents a multi IMAPI v1 implemented device manager.
    /// </summary>
    class Imapi1DeviceManager : IDeviceManager
    {
        IDevice[] _devices = null;

        /// <summary>
        /// Returns all devices.
        /// </summary>
        IDevice[] getDevices()
        {
            // The array is built on the first read, and later reads return the same array. A
            // machine without recorders yields an empty array, which is cached too.
            if (_devices == null)
            {
                CDBurn discMaster = new CDBurn();
                ArrayList list = discMaster.RecorderDrives;
                
                // The enumerating object is closed straight away. Each device then gets a fresh
                // CDBurn whose BurnerDrive is set to that drive's string.
                discMaster.CloseDiscMaster();

                _devices = new IDevice[list.Count];

                for (int i = 0; i < list.Count; ++i)
                {
                    CDBurn disc = new CDBurn();
                    string drive = (string)list[i];
                    disc.BurnerDrive = drive;
                    _devices[i] = new Imapi1Device(disc);
                }
            }
            return _devices;
        }

        public IDevice[] BurnerDevices
        {
            get { return getDevices(); }
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
            // Goes through BurnerDevices, so calling Dispose before any enumeration first builds
            // the devices and then disposes them.
            foreach (IDevice device in BurnerDevices)
                device.Dispose();
        }
    }
}
