using System;
using System.Collections;

using norvaLin.Utilities.CDBurn;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// Aggregator class to get information about the databurner devices in the system
    /// </summary>
    /// <remarks>
    /// This requires that the application already imported the COM dll for IMAPI2 implementations
    /// </remarks>
    public partial class CddvdUtility : IDisposable
    {      
        /// <summary>
        /// The table maps each burner's UniqueId to its device. Drives without a writable profile
        /// are left out.
        /// </summary>
        public Hashtable GetBurnerDevices()
        {
            Hashtable writableDevices = new Hashtable();

            // Loop through each device available on the system
            MsftDiscMaster2 discMaster = new MsftDiscMaster2Class() as MsftDiscMaster2;
            foreach (string deviceId in discMaster)
            {
                // This recorder is only used for the writability test. Each device creates its own
                // recorder, so this one is always released in finally.
                IDiscRecorder2 recorder = new MsftDiscRecorder2Class() as IDiscRecorder2;

                try
                {
                    recorder.InitializeDiscRecorder(deviceId);

                    // Test if it's a burner
                    if (Imapi2Device.IsABurnerDevice(recorder))
                    {
                        // Create a burner device for it and add it to the list of device
                        Imapi2Device device = new Imapi2Device(discMaster, deviceId);
                        // Hashtable.Add throws if two drives report the same id.
                        writableDevices.Add(device.UniqueId, device);
                    }
                }
                finally
                {
                    // Release COM resources for the recorder
                    recorder.ReleaseComObject();
                }
            }

            // Return a list of all devices available with burner capabilities
            return writableDevices;
        }

        /// <summary>
        /// Disposes resources
        /// </summary>
        public void Dispose()
        {
            // Clearing the singleton means the next call to Instance creates a new utility object.
            _instance.ReleaseComObject();
            _instance = null;
        }
    }
}
