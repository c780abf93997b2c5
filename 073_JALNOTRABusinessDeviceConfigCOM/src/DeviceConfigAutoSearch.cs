/*
 * Holds the data and events for a COM-visible device auto-search dialog. The COM client pushes
 * control server names, found devices, status texts and a numeric state into it, and every change
 * is announced through RaisePropertyChanged so that listeners update. AddDevice and RemoveDevice
 * marshal their collection changes onto the assigned Dispatcher synchronously and return the
 * result to the client. In the other direction, TriggerCancel, TriggerSave and
 * TriggerStartAutoSearch raise the COM source events on thread-pool threads and pass handler
 * exceptions to OnComClientException. The host must set Dispatcher, and use the logger
 * constructor, before devices are added or removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using JALNOTRA.Business.DeviceConfig.Contracts;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDeviceConfigAutoSearchEvents))]
    [ComVisible(true)]
    [Guid("67126CF9-A382-4CD9-8A2D-DE9C67E15318")]
    public class DeviceConfigAutoSearch : ComConnectionBase, IDeviceConfigAutoSearch
    {
        /// <summary>
        /// Handed to Cancel subscribers as their argument; it starts at 0 after the logger
        /// constructor.
        /// </summary>
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private bool _isCheckConnection;
        private string _statusText;
        /// <summary>
        /// Backs the EvvovikControlServer property and has no initial value, so it reads null until
        /// it is set.
        /// </summary>
        private string _selectedScs;
        private readonly List<String> _evvovikControlServer;
        private readonly ObservableCollection<Device> _devices;
        /// <summary>
        /// Index into _devices, or -1 when nothing is selected; SelectedDevice reads the device
        /// through it.
        /// </summary>
        private int _selectedDevice;

        /// <summary>
        /// Cancel carries an int, the current state, while Save and StartAutoSearch carry no data.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);

        public event MyEventCancelTarget Cancel;

        [ComVisible(false)]
        public delegate void MyEventTarget();

        public event MyEventTarget Save;
        public event MyEventTarget StartAutoSearch;

        /// <summary>
        /// Leaves every field at its default: both lists are null and _selectedDevice is 0, not -1,
        /// so only the logger constructor sets the starting values the other members read.
        /// </summary>
        public DeviceConfigAutoSearch()
        {
        }

        public DeviceConfigAutoSearch(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _isCheckConnection = true;
            _evvovikControlServer = new List<string>();
            _devices = new ObservableCollection<Device>();
            _selectedDevice = -1;
        }

        /// <summary>
        /// Returns the selected device's EthernetAddress, or an empty string when the index is -1;
        /// for example, index 2 reads the third device in the list. An index past the end throws
        /// from the collection indexer.
        /// </summary>
        public string SelectedDevice
        {
            get
            {
                if (_selectedDevice != -1)
                {
                    return _devices[_selectedDevice].EthernetAddress;
                }
                else
                {
                    return "";
                }
            }
        }

        public int State
        {
            get { return _state; }
            set
            {
                // Only a real change raises "State", so setting 3 twice notifies once; the other
                // setters here follow the same pattern.
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        public string DesignAreaText
        {
            get { return _designAreaText; }
            set
            {
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        public string StatusText
        {
            get { return _statusText; }
            set
            {
                if (_statusText != value)
                {
                    _statusText = value;
                    RaisePropertyChanged("StatusText");
                }
            }
        }

        public bool IsDebug
        {
            get { return _isDebug; }
            set
            {
                if (_isDebug != value)
                {
                    _isDebug = value;
                    RaisePropertyChanged("IsDebug");
                }
            }
        }

        public bool IsCheckConnection
        {
            get { return _isCheckConnection; }
            set
            {
                if (_isCheckConnection != value)
                {
                    _isCheckConnection = value;
                    RaisePropertyChanged("IsCheckConnection");
                }
            }
        }

        /// <summary>
        /// The setter notifies "SelectedScs", not "EvvovikControlServer". A binding must use the
        /// name that is raised.
        /// </summary>
        public String EvvovikControlServer
        {
            get { return _selectedScs; }
            set
            {
                if (_selectedScs != value)
                {
                    _selectedScs = value;
                    RaisePropertyChanged("SelectedScs");
                }
            }
        }

        /// <summary>
        /// Always returns true. List&lt;string&gt; does not notify per item, so the whole
        /// EvvovikControlServerList property is reported as changed instead. Duplicates are kept.
        /// </summary>
        public bool AddSCS(string scs)
        {
            _evvovikControlServer.Add(scs);
            RaisePropertyChanged("EvvovikControlServerList");
            return true;
        }

        /// <summary>
        /// Runs AddDeviceWithDispatcher synchronously on Dispatcher, so the ObservableCollection
        /// changes on that dispatcher's thread, and the captured ret carries the result back to the
        /// COM caller.
        /// </summary>
        public bool AddDevice(string name, string ipAddress, string standardGateway, string subnetMask, string ethernetAddress)
        {
            bool ret = false;
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                ret = AddDeviceWithDispatcher(name, ipAddress, standardGateway, subnetMask, ethernetAddress);
            }));
            return ret;
        }

        /// <summary>
        /// Uses the same synchronous marshalling as AddDevice and returns true only when a device
        /// with that Ethernet address was found and removed.
        /// </summary>
        public bool RemoveDevice(string ethernetAddress)
        {
            bool ret = false;
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                ret = RemoveDeviceWithDispatcher(ethernetAddress);
            }));
            return ret;
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it skip the notification that
        /// AddSCS raises.
        /// </summary>
        public List<String> EvvovikControlServerList
        {
            get
            {
                return _evvovikControlServer;
            }
        }

        /// <summary>
        /// Live collection that listeners can observe; AddDevice, RemoveDevice and
        /// TriggerStartAutoSearch change it.
        /// </summary>
        public ObservableCollection<Device> Devices
        {
            get
            {
                return _devices;
            }
        }

        /// <summary>
        /// Must be set by the host before AddDevice or RemoveDevice run, because both call Invoke
        /// on it.
        /// </summary>
        public Dispatcher Dispatcher { get; set; }

        /// <summary>
        /// Raises "SelectedDevice", the name the device list listens for. It turns
        /// IsCheckConnection back on for every new selection, and -1 means nothing is selected.
        /// </summary>
        public int SelectedDeviceIndex
        {
            get
            {
                return _selectedDevice;
            }
            set
            {
                _selectedDevice = value;
                IsCheckConnection = true;
                RaisePropertyChanged("SelectedDevice");
            }
        }

        [ComVisible(false)]
        public bool AddDeviceWithDispatcher(string name, string ipAddress, string standardGateway, string subnetMask, string ethernetAddress)
        {
            Device device = new Device();
            device.Name = name;
            device.SubnetMask = subnetMask;
            device.IpAddress = ipAddress;
            device.StandardGateway = standardGateway;
            device.EthernetAddress = ethernetAddress;
            // The freshly built instance is compared through Device's Equals, so whether a second
            // device with the same values counts as a duplicate depends on that type; a duplicate
            // returns false and is not added.
            if (_devices.Contains(device))
            {
                return false;
            }
            _devices.Add(device);
            return true;
        }

        [ComVisible(false)]
        public bool RemoveDeviceWithDispatcher(string ethernetAddress)
        {
            // Removes only the first match and returns at once, so the foreach never continues
            // over a collection it has just changed.
            foreach (Device device in _devices)
            {
                if (ethernetAddress == device.EthernetAddress)
                {
                    _devices.Remove(device);
                    return true;
                }
            }
            return false;
        }

        [ComVisible(false)]
        public void TriggerCancel()
        {
            // With no subscriber, nothing is queued and the call returns at once.
            if (Cancel == null)
                return;

            try
            {
                // Queues the handler on the thread pool so the caller does not wait for the COM
                // client. _state is read when the work item runs, so a State change made in
                // between is the value Cancel receives. Handler exceptions go to
                // OnComClientException, and the outer catch handles a failure to queue.
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    try
                    {
                        Cancel(_state);
                    }
                    catch (Exception ex)
                    {
                        OnComClientException(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                OnComClientException(ex);
            }
        }

        [ComVisible(false)]
        public void TriggerSave()
        {
            if (Save == null)
                return;

            try
            {
                // Uses the same queued pattern as TriggerCancel, without an argument.
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    try
                    {
                        Save();
                    }
                    catch (Exception ex)
                    {
                        OnComClientException(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                OnComClientException(ex);
            }
        }

        [ComVisible(false)]
        public void TriggerStartAutoSearch()
        {
            // The list is emptied before the subscriber check, so old results disappear even when
            // no client listens; the clear runs on the calling thread, not through Dispatcher.
            _devices.Clear();
            if (StartAutoSearch == null)
                return;

            try
            {
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    try
                    {
                        StartAutoSearch();
                    }
                    catch (Exception ex)
                    {
                        OnComClientException(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                OnComClientException(ex);
            }
        }
    }
}
