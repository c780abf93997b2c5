/*
 * Exposes to a COM client the values of a step with a bounded Fx, an unbounded Bf, a state, texts
 * and enable flags. Each property setter compares before assigning and raises a change
 * notification only for a real change. StartAcquisition, SaveData, SetActive and Cancel store
 * their subscribers in delegate fields that are changed only through a CompareExchange retry loop,
 * so concurrent subscribers do not overwrite each other. The Trigger methods, hidden from COM, run
 * the handlers on a thread-pool thread and pass any exception to OnComClientException.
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
	/// The fixed Guid is the COM class id, and ClassInterfaceType.None limits the COM view to the
	/// implemented interfaces. ComSourceInterfaces ties the events to IService2DPanFilterEvents.
	/// </summary>
	[Guid("728B9B78-2A38-4982-882B-51F1E1420F03"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IService2DPanFilterEvents)), ComVisible(true)]
	public class Service2DPanFilter : ComConnectionBase, IService2DPanFilter
	{
		/// <summary>
		/// Cancel handlers receive this value, which starts at 0.
		/// </summary>
		private int _state;
		private string _designAreaText;
		private double _fx;
		/// <summary>
		/// _minFx and _maxFx start at -100 and 100 only through the logging constructor. Setting Fx
		/// does not clamp it to them.
		/// </summary>
		private double _minFx;
		private double _maxFx;
		/// <summary>
		/// Bf has no bound fields and starts at 0.
		/// </summary>
		private double _bf;
		private bool _isDebug;
		private Boolean _isInteractionEnabled;
		/// <summary>
		/// Unlike _designAreaText, this starts null after either constructor.
		/// </summary>
		private string _statusText;
		private Boolean _isSaveDataEnabled;
		private Boolean _isEditControlEnabled;
		/// <summary>
		/// A null field here means the event has no subscribers, and the Trigger methods skip
		/// queuing in that case.
		/// </summary>
		private MyEventTarget _startAcquisition;
		private MyEventTarget _saveData;
		private MyEventTarget _setActive;
		private MyCancelEventTarget _cancel;

		/// <summary>
		/// Gives a new instance an empty design-area text, state 0, interaction enabled, edit
		/// control disabled, and an Fx range of -100 to 100.
		/// </summary>
		public Service2DPanFilter(ILogFacade logger, IMessageBoxService messageBoxService)
			: base(logger, messageBoxService)
		{
			_designAreaText = "";
			_state = 0;
			_isDebug = false;
			_isInteractionEnabled = true;
			_isEditControlEnabled = false;
			_maxFx = 100;
			_minFx = -100;
		}

		/// <summary>
		/// Sets no defaults, so Fx bounds are 0 and 0, interaction is disabled and DesignAreaText
		/// is null.
		/// </summary>
		public Service2DPanFilter()
		{
		}

		public Boolean IsSaveDataEnabled
		{
			get { return _isSaveDataEnabled; }
			set
			{
				// Skipping equal values means a client echoing a property back causes no extra
				// notification.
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
				if (_designAreaText != value)
				{
					_designAreaText = value;
					RaisePropertyChanged("DesignAreaText");
				}
			}
		}

		public Double Fx
		{
			get { return _fx; }
			set
			{
				// Doubles are compared with !=, so NaN always counts as a change and 0.0 versus
				// -0.0 does not. Values outside MinFx or MaxFx are stored unchanged.
				if (_fx != value)
				{
					_fx = value;
					RaisePropertyChanged("Fx");
				}
			}
		}

		public Double MinFx
		{
			get { return _minFx; }
			set
			{
				if (_minFx != value)
				{
					_minFx = value;
					RaisePropertyChanged("MinFx");
				}
			}
		}

		public Double MaxFx
		{
			get { return _maxFx; }
			set
			{
				if (_maxFx != value)
				{
					_maxFx = value;
					RaisePropertyChanged("MaxFx");
				}
			}
		}

		public Double Bf
		{
			get { return _bf; }
			set
			{
				if (_bf != value)
				{
					_bf = value;
					RaisePropertyChanged("Bf");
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
		/// Neither delegate type is exported to COM, so COM clients subscribe through the source
		/// interface.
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
				// This retries until the swap succeeds. If CompareExchange finds a different list
				// than eventTargetOld, a concurrent change happened, and the new handler is
				// combined into that list instead of replacing it.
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
					// Removing a handler that was never added leaves the list unchanged. Removing
					// the last one sets the field to null.
					MyEventTarget eventTargetNew = (MyEventTarget)Delegate.Remove(eventTargetOld, value);
					eventTargetCurrent = System.Threading.Interlocked.CompareExchange(ref this._startAcquisition, eventTargetNew, eventTargetOld);
				} while (eventTargetCurrent != eventTargetOld);
			}
		}

		/// <summary>
		/// This call only queues the work, so handlers may still be running, or not yet started,
		/// when it returns.
		/// </summary>
		[ComVisible(false)]
		public void TriggerAcquisition()
		{
			if (this._startAcquisition != null)
			{
				try
				{
					// The delegate field is read again inside the work item, so the handlers
					// called are the ones subscribed when the item runs.
					ThreadPool.QueueUserWorkItem(obj =>
					{
						try
						{
							this._startAcquisition();
						}
						catch (Exception ex)
						{
							// A throwing handler skips the rest of the invocation list. Catching
							// keeps the exception from being unhandled on a pool thread.
							OnComClientException(ex);
						}
					});
				}
				catch (Exception ex)
				{
					// This catch handles a failure to queue the work item.
					OnComClientException(ex);
				}
			}
		}

		/// <summary>
		/// Subscribing to SaveData uses the same CompareExchange loop on _saveData.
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
		/// Invokes SaveData subscribers on the pool in the same way as TriggerAcquisition.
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

		/// <summary>
		/// SetActive follows the same add and remove pattern, applied to _setActive.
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
		/// Runs SetActive handlers asynchronously and reports their exceptions through
		/// OnComClientException.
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

		/// <summary>
		/// Cancel is the only event whose handlers take an argument, the Int32 state.
		/// </summary>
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
							// The state passed is the value when the pool thread runs. For
							// example, a State change from 1 to 3 made after TriggerCancel but
							// before execution delivers 3.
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

	}
}
