/*
 * COM-visible state holder for a device configuration screen. It keeps a state number, texts, a
 * debug flag, device and network address strings, and a list of server entries. Every property
 * setter stores the value and calls the base RaisePropertyChanged only when the value actually
 * changes. The Trigger methods are hidden from COM and raise the COM source events (Cancel, Save
 * and three lost-focus events) on a thread-pool thread, so the caller does not wait for COM
 * clients. Failures while queuing or inside a handler go to OnComClientException.
 */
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
	/// Configure the device
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IDeviceConfigConfigureEvents))]
	[Guid("BE304A95-37FF-4063-B448-087A4966AD3F")]
	public class DeviceConfigConfigure : ComConnectionBase, IDeviceConfigConfigure
	{
		/// <summary>
		/// Delegate types are kept out of the COM type library; COM clients see the events through
		/// IDeviceConfigConfigureEvents, which ComSourceInterfaces matches to these events by name.
		/// </summary>
		[ComVisible(false)]
		public delegate void MyEventCancelTarget(int intVal);

        /// <summary>
        /// Handlers receive the value of _state read when the queued work item runs, not when
        /// TriggerCancel was called. If State goes from 1 to 2 in between, handlers get 2.
        /// </summary>
        public event MyEventCancelTarget Cancel;
        
		[ComVisible(false)]
		public delegate void MyEventTarget();

        /// <summary>
        /// Save and the three lost-focus events share the parameterless delegate, so handlers get
        /// no field values and must read the properties themselves.
        /// </summary>
        public event MyEventTarget Save;

        public event MyEventTarget IpAddressLostFocus;

        public event MyEventTarget StandardGatewayLostFocus;

        public event MyEventTarget SubnetMaskLostFocus;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceConfigConfigure"/> class.
		/// </summary>
		/// <param name="logger">The logger.</param>
		/// <param name="messageBoxService">The message box service.</param>
		public DeviceConfigConfigure(ILogFacade logger, IMessageBoxService messageBoxService) : base(logger, messageBoxService)
		{
			// Fields are assigned directly, so construction raises no property-changed
			// notifications. StatusText, DeviceName and the network strings stay null until set.
			_designAreaText = "";
			_state = 0;
			_isDebug = false;
            // The server list is created only in this constructor. With the parameterless
            // constructor it stays null, so AddSCS and EvvovikControlServerList rely on this
            // constructor having been used.
            _evvovikControlServer = new List<string>();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceConfigConfigure"/> class.
		/// </summary>
		public DeviceConfigConfigure() {}


		/// <summary>
		/// Any int is accepted. No range is enforced here, and the value is passed unchanged to
		/// Cancel handlers.
		/// </summary>
		private int _state;

		/// <summary>
		/// Gets or sets the state.
		/// </summary>
		/// <value>
		/// The state.
		/// </value>
		public int State
		{
			get { return _state; } 
			set
			{
                // The comparison suppresses repeated notifications. Setting State to 3 twice in a
                // row notifies once.
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChanged("State");
                }
			}
		}

		private string _designAreaText;
        
		/// <summary>
		/// Gets or sets the design text.
		/// </summary>
		/// <value>
		/// The design text.
		/// </value>
        public string DesignAreaText
        {
			get { return _designAreaText; } 
			set 
            {
                // String != compares contents, so assigning an equal string from another source
                // raises nothing. A change from null to an empty string does notify.
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        private string _statusText;

        /// <summary>
        /// Gets or sets the status text.
        /// </summary>
        /// <value>
        /// The status text.
        /// </value>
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

		private bool _isDebug;

		/// <summary>
		/// Gets or sets a value indicating whether this instance is debug.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is debug; otherwise, <c>false</c>.
		/// </value>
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

        private string _deviceName;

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

	    /// <summary>
	    /// Like the other address strings, the value is stored as given, with no format check.
	    /// </summary>
	    private string _ethernetAddress;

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

		private string _ipAddress;

        /// <summary>
        /// Invalid text is accepted here. TriggerIpAddressLostFocus is the hook through which COM
        /// clients can react to the entered value.
        /// </summary>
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

		private string _subnetMask;
        
		/// <summary>
		/// Gets or sets the subnet mask.
		/// </summary>
		/// <value>
		/// The subnet mask.
		/// </value>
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

		private string _standardGateway;
        
		/// <summary>
		/// Gets or sets the standard gateway.
		/// </summary>
		/// <value>
		/// The standard gateway.
		/// </value>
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

		private string _selectedScs;

		/// <summary>
		/// Gets or sets the selected scs.
		/// </summary>
		/// <value>
		/// The selected scs.
		/// </value>
		public string EvvovikControlServer
		{
			get { return _selectedScs; }
            set
            {
                if (_selectedScs != value)
                {
                    _selectedScs = value;
                    // Listeners must watch the name "SelectedScs" to see changes of this property,
                    // because that is the name raised here.
                    RaisePropertyChanged("SelectedScs");
                }
            }
		}

		/// <summary>
		/// Readonly protects only the reference. EvvovikControlServerList hands out this same
		/// instance, so changes made through it raise no notification.
		/// </summary>
		private readonly List<string> _evvovikControlServer;

		/// <summary>
		/// Adds an scs to the list.
		/// </summary>
		/// <param name="scs">The scs.</param>
		/// <returns>Always <c>true</c>.</returns>
		public bool AddSCS(string scs)
		{
			// Null and duplicate entries are added as given, and insertion order is kept.
			_evvovikControlServer.Add(scs);
			RaisePropertyChanged("EvvovikControlServerList");
			// No failure path returns false; a null list throws instead.
			return true;
		}

		/// <summary>
		/// Gets the SCS list.
		/// </summary>
		/// <value>
		/// The SCS list.
		/// </value>
		public List<string> EvvovikControlServerList
		{
			get { return _evvovikControlServer; }
		}

        [ComVisible(false)]
		public void TriggerCancel()
		{
            // With no subscribers nothing is queued, and the call returns at once.
            if (Cancel != null)
			{
				try
				{
					// QueueUserWorkItem returns before the handler runs. Separate Trigger calls
					// may therefore reach COM clients in any order.
					ThreadPool.QueueUserWorkItem(obj =>
					{
                        try
						{
							Cancel(_state);
						}
						catch (Exception ex)
						{
							// An exception left unhandled on a thread-pool thread would end the
							// process, so each handler call is wrapped here.
							OnComClientException(ex);
						}
					});
				}
				catch (Exception ex)
				{
					// This outer catch handles only failures of queuing the work item, not of the
					// handler.
					OnComClientException(ex);
				}
			}
		}

        [ComVisible(false)]
        public void TriggerSave()
        {
            // Save follows the same pattern as Cancel but passes no state value.
            if(Save != null)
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

        [ComVisible(false)]
        public void TriggerIpAddressLostFocus()
        {
            // The check is made on the calling thread, while the invocation happens later on the
            // pool thread.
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

        [ComVisible(false)]
        public void TriggerSubnetMaskLostFocus()
        {
            // Subnet mask changes are not validated by the setter, so this event is the point
            // where clients can respond after editing.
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

        [ComVisible(false)]
        public void TriggerStandardGatewayLostFocus()
        {
            if (StandardGatewayLostFocus != null)
            {
                try
                {
                    // The gateway event is queued like the others, so its handler may run before
                    // or after handlers for earlier IP or subnet triggers.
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
                    // Any queuing failure is reported instead of reaching the caller, so the
                    // trigger methods never throw from this path.
                    OnComClientException(ex);
                }
            }
        }


	}
}
