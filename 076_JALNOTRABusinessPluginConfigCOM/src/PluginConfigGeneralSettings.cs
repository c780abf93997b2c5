/*
 * Exposes a set of general plug-in settings to a COM client: state, two display texts, a debug
 * flag, log level, data container path, trash collection flag, retention days and a language
 * output flag. The class keeps each value in a private field, and a setter raises a
 * property-changed notification through the base class only when the value actually changes. A
 * separate source interface lets COM clients sink a SaveData event. Managed code raises that event
 * through TriggerSaveData, which runs the handlers on a thread-pool thread and passes any
 * exception to the base class's OnComClientException.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.PluginConfig.COM
{
    [Guid("AAA1D795-6D31-45E1-86C1-8211BA250402")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPluginConfigGeneralSettings
    {
        #region Properties

        /// <summary>
        /// The first four members are set-only through this dispatch interface, so COM clients can
        /// write them but not read them back. The class's getters are reachable only from managed
        /// code.
        /// </summary>
        [DispId(1)]
        int State { set; }
        [DispId(2)]
        string DesignAreaText { set; }
        [DispId(3)]
        string StatusText { set; }
        [DispId(4)]
        bool IsDebug { set; }

        /// <summary>
        /// DispIds 5 to 9 give the read-write settings stable dispatch ids, so late-bound clients
        /// keep working if members are reordered.
        /// </summary>
        [DispId(5)]
        int LogLevel { get; set; }

        [DispId(6)]
        string DataContainerPath { get; set; }

        [DispId(7)]
        bool IsTrashCollectionActive { get; set; }

        [DispId(8)]
        int RetensionDays { get; set; }

        [DispId(9)]
        bool LanguageOutput { get; set; }

        #endregion
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("B5205314-16E7-4E0B-B7B3-FB60129F01CF")]
    public interface IPluginConfigGeneralSettingsEvents
    {
        #region Methods (Events)

        /// <summary>
        /// COM event sinks receive the class's SaveData event through this method, matched by name
        /// via ComSourceInterfaces, with dispatch id 50.
        /// </summary>
        [DispId(50)]
        void SaveData();

        #endregion
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IPluginConfigGeneralSettingsEvents))]
    [Guid("C42D7E8C-C091-4397-BD7E-FD57BF63A571")]
    public class PluginConfigGeneralSettings : ComConnectionBase, IPluginConfigGeneralSettings
    {
        #region Fields

        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;
        private string _dataContainerPath;
        private int _loglevel;
        private bool _languageOutput;
        private int _retensionDays;
        private bool _isTrashCollectionActive;

        #endregion

        #region c'Tors

        /// <summary>
        /// Sets explicit defaults for some fields only. _statusText and _dataContainerPath stay
        /// null, _retensionDays stays 0 and _isTrashCollectionActive stays false.
        /// </summary>
        public PluginConfigGeneralSettings(ILogFacade logger, IMessageBoxService messageBoxService):base(logger, messageBoxService)
        {
            this._designAreaText = "";
            this._state = 0;
            this._isDebug = false;
            this._loglevel = 0;
            this._languageOutput = false;
        }

        /// <summary>
        /// COM activation of a .NET class uses a public parameterless constructor. This one calls
        /// the base's parameterless constructor instead of passing a logger, and it leaves
        /// _designAreaText null rather than "".
        /// </summary>
        public PluginConfigGeneralSettings()
        {
        }

        #endregion

        #region Properties

        public int State
        {
            get { return this._state; }
            set
            {
                // The equality guard suppresses redundant notifications. Setting State to 0 on a
                // new instance raises nothing, while setting it to 2 raises "State" once.
                if (this._state != value)
                {
                    this._state = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        public string DesignAreaText
        {
            get { return this._designAreaText; }
            set
            {
                // For strings, != compares contents, so assigning an equal string raises nothing,
                // but changing null to "" does raise a notification.
                if (this._designAreaText != value)
                {
                    this._designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        public string StatusText
        {
            get { return this._statusText; }
            set
            {
                if (this._statusText != value)
                {
                    this._statusText = value;
                    RaisePropertyChanged("StatusText");
                }
            }
        }

        public bool IsDebug
        {
            get { return this._isDebug; }
            set
            {
                if (this._isDebug != value)
                {
                    this._isDebug = value;
                    RaisePropertyChanged("IsDebug");
                }
            }
        }

        public int LogLevel
        {
            get { return this._loglevel; }
            set
            {
                if (this._loglevel != value)
                {
                    this._loglevel = value;
                    RaisePropertyChanged("LogLevel");
                }
            }
        }

        public bool LanguageOutput
        {
            get { return this._languageOutput; }
            set
            {
                if (this._languageOutput != value)
                {
                    this._languageOutput = value;
                    RaisePropertyChanged("LanguageOutput");
                }
            }
        }

        public string DataContainerPath
        {
            get { return this._dataContainerPath; }
            set
            {
                if (this._dataContainerPath != value)
                {
                    this._dataContainerPath = value;
                    RaisePropertyChanged("DataContainerPath");
                }
            }
        }

        public int RetensionDays
        {
            get { return this._retensionDays; }
            set
            {
                if (this._retensionDays != value)
                {
                    this._retensionDays = value;
                    RaisePropertyChanged("RetensionDays");
                }
            }
        }

        public bool IsTrashCollectionActive
        {
            get { return this._isTrashCollectionActive; }
            set
            {
                if (this._isTrashCollectionActive != value)
                {
                    this._isTrashCollectionActive = value;
                    RaisePropertyChanged("IsTrashCollectionActive");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The delegate is hidden from COM. Its parameterless void signature matches SaveData on
        /// the event interface.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// The field: target applies ComVisible(false) to the compiler-generated backing delegate
        /// field rather than to the event itself.
        /// </summary>
        [field: ComVisible(false)]
        public event MyEventTarget SaveData;

        /// <summary>
        /// Returns at once if nobody has subscribed. Otherwise it queues the invocation on the
        /// thread pool, so the caller does not wait for the COM client's handler. The outer catch
        /// covers a failure to queue the work, and the inner catch covers exceptions thrown by
        /// handlers on the worker thread.
        /// </summary>
        [ComVisible(false)]
        public void TriggerSaveData()
        {
            if (SaveData != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // Invokes every subscribed handler in order. If one handler throws,
                            // the remaining ones are not called, and the exception goes to
                            // OnComClientException.
                            SaveData();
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

        #endregion
    }
}
