using System.Collections.Generic;
using System.Linq;
using System.Threading;
using norvaLin.Utilities.CDBurn;
using Timer = System.Timers.Timer;
using ElapsedEventHandler = System.Timers.ElapsedEventHandler;
using SystemCOMException = System.Runtime.InteropServices.COMException;
using FS = Norvalin.Utils.Cddvd.FileSystemType;
using RecorderType = norvaLin.Utilities.CDBurn.RecorderType;

namespace Norvalin.Utils.Cddvd
{
    class Imapi2DeviceManager : IDeviceManager
    {
        // reference to IMAPI v2 disc master
        IDiscMaster2 _discMaster = null;
        // cache of devices
        Imapi2Device[] _burnerDevices = null;

        #region ctor
        public Imapi2DeviceManager()
        {
            // Throws if the IMAPI v2 COM class is unavailable, which
            // CreateBestPossibleDeviceManager relies on for its fallback.
            _discMaster = (IDiscMaster2)ComClasses.Create("IMAPI2.MsftDiscMaster2", () => new MsftDiscMaster2Class());
        }
        #endregion

        public IDevice[] BurnerDevices
        {
            get
            {
                // return cache of devices
                if (_burnerDevices != null)
                {
                    return _burnerDevices;
                }

                List<Imapi2Device> loadedRecorders = new List<Imapi2Device>();
                Imapi2Device device = null;

                // Drives that fail to open are skipped, so array indexes need not match disc
                // master indexes.
                for (int index = 0; index < _discMaster.Count; ++index)
                {
                    try
                    {
                        device = new Imapi2Device(_discMaster, _discMaster[index]);

                        if (device.IsABurnerDevice())
                        {
                            loadedRecorders.Add(device);
                        }
                        else
                        {
                            // Recorders that cannot write are released at once because they are
                            // never cached.
                            device.Dispose();
                        }
                    }
                    catch (NotABurnerDeviceException)
                    {
                        // might fail if another program is e.g. playing a DVD
                    }
                    catch (SystemCOMException)
                    {
                        // might fail if no boot writable device is available
                        // such as CD/DVD drive on virtual server
                    }
                }

                // The result is cached even when empty, so an empty list is never rebuilt.
                _burnerDevices = loadedRecorders.ToArray();
                return _burnerDevices;
            }
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
            // dispose device objects
            if (_discMaster != null)
            {
                // Devices are disposed before the disc master COM object is released.
                foreach (IDevice device in BurnerDevices)
                {
                    device.Dispose();
                }

                SystemUtils.ReleaseComObject(_discMaster);
            }
        }
    }
}
