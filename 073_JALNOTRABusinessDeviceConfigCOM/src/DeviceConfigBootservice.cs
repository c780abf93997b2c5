using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    /// <summary>
    /// COM-visible view model the host creates and drives; events reach the host through the
    /// IDeviceConfigBootserviceEvents source interface, and ClassInterfaceType.None limits the
    /// exposed surface to IDeviceConfigBootservice.
    /// </summary>
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(IDeviceConfigBootserviceEvents))]
    [Guid("208D3EF7-A667-4CDD-8291-0767E6ECC28B")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeviceConfigBootservice : ComConnectionBase, IDeviceConfigBootservice
    {
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;
        private string _deviceName;
        private string _ethernetAddress;
        private string _ipAddress;
        private string _subnetMask;
        private string _standardGateway;
        private string _selectedScs;
        /// <summary>
        /// Candidate control server names offered to the user; EvvovikControlServer holds the
        /// chosen one.
        /// </summary>
        private readonly List<string> _evvovikControlServer;

        public DeviceConfigBootservice(ILogFacade logger, IMessageBoxService messageBoxService) : base(logger, messageBoxService)
        {
            // Starts with empty design text, state 0 and debug off; the other texts stay null
            // until the host sets them.
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _evvovikControlServer = new List<string>();

        }

        /// <summary>
        /// Parameterless constructor for COM activation; it leaves the server list null, so AddSCS
        /// and EvvovikControlServerList fail on an instance built this way.
        /// </summary>
        public DeviceConfigBootservice()
        {
        }

        #region Event handler

        /// <summary>
        /// Event handler for Cancel.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);

        /// <summary>
        /// Event handler for Save.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// This event is launched when the user cancel the action.
        /// </summary>
        public event MyEventCancelTarget Cancel;

        /// <summary>
        /// This event is launched when the user press the Save button.
        /// </summary>
        public event MyEventTarget Save;

        /// <summary>
        /// This event is launched when the IpAddress lost focus.
        /// </summary>
        public event MyEventTarget IpAddressLostFocus;

        /// <summary>
        /// This event is launched when the StandardGateway lost focus.
        /// </summary>
        public event MyEventTarget StandardGatewayLostFocus;

        /// <summary>
        /// This event is launched when the SubnetMask lost focus.
        /// </summary>
        public event MyEventTarget SubnetMaskLostFocus;

        /// <summary>
        /// This event is launched when the start button was pressed.
        /// </summary>
        public event MyEventTarget StartBootservice;

        /// <summary>
        /// Gets or sets the state Int32.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                // Setters raise PropertyChanged only on a real change, so the host writing the
                // same value again causes no redundant UI refresh.
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        /// <summary>
        /// Gets or sets the design area text.
        /// </summary>
        /// <value>
        /// The design area text.
        /// </value>
        public string DesignAreaText
        {
            get
            {
                return _designAreaText;
            }
            set
            {
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the status text.
        /// </summary>
        /// <value>
        /// The status text.
        /// </value>
        public string StatusText
        {
            get
            {
                return _statusText;
            }
            set
            {
                if (_statusText != value)
                {
                    _statusText = value;
                    RaisePropertyChanged("StatusText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the is debug flag.
        /// </summary>
        /// <value>
        /// The is debug.
        /// </value>
        public bool IsDebug
        {
            get
            {
                return _isDebug;
            }
            set
            {
                if (_isDebug != value)
                {
                    _isDebug = value;
                    RaisePropertyChanged("IsDebug");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        /// <value>
        /// The name of the device.
        /// </value>
        public string DeviceName
        {
            get
            {
                return _deviceName;
            }
            set
            {
                if (_deviceName != value)
                {
                    _deviceName = value;
                    RaisePropertyChanged("DeviceName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ethernet address.
        /// </summary>
        /// <value>
        /// The ethernet address.
        /// </value>
        public string EthernetAddress
        {
            get
            {
                return _ethernetAddress;
            }
            set
            {
                if (_ethernetAddress != value)
                {
                    _ethernetAddress = value;
                    RaisePropertyChanged("EthernetAddress");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        /// <value>
        /// The ip address.
        /// </value>
        public string IpAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                if (_ipAddress != value)
                {
                    _ipAddress = value;
                    RaisePropertyChanged("IpAddress");
                }
            }
        }

        /// <summary>
        /// Gets or sets the subnet mask.
        /// </summary>
        /// <value>
        /// The subnet mask.
        /// </value>
        public string SubnetMask
        {
            get
            {
                return _subnetMask;
            }
            set
            {
                if (_subnetMask != value)
                {
                    _subnetMask = value;
                    RaisePropertyChanged("SubnetMask");
                }
            }
        }

        /// <summary>
        /// Gets or sets the standard gateway.
        /// </summary>
        /// <value>
        /// The standard gateway.
        /// </value>
        public string StandardGateway
        {
            get
            {
                return _standardGateway;
            }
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
        /// Reads and writes _selectedScs, the selected server, not the list of candidates.
        /// </summary>
        public string EvvovikControlServer
        {
            get
            {
                return _selectedScs;
            }
            set
            {
                if (_selectedScs != value)
                {
                    _selectedScs = value;
                    // Notifies under "SelectedScs", not the property name, so bindings must listen
                    // for that name.
                    RaisePropertyChanged("SelectedScs");
                }
            }
        }

        /// <summary>
        /// Appends without checking for duplicates or null and always returns true, so the host
        /// cannot detect a rejected entry.
        /// </summary>
        public bool AddSCS(string scs)
        {
            _evvovikControlServer.Add(scs);
            // The list is a plain List, so this notification is the only signal that its contents
            // changed.
            RaisePropertyChanged("EvvovikControlServerList");


            return true;
        }

        /// <summary>
        /// Hands out the live list itself; callers that modify it bypass the change notification.
        /// </summary>
        public List<string> EvvovikControlServerList
        {
            get { return _evvovikControlServer; }
        }

        /// <summary>
        /// Trigger for the cancel operation.
        /// </summary>
        [ComVisible(false)]
        public void TriggerCancel()
        {
            // With no subscriber nothing is queued and the call returns at once.
            if (Cancel != null)
            {
                try
                {
                    // The host handler runs on a pool thread, so the caller never blocks on it and
                    // several triggers may run in any order or at the same time.
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            // Passes _state as read when the work item runs, not when
                            // TriggerCancel was called, so a State change in between is what the
                            // host sees.
                            Cancel(_state);
                        }
                        catch (Exception cex)
                        {
                            // Handler failures are caught here, because an exception escaping a
                            // pool thread would end the process.
                            OnComClientException(cex);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Covers failure to queue the work item, such as an out-of-memory condition.
                    OnComClientException(ex);
                }
            }
        }

        /// <summary>
        /// Trigger for the save operation.
        /// </summary>
        [ComVisible(false)]
        public void TriggerSave()
        {
            if (Save != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            Save();
                        }
                        catch (Exception cex)
                        {
                            OnComClientException(cex);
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
        /// Trigger for IpAddressLostFocus.
        /// </summary>
        [ComVisible(false)]
        public void TriggerIpAddressLostFocus()
        {
            if (IpAddressLostFocus != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            IpAddressLostFocus();
                        }
                        catch (Exception cex)
                        {
                            OnComClientException(cex);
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
        /// Trigger for SubnetMaskLostFocus.
        /// </summary>
        [ComVisible(false)]
        public void TriggerSubnetMaskLostFocus()
        {
            if (SubnetMaskLostFocus != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            SubnetMaskLostFocus();
                        }
                        catch (Exception cex)
                        {
                            OnComClientException(cex);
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
        /// Trigger for StandardGatewayLostFocus.
        /// </summary>
        [ComVisible(false)]
        public void TriggerStandardGatewayLostFocus()
        {
            if (StandardGatewayLostFocus != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            StandardGatewayLostFocus();
                        }
                        catch (Exception cex)
                        {
                            OnComClientException(cex);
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
        /// Trigger for StartBootservice.
        /// </summary>
        [ComVisible(false)]
        public void TriggerStartBootservice()
        {
            if (StartBootservice != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            StartBootservice();
                        }
                        catch (Exception cex)
                        {
                            OnComClientException(cex);
                        }
                    });
                }
                catch (Exception ex)
                {
                    OnComClientException(ex);
                }
            }
        }

        #endregion
    }
}
