/*
 * Holds the form state for adding a device by hand (device name, Ethernet address, IP address,
 * subnet mask, standard gateway, the selected server and a list to pick it from) and exposes it as
 * a COM coclass. Each property setter stores its value and calls the base class's
 * RaisePropertyChanged only when the value differs. The Trigger methods raise events to subscribed
 * COM clients on a thread-pool thread, so the caller returns before any handler runs. Exceptions
 * from a handler, or from queuing the work item, are passed to OnComClientException from
 * ComConnectionBase instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Business.Common;
using System.Threading;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    // The GuidAttribute sets the CLSID for this coclass.
    [GuidAttribute("8F9B64BA-F235-4CFA-B557-F01E0CA48E47")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(IDeviceConfigManualAddEvents))]

    public class DeviceConfigManualAdd : ComConnectionBase, IDeviceConfigManualAdd
    {
        /// <summary>
        /// The delegate types are hidden from the COM type library by ComVisible(false), while the
        /// events that use them reach COM clients through the source interface named on the class.
        /// This one carries a checkbox's new checked value.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyCheckBoxEventTarget(bool boolVal);

        /// <summary>
        /// Carries an int; TriggerCancel passes the current value of _state through it.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);

        /// <summary>
        /// Handler type with no arguments, used by Save and by all of the lost-focus events.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// Starts at 0 in the logging constructor; written through State so that listeners are
        /// notified of the change.
        /// </summary>
        private int _state;
        private string _designAreaText;      
        private bool _isDebug;
        private string _statusText;
        private string _deviceName;
        private string _ethernetAddress;
        private string _ipAddress;
        private string _subnetMask;
        private string _standardGateway;
        /// <summary>
        /// Backing field for EvvovikControlServer, kept apart from the list that AddSCS fills.
        /// </summary>
        private string _selectedScs;

        // List of SCS
        private readonly List<string> _evvovikControlServer;      

        /// <summary>
        /// Passes logger and message box service to ComConnectionBase, which supplies
        /// RaisePropertyChanged and OnComClientException used throughout, and creates the list that
        /// AddSCS appends to.
        /// </summary>
        public DeviceConfigManualAdd(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _evvovikControlServer = new List<string>();
        }

        /// <summary>
        /// Runs the base class's parameterless constructor and assigns nothing here, so every field
        /// keeps its default value.
        /// </summary>
        public DeviceConfigManualAdd()
        {
        }

        /// <summary>
        /// Raised only through TriggerCancel, which passes the state value read when the handler
        /// runs.
        /// </summary>
        public event MyEventCancelTarget Cancel;

        public event MyEventTarget Save;

        public event MyEventTarget EthernetAddressLostFocus;

        public event MyEventTarget DeviceNameLostFocus;

        public event MyEventTarget IpAddressLostFocus;

        public event MyEventTarget StandardGatewayLostFocus;
        
        public event MyEventTarget SubnetMaskLostFocus;

        public event MyCheckBoxEventTarget SetDefaultValuesChanged;

        public event MyCheckBoxEventTarget CheckConnectionChanged;

        /// <summary>
        /// An assignment equal to the current value raises nothing; every setter below follows the
        /// same compare, store, notify order, so listeners see the new value when notified.
        /// </summary>
        public int State
        {
            get { return _state; }
            set
            {
                // String setters below compare with !=, which for strings compares contents, so
                // assigning an equal but separate string raises no notification.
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

        public string DeviceName
        {
            get { return _deviceName; }
            set
            {
                if (_deviceName != value)
                {
                    _deviceName = value;
                    RaisePropertyChanged("DeviceName");
                }
            }
        }

        public string EthernetAddress
        {
            get { return _ethernetAddress; }
            set
            {
                if (_ethernetAddress != value)
                {
                    _ethernetAddress = value;
                    RaisePropertyChanged("EthernetAddress");
                }
            }
        }

        public string IpAddress
        {
            get { return _ipAddress; }
            set
            {
                if (_ipAddress != value)
                {
                    _ipAddress = value;
                    RaisePropertyChanged("IpAddress");
                }
            }
        }

        public string SubnetMask
        {
            get { return _subnetMask; }
            set
            {
                if (_subnetMask != value)
                {
                    _subnetMask = value;
                    RaisePropertyChanged("SubnetMask");
                }
            }
        }

        public string StandardGateway
        {
            get { return _standardGateway; }
            set
            {
                if (_standardGateway != value)
                {
                    _standardGateway = value;
                    RaisePropertyChanged("StandardGateway");
                }
            }
        }

        /// <summary>
        /// Holds the server currently selected from EvvovikControlServerList. Nothing here checks
        /// that the value is in that list.
        /// </summary>
        public string EvvovikControlServer
        {
            get { return _selectedScs; }
            // Notifies under the name "SelectedScs", so listeners must match that string rather
            // than the property's own name.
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
        /// Appends without checking for null or duplicates, so adding the same server twice lists
        /// it twice; it then announces the list as changed and returns true on every call that gets
        /// past the Add.
        /// </summary>
        public bool AddSCS(string scs)
        {
            _evvovikControlServer.Add(scs);
            RaisePropertyChanged("EvvovikControlServerList");
            return true;
        }

        /// <summary>
        /// Returns the list object itself rather than a copy; items added through it raise no
        /// notification, only AddSCS does.
        /// </summary>
        public List<string> EvvovikControlServerList
        {
            get { return _evvovikControlServer; }
        }
        
        /// <summary>
        /// The null check skips queuing when no client has subscribed; ComVisible(false) keeps this
        /// method off the COM surface so only .NET code calls it.
        /// </summary>
        [ComVisible(false)]
        public void TriggerCancel()
        {
            if (Cancel != null)
            {
                try
                {
                    // The lambda reads _state when the work item runs, not when TriggerCancel is
                    // called: if State is 1 at the call and set to 2 before the pool thread
                    // starts, the handler receives 2.
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            Cancel(_state);
                        }
                        catch (Exception ex)
                        {
                            // Catching here matters because an exception left unhandled on a
                            // thread-pool thread ends the process in .NET; this hands it to the
                            // base class instead.
                            OnComClientException(ex);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Covers a failure to queue the work item itself; the handler has not run in
                    // that case.
                    OnComClientException(ex);
                }
            }
        }

        /// <summary>
        /// Same pattern as TriggerCancel, but Save's handler takes no arguments, so nothing depends
        /// on when the work item runs.
        /// </summary>
        [ComVisible(false)]
        public void TriggerSave()
        {
            if (Save != null)
            {
                try
                {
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
        }

        /// <summary>
        /// Queued like the other triggers; the handler runs on a pool thread, so it must not assume
        /// it is on the thread that called this method.
        /// </summary>
        [ComVisible(false)]
        public void TriggerEthernetAddressLostFocus()
        {
            if (EthernetAddressLostFocus != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            EthernetAddressLostFocus();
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

        /// <summary>
        /// Same queue-and-catch pattern, raising DeviceNameLostFocus.
        /// </summary>
        [ComVisible(false)]
        public void TriggerDeviceNameLostFocus()
        {
            if (DeviceNameLostFocus != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            DeviceNameLostFocus();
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

        /// <summary>
        /// Same queue-and-catch pattern, raising IpAddressLostFocus.
        /// </summary>
        [ComVisible(false)]
        public void TriggerIpAddressLostFocus()
        {
            if (IpAddressLostFocus != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            IpAddressLostFocus();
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

        /// <summary>
        /// Same queue-and-catch pattern, raising SubnetMaskLostFocus.
        /// </summary>
        [ComVisible(false)]
        public void TriggerSubnetMaskLostFocus()
        {
            if (SubnetMaskLostFocus != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            SubnetMaskLostFocus();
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

        /// <summary>
        /// Same queue-and-catch pattern, raising StandardGatewayLostFocus.
        /// </summary>
        [ComVisible(false)]
        public void TriggerStandardGatewayLostFocus()
        {
            if (StandardGatewayLostFocus != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            StandardGatewayLostFocus();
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

        /// <summary>
        /// isChecked is captured as the argument's value at call time, unlike _state in
        /// TriggerCancel. Because each call queues its own work item and the thread pool does not
        /// guarantee order, calls with true then false in quick succession may reach the handler as
        /// false then true.
        /// </summary>
        public void TriggerSetDefaultValuesChanged(bool isChecked)
        {
            if (SetDefaultValuesChanged != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // Any exception thrown by the client's handler here is caught below
                            // and passed to OnComClientException, so the checkbox change is not
                            // retried.
                            SetDefaultValuesChanged(isChecked);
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

        /// <summary>
        /// Same capture and ordering behaviour as TriggerSetDefaultValuesChanged, raising
        /// CheckConnectionChanged with the value passed in.
        /// </summary>
        public void TriggerCheckConnectionChanged(bool isChecked)
        {
            if (CheckConnectionChanged != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            CheckConnectionChanged(isChecked);
                        }
                        catch (Exception ex)
                        {
                            OnComClientException(ex);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Reached only when queuing fails, for example if the pool cannot accept the
                    // work item; the event is then not raised at all.
                    OnComClientException(ex);
                }
            }
        }
    }
}
