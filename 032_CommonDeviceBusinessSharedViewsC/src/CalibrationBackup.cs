/*
 * A COM-visible view model for a calibration backup dialog. A COM client pushes text, state,
 * directories and enable or visibility flags through the IDispatch interface, and each setter
 * stores the value and raises a property-changed notification only when the value differs. User
 * actions flow the other way: .NET code calls the trigger methods, which raise the store, restore
 * or cancel events on a thread-pool thread for sinks connected through ICalibrationBackupEvents.
 * Exceptions from queueing or from a handler go to the base class's OnComClientException.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Business.Common;

namespace CommonDevice.Business.SharedViews.COM
{
  /// <summary>
  /// The DispIds fix the dispatch numbers that late-bound clients call. Most members are set-only,
  /// so the COM side can push values but not read them back; StoreDirectory, RestoreDirectory and
  /// IsDX11ExchangeChecked also have getters, so the client can read back directories or a checkbox
  /// changed on the .NET side.
  /// </summary>
  [Guid("6B2393ED-90B1-43e3-9EAE-E1293E1ECD9E")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface ICalibrationBackup
  {
    [DispId(1)]
    int State
    {
      set;
    }
    [DispId(2)]
    string DesignAreaText
    {
      set;
    }
    [DispId(3)]
    string StatusText
    {
      set;
    }
    [DispId(4)]
    bool IsDebug
    {
      set;
    }
    [DispId(5)]
    string StoreDirectory
    {
      get;
      set;
    }
    [DispId(6)]
    bool IsStoreEnabled
    {
      set;
    }
    [DispId(7)]
    string RestoreDirectory
    {
      get;
      set;
    }
    [DispId(8)]
    bool IsRestoreEnabled
    {
      set;
    }
    [DispId(9)]
    bool IsDX11ExchangeChecked
    {
      get;
      set;
    }
    [DispId(10)]
    bool IsDX11ExchangeVisible
    {
      set;
    }
  };

  /// <summary>
  /// This is the outgoing event interface that COM clients implement. .NET matches its methods to
  /// the class's events by name, so renaming an event or a method here breaks delivery to COM
  /// sinks.
  /// </summary>
  [Guid("A3462BA4-9B79-4940-B328-B6DB519024D2")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface ICalibrationBackupEvents
  {
    [DispId(50)]
    void StoreCalibrationData();
    [DispId(51)]
    void RestoreCalibrationData();
    [DispId(52)]
    void Cancel(int state);
  };

  [Guid("D49727EE-A735-4358-8C1B-C1A9FD18EF3C")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(ICalibrationBackupEvents))]
  [ComVisible(true)]
  public class CalibrationBackup : ComConnectionBase, ICalibrationBackup
  {
    #region constructor
    /// <summary>
    /// Both directories start at the C: root, store and restore are enabled, and DX11 exchange is
    /// unchecked but visible. StatusText is left null.
    /// </summary>
    public CalibrationBackup(ILogFacade logger, IMessageBoxService messageBoxService)
      : base(logger, messageBoxService)
    {
      _designAreaText = "";
      _state = 0;
      _isDebug = false;

      _storeDirectory = "C:\\";
      _restoreDirectory = "C:\\";

      _isDX11ExchangeChecked = false;
      _isDX11ExchangeVisible = true;

      _isStoreEnabled = true;
      _isRestoreEnabled = true;

    }

    /// <summary>
    /// Every field keeps its default here: null strings, false flags and zero state. So unlike the
    /// other constructor, DX11 exchange is hidden and store and restore are disabled. The base's
    /// parameterless constructor is used, so no logger or message box service is passed.
    /// </summary>
    public CalibrationBackup()
    {
    }
    #endregion

    #region public variables

    public int State
    {
      get { return _state; }
      set
      {
        // Because of the equality guard, assigning the current value raises no notification.
        // Strings compare by value, so an equal but distinct string also changes nothing.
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

    public string StoreDirectory
    {
      get { return _storeDirectory; }
      set
      {
        if (_storeDirectory != value)
        {
          _storeDirectory = value;
          RaisePropertyChanged("StoreDirectory");
        }
      }
    }

    public string RestoreDirectory
    {
      get { return _restoreDirectory; }
      set
      {
        if (_restoreDirectory != value)
        {
          _restoreDirectory = value;
          RaisePropertyChanged("RestoreDirectory");
        }
      }
    }

    public bool IsStoreEnabled
    {
      get { return _isStoreEnabled; }
      set
      {
        if (_isStoreEnabled != value)
        {
          _isStoreEnabled = value;
          RaisePropertyChanged("IsStoreEnabled");
        }
      }
    }

    public bool IsRestoreEnabled
    {
      get { return _isRestoreEnabled; }
      set
      {
        if (_isRestoreEnabled != value)
        {
          _isRestoreEnabled = value;
          RaisePropertyChanged("IsRestoreEnabled");
        }
      }
    }

    public bool IsDX11ExchangeChecked
    {
      get { return _isDX11ExchangeChecked; }
      set
      {
        if (_isDX11ExchangeChecked != value)
        {
          _isDX11ExchangeChecked = value;
          RaisePropertyChanged("IsDX11ExchangeChecked");
        }
      }
    }

    public bool IsDX11ExchangeVisible
    {
      get { return _isDX11ExchangeVisible; }
      set
      {
        if (_isDX11ExchangeVisible != value)
        {
          _isDX11ExchangeVisible = value;
          RaisePropertyChanged("IsDX11ExchangeVisible");
        }
      }
    }

    #endregion

    #region private variables
    private int _state;
    private string _designAreaText;
    private string _statusText;
    private Boolean _isDebug;
    private string _storeDirectory;
    private string _restoreDirectory;

    private bool _isDX11ExchangeChecked;
    private bool _isDX11ExchangeVisible;

    private bool _isStoreEnabled;
    private bool _isRestoreEnabled;
    #endregion

    #region publicly exposed events
    /// <summary>
    /// These delegates are hidden from COM; COM sinks only see the signatures in
    /// ICalibrationBackupEvents.
    /// </summary>
    [ComVisible(false)]
    public delegate void MyEventTarget();
    [ComVisible(false)]
    public delegate void MyCancelEventTarget(int state);

    public event MyEventTarget RestoreCalibrationData;
    public event MyEventTarget StoreCalibrationData;
    /// <summary>
    /// The int argument lines up with Cancel(int state) in the event interface.
    /// </summary>
    public event MyCancelEventTarget Cancel;

    #endregion

    #region trigger methods

    [ComVisible(false)]
    public void TriggerStoreCalibrationData()
    {
      // When there are no subscribers, nothing is queued and the call returns at once.
      if (null != StoreCalibrationData)
      {
        try
        {
          // The handler runs on a pool thread, so the caller isn't blocked by COM sinks. The outer
          // catch covers a failure to queue. The inner catch keeps a handler exception from
          // escaping a pool thread, where an unhandled exception would end the process.
          ThreadPool.QueueUserWorkItem((obj) =>
          {
            try
            {
              StoreCalibrationData();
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
    }

    [ComVisible(false)]
    public void TriggerRestoreCalibrationData()
    {
      // This follows the same queue-and-report pattern as TriggerStoreCalibrationData.
      if (null != RestoreCalibrationData)
      {
        try
        {
          ThreadPool.QueueUserWorkItem((obj) =>
          {
            try
            {
              RestoreCalibrationData();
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
    }

    [ComVisible(false)]
    public void TriggerCancel()
    {
      if (null != Cancel)
      {
        try
        {
          ThreadPool.QueueUserWorkItem((obj) =>
          {
            try
            {
              // _state is read when the work item runs, not when TriggerCancel was called. If
              // State is 2 at the trigger and is set to 0 before the pool thread runs, handlers
              // receive 0.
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
    }
    #endregion
  }
}
