/*
 * Holds the values of one COM-exposed step (state, texts, S1 with its bounds, Dxq, Dyq, Daq, and
 * flags) and raises events back to its COM client. Each setter stores a new value and calls
 * RaisePropertyChanged with the property's name only when the value really changes, so writing the
 * current value again sends no notification. The four events keep their subscribers in private
 * delegate fields that are updated by a lock-free compare-and-swap loop. The Trigger methods are
 * hidden from COM. They queue the handlers on the thread pool, so the caller does not wait for
 * them, and they pass any exception to OnComClientException.
 */
namespace JALNOTRA.Business.Service2D.COM
{
	using EVTELIO.Business.Common;
	using EVTELIO.Instrumentation.Logging.Contracts;
	using EVTELIO.Instrumentation.MessageBoxService.Contracts;
	using System;
	using System.Runtime.InteropServices;
	using System.Threading;

	/// <summary>
	/// Guid fixes the COM class id, and ClassInterfaceType.None means COM clients see only the
	/// implemented interfaces. ComSourceInterfaces publishes the events below through
	/// IService2DCephRotFixQSEvents.
	/// </summary>
	[Guid("F7D19AAF-E24C-494C-B798-2C13CA567CF5"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IService2DCephRotFixQSEvents)), ComVisible(true)]
	public class Service2DCephRotFixQS : ComConnectionBase, IService2DCephRotFixQS
	{
		/// <summary>
		/// This value is passed to Cancel handlers as their argument and starts at 0.
		/// </summary>
		private int _state;
		private string _designAreaText;
		private double _s1;
		/// <summary>
		/// The logging constructor sets _minS1 and _maxS1 to -100 and 100. No code here keeps _s1
		/// inside that range.
		/// </summary>
		private double _minS1;
		private double _maxS1;
		private double _dxq;
		private double _dyq;
		private double _daq;
		/// <summary>
		/// This stays null after both constructors, unlike _designAreaText, which starts empty.
		/// </summary>
		private string _statusText;
		private bool _isDebug;
		private Boolean _isInteractionEnabled;
		private Boolean _isSaveDataEnabled;
		private Boolean _isEditControlEnabled;
		/// <summary>
		/// These are the backing multicast delegates for the four events. A null field means there
		/// are no subscribers, and each Trigger method checks for that before queuing.
		/// </summary>
		private MyEventTarget _startAcquisition;
		private MyEventTarget _saveData;
		private MyCancelEventTarget _cancel;
		private MyEventTarget _setActive;

		/// <summary>
		/// Sets the starting values a client first reads: empty design-area text, state 0,
		/// interaction on, edit control off, and an S1 range of -100 to 100 with S1 left at 0.
		/// </summary>
		public Service2DCephRotFixQS(ILogFacade logger, IMessageBoxService messageBoxService)
			: base(logger, messageBoxService)
		{
			_designAreaText = "";
			_state = 0;
			_isDebug = false;
			_isInteractionEnabled = true;
			_isEditControlEnabled = false;
			_maxS1 = 100;
			_minS1 = -100;
		}

		/// <summary>
		/// Leaves every field at its CLR default. With this constructor MinS1 and MaxS1 are both 0,
		/// IsInteractionEnabled is false and DesignAreaText is null.
		/// </summary>
		public Service2DCephRotFixQS()
		{
		}

		public Boolean IsSaveDataEnabled
		{
			get { return _isSaveDataEnabled; }
			set
			{
				if (_isSaveDataEnabled != value)
				{
					_isSaveDataEnabled = value;
					RaisePropertyChanged("IsSaveDataEnabled");
				}
			}
		}

		public Boolean IsEditControlEnabled
		{
			get { return _isEditControlEnabled; }
			set
			{
				if (_isEditControlEnabled != value)
				{
					_isEditControlEnabled = value;
					RaisePropertyChanged("IsEditControlEnabled");
				}
			}
		}

		public Int32 State
		{
			get { return _state; }
			set
			{
				if (_state != value)
				{
					_state = value;
					RaisePropertyChanged("State");
				}
			}
		}

		public String DesignAreaText
		{
			get { return _designAreaText; }
			set
			{
				// For strings, != compares contents, so assigning an equal string held in a
				// different object raises nothing.
				if (_designAreaText != value)
				{
					_designAreaText = value;
					RaisePropertyChanged("DesignAreaText");
				}
			}
		}

		public Double S1
		{
			get { return _s1; }
			set
			{
				// NaN never equals itself, so assigning NaN raises S1 on every write, while 0.0
				// and -0.0 compare equal and raise nothing. The value is not checked against MinS1
				// or MaxS1.
				if (_s1 != value)
				{
					_s1 = value;
					RaisePropertyChanged("S1");
				}
			}
		}

		public Double MinS1
		{
			get { return _minS1; }
			set
			{
				if (_minS1 != value)
				{
					_minS1 = value;
					RaisePropertyChanged("MinS1");
				}
			}
		}

		public Double MaxS1
		{
			get { return _maxS1; }
			set
			{
				if (_maxS1 != value)
				{
					_maxS1 = value;
					RaisePropertyChanged("MaxS1");
				}
			}
		}

		public Double Dxq
		{
			get { return _dxq; }
			set
			{
				if (_dxq != value)
				{
					_dxq = value;
					RaisePropertyChanged("Dxq");
				}
			}
		}

		public Double Dyq
		{
			get { return _dyq; }
			set
			{
				if (_dyq != value)
				{
					_dyq = value;
					RaisePropertyChanged("Dyq");
				}
			}
		}

		public Double Daq
		{
			get { return _daq; }
			set
			{
				if (_daq != value)
				{
					_daq = value;
					RaisePropertyChanged("Daq");
				}
			}
		}

		public String StatusText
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

		public Boolean IsDebug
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

		public Boolean IsInteractionEnabled
		{
			get { return _isInteractionEnabled; }
			set
			{
				if (_isInteractionEnabled != value)
				{
					_isInteractionEnabled = value;
					RaisePropertyChanged("IsInteractionEnabled");
				}
			}
		}

		/// <summary>
		/// Both delegate types are kept out of the COM type export, so COM clients receive the
		/// events through the source interface.
		/// </summary>
		[ComVisible(false)]
		public delegate void MyEventTarget();
		[ComVisible(false)]
		public delegate void MyCancelEventTarget(Int32 state);

		public event MyEventTarget StartAcquisition
		{
			add
			{
				MyEventTarget eventTargetOld;
				MyEventTarget eventTargetCurrent = this._startAcquisition;
				// CompareExchange stores the combined list only if the field still holds
				// eventTargetOld, and it returns the value it found there. A mismatch means
				// another thread added or removed a handler in between, so the loop combines again
				// with that newer list. For example, if two threads add A and B at once, one swap
				// fails and is retried, and both A and B end up subscribed.
				do
				{
					eventTargetOld = eventTargetCurrent;
					MyEventTarget eventTargetNew = (MyEventTarget)Delegate.Combine(eventTargetOld, value);
					eventTargetCurrent = System.Threading.Interlocked.CompareExchange(ref this._startAcquisition, eventTargetNew, eventTargetOld);
				} while (eventTargetCurrent != eventTargetOld);
			}
			remove
			{
				MyEventTarget eventTargetOld;
				MyEventTarget eventTargetCurrent = this._startAcquisition;
				do
				{
					eventTargetOld = eventTargetCurrent;
					// Delegate.Remove drops the last occurrence of value and leaves the list
					// unchanged if value is absent. Removing the only handler gives null, which
					// makes TriggerAcquisition do nothing.
					MyEventTarget eventTargetNew = (MyEventTarget)Delegate.Remove(eventTargetOld, value);
					eventTargetCurrent = System.Threading.Interlocked.CompareExchange(ref this._startAcquisition, eventTargetNew, eventTargetOld);
				} while (eventTargetCurrent != eventTargetOld);
			}
		}

		/// <summary>
		/// This method returns as soon as the work item is queued, before any handler has run.
		/// </summary>
		[ComVisible(false)]
		public void TriggerAcquisition()
		{
			if (this._startAcquisition != null)
			{
				try
				{
					// The work item reads the delegate field again when it runs, so the handlers
					// invoked are the ones subscribed at that moment.
					ThreadPool.QueueUserWorkItem(obj =>
					{
						try
						{
							// In a multicast call, a handler that throws stops the handlers after
							// it from running.
							this._startAcquisition();
						}
						catch (Exception ex)
						{
							// Catching here keeps a handler exception inside the pool thread,
							// where an unhandled exception would end the process.
							OnComClientException(ex);
						}
					});
				}
				catch (Exception ex)
				{
					// This catch covers a failure of QueueUserWorkItem itself.
					OnComClientException(ex);
				}
			}
		}

		/// <summary>
		/// Uses the same compare-and-swap subscription scheme as StartAcquisition, applied to
		/// _saveData.
		/// </summary>
		public event MyEventTarget SaveData
		{
			add
			{
				MyEventTarget eventTargetOld;
				MyEventTarget eventTargetCurrent = this._saveData;
				do
				{
					eventTargetOld = eventTargetCurrent;
					MyEventTarget eventTargetNew = (MyEventTarget)Delegate.Combine(eventTargetOld, value);
					eventTargetCurrent = System.Threading.Interlocked.CompareExchange(ref this._saveData, eventTargetNew, eventTargetOld);
				} while (eventTargetCurrent != eventTargetOld);
			}
			remove
			{
				MyEventTarget eventTargetOld;
				MyEventTarget eventTargetCurrent = this._saveData;
				do
				{
					eventTargetOld = eventTargetCurrent;
					MyEventTarget eventTargetNew = (MyEventTarget)Delegate.Remove(eventTargetOld, value);
					eventTargetCurrent = System.Threading.Interlocked.CompareExchange(ref this._saveData, eventTargetNew, eventTargetOld);
				} while (eventTargetCurrent != eventTargetOld);
			}
		}

		/// <summary>
		/// Fires SaveData on the thread pool and sends errors to the same place as
		/// TriggerAcquisition.
		/// </summary>
		[ComVisible(false)]
		public void TriggerSaveData()
		{
			if (this._saveData != null)
			{
				try
				{
					ThreadPool.QueueUserWorkItem(obj =>
					{
						try
						{
							this._saveData();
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

		public event MyCancelEventTarget Cancel
		{
			add
			{
				MyCancelEventTarget eventTargetOld;
				MyCancelEventTarget eventTargetCurrent = this._cancel;
				do
				{
					eventTargetOld = eventTargetCurrent;
					MyCancelEventTarget eventTargetNew = (MyCancelEventTarget)Delegate.Combine(eventTargetOld, value);
					eventTargetCurrent = System.Threading.Interlocked.CompareExchange(ref this._cancel, eventTargetNew, eventTargetOld);
				} while (eventTargetCurrent != eventTargetOld);
			}
			remove
			{
				MyCancelEventTarget eventTargetOld;
				MyCancelEventTarget eventTargetCurrent = this._cancel;
				do
				{
					eventTargetOld = eventTargetCurrent;
					MyCancelEventTarget eventTargetNew = (MyCancelEventTarget)Delegate.Remove(eventTargetOld, value);
					eventTargetCurrent = System.Threading.Interlocked.CompareExchange(ref this._cancel, eventTargetNew, eventTargetOld);
				} while (eventTargetCurrent != eventTargetOld);
			}
		}

		[ComVisible(false)]
		public void TriggerCancel()
		{
			if (this._cancel != null)
			{
				try
				{
					ThreadPool.QueueUserWorkItem(obj =>
					{
						try
						{
							// _state is read when the pool runs the item, not when TriggerCancel
							// is called. If State is 2 at the call and set to 0 before the item
							// runs, the handlers receive 0.
							this._cancel(this._state);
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
		/// SetActive uses the same lock-free loop for adding and removing handlers.
		/// </summary>
		public event MyEventTarget SetActive
		{
			add
			{
				MyEventTarget eventTargetOld;
				MyEventTarget eventTargetCurrent = this._setActive;
				do
				{
					eventTargetOld = eventTargetCurrent;
					MyEventTarget eventTargetNew = (MyEventTarget)Delegate.Combine(eventTargetOld, value);
					eventTargetCurrent = System.Threading.Interlocked.CompareExchange(ref this._setActive, eventTargetNew, eventTargetOld);
				} while (eventTargetCurrent != eventTargetOld);
			}
			remove
			{
				MyEventTarget eventTargetOld;
				MyEventTarget eventTargetCurrent = this._setActive;
				do
				{
					eventTargetOld = eventTargetCurrent;
					MyEventTarget eventTargetNew = (MyEventTarget)Delegate.Remove(eventTargetOld, value);
					eventTargetCurrent = System.Threading.Interlocked.CompareExchange(ref this._setActive, eventTargetNew, eventTargetOld);
				} while (eventTargetCurrent != eventTargetOld);
			}
		}

		/// <summary>
		/// Fires SetActive asynchronously, and the caller continues at once.
		/// </summary>
		[ComVisible(false)]
		public void TriggerSetActive()
		{
			if (this._setActive != null)
			{
				try
				{
					ThreadPool.QueueUserWorkItem(obj =>
					{
						try
						{
							this._setActive();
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
}
