/*
 * Exposes to COM clients a second set of observable values and the same four events as a sibling
 * class. The values are Sx and Sy with their own bounds, Bx, By, Bw, Sv, Sw, a fine-adjustment
 * switch with its enable flag, a state number, texts and further flags. Every setter stores a new
 * value and calls RaisePropertyChanged with the property's name only when the value changed. Every
 * Trigger method returns at once without subscribers, otherwise it queues the handlers on the
 * thread pool and routes their exceptions to OnComClientException. Bounds are stored but never
 * applied to Sx or Sy, and nothing is locked.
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
	/// Events reach COM clients through connection points of IService2DPanDiaphragmEvents, matched
	/// to these events by name. With ClassInterfaceType.None, only IService2DPanDiaphragm is
	/// exposed as an interface.
	/// </summary>
	[ComSourceInterfaces(typeof(IService2DPanDiaphragmEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("CFF15A2E-C905-4D6F-8A72-29010489B838")]
  [ComVisible(true)]
  public class Service2DPanDiaphragm : ComConnectionBase, IService2DPanDiaphragm
	{
        /// <summary>
        /// Forwarded to Cancel handlers, and read when the work item runs.
        /// </summary>
        private int _state;
        private string _designAreaText;
        /// <summary>
        /// Sx and Sy have bounds. Bx, By, Bw, Sv and Sw below have none.
        /// </summary>
        private double _sx;
        private double _minSx;
        private double _maxSx;
        private double _sy;
        private double _minSy;
        private double _maxSy;
        private double _bx;
        private double _by;
        private double _bw;
        private double _sv;
        private double _sw;
        /// <summary>
        /// Starts false while its enable flag starts true, so the switch begins off but usable.
        /// </summary>
        private bool _fineAdjustment;
        /// <summary>
        /// No constructor sets this, so it starts false.
        /// </summary>
        private bool _isSaveDataEnabled;

        private string _statusText;
        private bool _isDebug;
        private bool _isInteractionEnabled;
        private bool _isFineAdjustmentEnabled;
        private bool _isEditControlEnabled;


		/// <summary>
		/// Initializes a new instance of the <see cref="Service2DPanDiaphragm"/> class.
		/// </summary>
		/// <param name="logger">The logger.</param>
		/// <param name="messageBoxService">The message box service.</param>
		public Service2DPanDiaphragm(ILogFacade logger, IMessageBoxService messageBoxService) : base(logger, messageBoxService)
		{
           // Set default values
            _designAreaText = ""; //Empty by default
            // The parameterless constructor sets none of these, leaving interaction disabled,
            // bounds at 0 and the design text null.
            _state = 0;
            _isDebug = false;
            _isInteractionEnabled = true;
            _isFineAdjustmentEnabled = true;
            _isEditControlEnabled = false;
         

            // Range -100 to 100 for both Sx and Sy. Nothing enforces it.
            _maxSx = 100;
            _maxSy = 100;
            _minSx = -100;
            _minSy = -100;

        }

		/// <summary>
		/// Initializes a new instance of the <see cref="Service2DPanDiaphragm"/> class.
		/// </summary>
		public Service2DPanDiaphragm()
		{
		}


   # region IPanDiaphragm Members

      /// <summary>
      /// Handlers take no arguments, per MyEventTarget declared below.
      /// </summary>
      public event MyEventTarget StartAcquisition;

      /// <summary>
      /// Not visible to COM; .NET code fires the event through this method.
      /// </summary>
      [ComVisible(false)]
      public void TriggerAcquisition()
      {
          // No subscribers means no work item is queued.
          if (StartAcquisition == null)
          {
              return;
          }
          // Catches only failures to queue; handler exceptions occur later on the worker thread.
          try
          {
              // Call target in new thread to prevent COM host from being busy
              ThreadPool.QueueUserWorkItem(obj =>
              {
                  // Stops a handler exception from escaping the thread-pool thread, which would
                  // terminate the process.
                  try
                  {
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
      /// Nested delegate hidden from COM, shared by StartAcquisition, SaveData and SetActive.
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
      /// The third event that uses MyEventTarget.
      /// </summary>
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



      /// <summary>
      /// Carries the state number to Cancel handlers.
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
                      // Uses _state as it is when the worker thread runs. Example: State 3 at the
                      // trigger and 4 before execution gives handlers 4.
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

      public bool IsSaveDataEnabled
      {
          get
          {
              return _isSaveDataEnabled;
          }
          set
          {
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
      /// Unbounded. Any double is stored, and only a differing value notifies.
      /// </summary>
      public double Sv
      {
          get
          {
              return _sv;
          }
          set
          {
              // NaN never equals itself, so setting NaN notifies on every set.
              if (_sv != value)
              {
                  _sv = value;
                  RaisePropertyChanged("Sv");
              }
          }
      }

      public double Sw
      {
          get
          {
              return _sw;
          }
          set
          {
              if (_sw != value)
              {
                  _sw = value;
                  RaisePropertyChanged("Sw");
              }
          }
      }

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
              // Content comparison: setting the same text twice notifies once, but a change
              // between "" and null notifies.
              if (_designAreaText != value)
              {
                  _designAreaText = value;
                  RaisePropertyChanged("DesignAreaText");
              }
          }
      }

      /// <summary>
      /// Not clamped to MinSx and MaxSx; setting -250 stores -250.
      /// </summary>
      public double Sx
      {
          get
          {
              return _sx;
          }
          set
          {
              if (_sx != value)
              {
                  _sx = value;
                  RaisePropertyChanged("Sx");
              }
          }
      }

      /// <summary>
      /// Only stored and published. MinSx may even be set above MaxSx.
      /// </summary>
      public double MinSx
      {
          get
          {
              return _minSx;
          }
          set
          {
              if (_minSx != value)
              {
                  _minSx = value;
                  RaisePropertyChanged("MinSx");
              }
          }
      }

      public double MaxSx
      {
          get
          {
              return _maxSx;
          }
          set
          {
              if (_maxSx != value)
              {
                  _maxSx = value;
                  RaisePropertyChanged("MaxSx");
              }
          }
      }

      public double Sy
      {
          get
          {
              return _sy;
          }
          set
          {
              if (_sy != value)
              {
                  _sy = value;
                  RaisePropertyChanged("Sy");
              }
          }
      }

      public double MinSy
      {
          get
          {
              return _minSy;
          }
          set
          {
              if (_minSy != value)
              {
                  _minSy = value;
                  RaisePropertyChanged("MinSy");
              }
          }
      }

      public double MaxSy
      {
          get
          {
              return _maxSy;
          }
          set
          {
              if (_maxSy != value)
              {
                  _maxSy = value;
                  RaisePropertyChanged("MaxSy");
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

      public double Bw
      {
          get
          {
              return _bw;
          }
          set
          {
              if (_bw != value)
              {
                  _bw = value;
                  RaisePropertyChanged("Bw");
              }
          }
      }

      /// <summary>
      /// Separate from IsFineAdjustmentEnabled. Neither setter reads or changes the other.
      /// </summary>
      public bool FineAdjustment
      {
          get
          {
              return _fineAdjustment;
          }
          set
          {
              if (_fineAdjustment != value)
              {
                  _fineAdjustment = value;
                  RaisePropertyChanged("FineAdjustment");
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

      /// <summary>
      /// Defaults to true in the logger constructor, unlike IsEditControlEnabled, which starts
      /// false.
      /// </summary>
      public bool IsFineAdjustmentEnabled
      {
          get
          {
              return _isFineAdjustmentEnabled;
          }
          set
          {
              if (_isFineAdjustmentEnabled != value)
              {
                  _isFineAdjustmentEnabled = value;
                  RaisePropertyChanged("IsFineAdjustmentEnabled");
              }
          }
      }
		#endregion


       
	}
}
