/*
 * Exposes a block of observable values to COM clients, together with four events that .NET code
 * fires through Trigger methods. The values are four positions S1 to S4, each with its own lower
 * and upper bound, plus Bx, By, a state number, two texts and four flags. Each property setter
 * stores a value and calls RaisePropertyChanged with the property's name only when the value
 * differs from the stored one. Each Trigger method returns at once when nothing is subscribed.
 * Otherwise it runs the handlers on a thread-pool thread and hands any exception to
 * OnComClientException. No setter checks a value against its bounds, and no member takes a lock.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.Service2D.COM
{
	/// <summary>
	/// COM clients subscribe through connection points of IService2DCephDiaphragmEvents, whose
	/// methods are matched to this class's events by name. Renaming an event therefore cuts it off
	/// from COM. With ClassInterfaceType.None, COM sees only the members of
	/// IService2DCephDiaphragm.
	/// </summary>
	[ComSourceInterfaces(typeof(IService2DCephDiaphragmEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("60ABE5B9-58C4-484F-9A17-6E323320DDEA")]
  [ComVisible(true)]
  public class Service2DCephDiaphragm : ComConnectionBase, IService2DCephDiaphragm
	{
			/// <summary>
			/// Passed to Cancel handlers, and read when the queued work item runs rather than when
			/// TriggerCancel is called.
			/// </summary>
			private int _state;
      /// <summary>
      /// Empty string after the logger constructor. Null after the parameterless one, which sets no
      /// field.
      /// </summary>
      private string _designAreaText;
      /// <summary>
      /// Every S value starts at 0, which lies inside the default range of the logger constructor.
      /// </summary>
      private double _s1;
      /// <summary>
      /// Lower and upper bounds are stored and published only. The S1 setter never compares against
      /// them, and nothing stops MinS1 from exceeding MaxS1.
      /// </summary>
      private double _minS1;
      private double _maxS1;
      private double _s2;
      private double _minS2;
      private double _maxS2;
      private double _s3;
      private double _minS3;
      private double _maxS3;
      private double _s4;
      private double _minS4;
      private double _maxS4;
      private double _bx;
      private double _by;
      private string _statusText;
      /// <summary>
      /// The four flags below keep their constructor values until a client sets them.
      /// _isSaveDataEnabled is never set in a constructor, so it starts false.
      /// </summary>
      private bool _isDebug;
      private bool _isInteractionEnabled;
      private bool _isSaveDataEnabled;
      private bool _isEditControlEnabled;

		/// <summary>
		/// Initializes a new instance of the <see cref="Service2DCephDiaphragm"/> class.
		/// </summary>
		/// <param name="logger">The logger.</param>
		/// <param name="messageBoxService">The message box service.</param>
		public Service2DCephDiaphragm(ILogFacade logger, IMessageBoxService messageBoxService) : base(logger, messageBoxService)
		{
            // Set default values
            _designAreaText = ""; //Empty by default
            // An instance made by the parameterless constructor keeps the runtime defaults
            // instead. Bounds are then 0 and IsInteractionEnabled is false.
            _state = 0;
            _isDebug = false;
            _isInteractionEnabled = true;
            _isEditControlEnabled = false;
            // Gives each of S1 to S4 the range -100 to 100, which is symmetric around the initial
            // value 0.
            _maxS1 = 100;
            _maxS2 = 100;
            _maxS3 = 100;
            _maxS4 = 100;
            _minS1 = -100;
            _minS2 = -100;
            _minS3 = -100;
            _minS4 = -100;

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Service2DCephDiaphragm"/> class.
		/// </summary>
		public Service2DCephDiaphragm()
		{
		}


   # region ICephDiaphragm Members

      /// <summary>
      /// Uses the MyEventTarget delegate declared further down, so handlers take no arguments.
      /// </summary>
      public event MyEventTarget StartAcquisition;

      /// <summary>
      /// Hidden from COM; only .NET code in the same process can fire the event this way.
      /// </summary>
      [ComVisible(false)]
      public void TriggerAcquisition()
      {
          // With no subscribers nothing is queued, so the method costs nothing.
          if (StartAcquisition == null)
          {
              return;
          }
          // This outer handler covers only a failure to queue the work item. Exceptions from
          // handlers surface later on the worker thread.
          try
          {
              // Call target in new thread to prevent COM host from being busy
              ThreadPool.QueueUserWorkItem(obj =>
              {
                  // An exception escaping a thread-pool work item would end the process, so each
                  // handler failure is caught and passed to OnComClientException.
                  try
                  {
                      // The event field is read again here on the worker thread, not captured when
                      // the item was queued.
                      StartAcquisition();
                  }
                  catch (Exception ex)
                  {
                    OnComClientException(ex);
                  }
              }
              );

          }
          catch (Exception ex)
          {
              OnComClientException(ex);
          }
      }

      /// <summary>
      /// Nested and hidden from COM. The COM-facing signatures come from the events source
      /// interface.
      /// </summary>
      [ComVisible(false)]
      public delegate void MyEventTarget();

      public event MyEventTarget SaveData;

      [ComVisible(false)]
      public void TriggerSaveData()
      {
          if (SaveData == null)
          {
              return;
          }
          try
          {
              // Call target in new thread to prevent COM host from being busy
              ThreadPool.QueueUserWorkItem(obj =>
              {
                  try
                  {
                      SaveData();
                  }
                  catch (Exception ex)
                  {
                    OnComClientException(ex);
                  }
              }
              );

          }
          catch (Exception ex)
          {
              OnComClientException(ex);
          }
      }

      /// <summary>
      /// Cancel handlers receive one int, which is the current value of _state.
      /// </summary>
      [ComVisible(false)]
      public delegate void MyCancelEventTarget(int state);

      public event MyCancelEventTarget Cancel;

      [ComVisible(false)]
      public void TriggerCancel()
      {
          if (Cancel == null)
          {
              return;
          }
          try
          {
              // Call target in new thread to prevent COM host from being busy
              ThreadPool.QueueUserWorkItem(obj =>
              {
                  try
                  {
                      // Example: if TriggerCancel is called while State is 1 and State is set to 2
                      // before the item runs, handlers receive 2.
                      Cancel(_state);
                  }
                  catch (Exception ex)
                  {
                    OnComClientException(ex);
                  }
              }
              );

          }
          catch (Exception ex)
          {
              OnComClientException(ex);
          }
      }

      public event MyEventTarget SetActive;

      [ComVisible(false)]
      public void TriggerSetActive()
      {
          if (SetActive == null)
          {
              return;
          }
          try
          {
              // Call target in new thread to prevent COM host from being busy
              ThreadPool.QueueUserWorkItem(obj =>
              {
                  try
                  {
                      SetActive();
                  }
                  catch (Exception ex)
                  {
                    OnComClientException(ex);
                  }
              }
              );

          }
          catch (Exception ex)
          {
              OnComClientException(ex);
          }
      }

      public bool IsSaveDataEnabled
      {
          get
          {
              return _isSaveDataEnabled;
          }
          set
          {
              // The comparison keeps repeated sets of the same flag from sending a second
              // notification.
              if (_isSaveDataEnabled != value)
              {
                  _isSaveDataEnabled = value;
                  RaisePropertyChanged("IsSaveDataEnabled");
              }
          }
      }

      public bool IsEditControlEnabled
      {
          get
          {
              return _isEditControlEnabled;
          }
          set
          {
              if (_isEditControlEnabled != value)
              {
                  _isEditControlEnabled = value;
                  RaisePropertyChanged("IsEditControlEnabled");
              }
          }
      }

      /// <summary>
      /// Exposed to clients and forwarded with every Cancel.
      /// </summary>
      public int State
      {
          get
          {
              return _state;
          }
          set
          {
              if (_state != value)
              {
                  _state = value;
                  RaisePropertyChanged("State");
              }
          }
      }

      public string DesignAreaText
      {
          get
          {
              return _designAreaText;
          }
          set
          {
              // Strings compare by content here, so "" and null count as different and each switch
              // between them notifies.
              if (_designAreaText != value)
              {
                  _designAreaText = value;
                  RaisePropertyChanged("DesignAreaText");
              }
          }
      }

      /// <summary>
      /// Not clamped. Setting 150 stores 150 even while MaxS1 is 100.
      /// </summary>
      public double S1
      {
          get
          {
              return _s1;
          }
          set
          {
              // Doubles compare with !=, so storing NaN notifies on every set, since NaN never
              // equals itself.
              if (_s1 != value)
              {
                  _s1 = value;
                  RaisePropertyChanged("S1");
              }
          }
      }

      public double MinS1
      {
          get
          {
              return _minS1;
          }
          set
          {
              if (_minS1 != value)
              {
                  _minS1 = value;
                  RaisePropertyChanged("MinS1");
              }
          }
      }

      public double MaxS1
      {
          get
          {
              return _maxS1;
          }
          set
          {
              if (_maxS1 != value)
              {
                  _maxS1 = value;
                  RaisePropertyChanged("MaxS1");
              }
          }
      }

      public double S2
      {
          get
          {
              return _s2;
          }
          set
          {
              if (_s2 != value)
              {
                  _s2 = value;
                  RaisePropertyChanged("S2");
              }
          }
      }

      public double MinS2
      {
          get
          {
              return _minS2;
          }
          set
          {
              if (_minS2 != value)
              {
                  _minS2 = value;
                  RaisePropertyChanged("MinS2");
              }
          }
      }

      public double MaxS2
      {
          get
          {
              return _maxS2;
          }
          set
          {
              if (_maxS2 != value)
              {
                  _maxS2 = value;
                  RaisePropertyChanged("MaxS2");
              }
          }
      }

      public double S3
      {
          get
          {
              return _s3;
          }
          set
          {
              if (_s3 != value)
              {
                  _s3 = value;
                  RaisePropertyChanged("S3");
              }
          }
      }

      public double MinS3
      {
          get
          {
              return _minS3;
          }
          set
          {
              if (_minS3 != value)
              {
                  _minS3 = value;
                  RaisePropertyChanged("MinS3");
              }
          }
      }

      public double MaxS3
      {
          get
          {
              return _maxS3;
          }
          set
          {
              if (_maxS3 != value)
              {
                  _maxS3 = value;
                  RaisePropertyChanged("MaxS3");
              }
          }
      }

      public double S4
      {
          get
          {
              return _s4;
          }
          set
          {
              if (_s4 != value)
              {
                  _s4 = value;
                  RaisePropertyChanged("S4");
              }
          }
      }

      public double MinS4
      {
          get
          {
              return _minS4;
          }
          set
          {
              if (_minS4 != value)
              {
                  _minS4 = value;
                  RaisePropertyChanged("MinS4");
              }
          }
      }

      public double MaxS4
      {
          get
          {
              return _maxS4;
          }
          set
          {
              if (_maxS4 != value)
              {
                  _maxS4 = value;
                  RaisePropertyChanged("MaxS4");
              }
          }
      }

      public double Bx
      {
          get
          {
              return _bx;
          }
          set
          {
              if (_bx != value)
              {
                  _bx = value;
                  RaisePropertyChanged("Bx");
              }
          }
      }

      public double By
      {
          get
          {
              return _by;
          }
          set
          {
              if (_by != value)
              {
                  _by = value;
                  RaisePropertyChanged("By");
              }
          }
      }

      /// <summary>
      /// Starts null in both constructors.
      /// </summary>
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
      /// True after the logger constructor and false after the parameterless one.
      /// </summary>
      public bool IsInteractionEnabled
      {
          get
          {
              return _isInteractionEnabled;
          }
          set
          {
              if (_isInteractionEnabled != value)
              {
                    _isInteractionEnabled = value;
                    RaisePropertyChanged("IsInteractionEnabled");
              }
          }
      }
		#endregion
	}
}
