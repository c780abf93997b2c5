/*
 * Exposes an object that a COM client creates and drives. The client sets the state and text
 * properties, and .NET code in this process raises events back to the client. Each property setter
 * stores the new value and calls RaisePropertyChanged from the base class, but only when the value
 * actually differs. Each Trigger method posts one event to a thread-pool thread, so the caller
 * does not wait for the client's handler. The event arguments are the current field values read on
 * that worker thread, so Length, SerialNumber and the checkbox flags must be set before the
 * matching Trigger call.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.ConstAccept3D.COM
{
    /// <summary>
    /// Guid fixes the class ID that clients register and create. ComSourceInterfaces publishes the
    /// events below as COM connection-point events of IConstAccept3DEvents, so each event name must
    /// match a method name there. ClassInterfaceType.None means clients see no generated class
    /// interface, only the interfaces the class implements.
    /// </summary>
    [Guid("83648ABB-4195-475D-B44E-A09A5371CB87")]
	[ComSourceInterfaces(typeof (IConstAccept3DEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
    public class ConstAccept3D : ComConnectionBase, IConstAccept3D
    {
        #region private fields

        /// <summary>
        /// Sent as the argument of Cancel, and exposed to COM only through the write-only State
        /// setter.
        /// </summary>
        private int _state;
        private string _designAreaText;
        /// <summary>
        /// Read together with _serialNumber by TriggerCheckAndSave when its work item runs.
        /// </summary>
        private double _length;
        private bool _isArtefactChecked;
        private bool _isArtefactCheckEnabled;
        private bool _isDiaphragmBorderChecked;
        private string _statusText;
        private bool _isDebug;
        private string _serialNumber;

        #endregion

        #region Ctor

        /// <summary>
        /// Starting the strings at empty rather than null means event payloads and setter
        /// comparisons begin from an empty value.
        /// </summary>
        public ConstAccept3D(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            
            _state = 0;
            _isDebug = false;
            _length = 0;
            _isArtefactChecked = false;
            _isArtefactCheckEnabled = false;
            _statusText = "";
            _serialNumber = "";

            _isDiaphragmBorderChecked = false;
        }

        /// <summary>
        /// A public parameterless constructor is needed for COM creation. On this path the string
        /// fields stay null, so a first assignment of an empty string counts as a change and raises
        /// a notification.
        /// </summary>
        public ConstAccept3D()
        {
        }
        #endregion

        #region public types

        /// <summary>
        /// This callback is used to notify the client of a poll order for a given message.
        /// </summary>
        /// <param name="state">The state warning semaphore</param>
        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int state);
        /// <summary>
        /// This callback is used to notify the client for the Clicking at "Erfassung starten"
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// This callback is used to notify the client for the Clicking at "Daten speichern und prüfen"
        /// </summary>
        /// <param name="length">The measured length</param>
        /// <param name="serialNumber">The serial number</param>
        [ComVisible(false)]
        public delegate void MyCheckEventTarget(double length, string serialNumber);

        /// <summary>
        /// This callback is used to notify the client for the check of the artefact
        /// </summary>
        /// <param name="isChecked"></param>
        [ComVisible(false)]
        public delegate void MyCheckboxChangedEventTarget(bool isChecked);

        #endregion

        #region public events
        /// <summary>
        /// Each event name matches a method in IConstAccept3DEvents, which is how COM clients
        /// receive it.
        /// </summary>
        public event MyEventTarget StartAcquisition;

        public event MyCancelEventTarget Cancel;

        public event MyCheckEventTarget CheckAndSave;

        /// <summary>
        /// ArtefactChanged and DiaphragmBorderChanged share one delegate type and differ only in
        /// which flag they pass.
        /// </summary>
        public event MyCheckboxChangedEventTarget ArtefactChanged;

        public event MyCheckboxChangedEventTarget DiaphragmBorderChanged;

        #endregion

        #region public properties

        /// <summary>
        /// The state of the device as an encoded integer.
        /// </summary>
        public int State
        {
            get { return _state; }
            set
            {
                // Assigning an equal value raises nothing: setting State to 3 twice notifies once.
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChanged("State");
                }
            }
        }
        /// <summary>
        /// The warning message that has to be displayed on the warning plane.
        /// </summary>
        public string DesignAreaText
        {
            get { return _designAreaText; }
            set
            {
                // String inequality compares contents, so assigning a new string with the same
                // text raises nothing.
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }
        /// <summary>
        /// The status line words to be shown on the left above the device
        /// </summary>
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
        /// <summary>
        /// Debug mode usually uses the simulator. When switched off, it uses the real device driver.
        /// </summary>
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

        /// <summary>
        /// Determines wether Artefact checkbox is enabled
        /// </summary>
        public bool IsArtefactCheckEnabled
        {
            get { return _isArtefactCheckEnabled; }
            set
            {
                if (_isArtefactCheckEnabled != value)
                {
                    _isArtefactCheckEnabled = value;
                    RaisePropertyChanged("IsArtefactCheckEnabled");
                }
            }
        }

        /// <summary>
        /// Determines wether Artefact checkbox is checked
        /// </summary>
        public bool IsArtefactChecked
        {
            get { return _isArtefactChecked; }
            set
            {
                if (_isArtefactChecked != value)
                {
                    _isArtefactChecked = value;
                    RaisePropertyChanged("IsArtefactChecked");
                }
            }
        }
        /// <summary>
        /// Determines wether DiaphragmBordewr checkbox is checked
        /// </summary>
        public bool IsDiaphragmBorderChecked
        {
            get { return _isDiaphragmBorderChecked; }
            set
            {
                if (_isDiaphragmBorderChecked != value)
                {
                    _isDiaphragmBorderChecked = value;
                    RaisePropertyChanged("IsDiaphragmBorderChecked");
                }
            }
        }
        
        /// <summary>
        /// Length, SerialNumber, IsArtefactChecked and IsDiaphragmBorderChecked are not part of
        /// IConstAccept3D, so they are set from .NET code rather than through that dispatch
        /// interface.
        /// </summary>
        public double Length
        {
            get { return _length; }
            set
            {
                // Double inequality is true for NaN against NaN, so assigning NaN repeatedly
                // notifies every time.
                if (_length != value)
                {
                    _length = value;
                    RaisePropertyChanged("Length");
                }
            }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    RaisePropertyChanged("SerialNumber");
                }
            }
        }

        #endregion

        #region event triggers

        /// <summary>
        /// Trigger the StartAcquisition event
        /// </summary>
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            // With no subscriber, nothing is queued and the call returns at once.
            if (StartAcquisition != null)
            {
                try
                {
                    // Queuing returns before the client's handler runs, so a slow or blocking COM
                    // handler does not hold up the caller.
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // An exception escaping a thread-pool work item would end the process,
                            // so handler failures are caught here and passed to
                            // OnComClientException.
                            StartAcquisition();
                        }
                        catch (Exception ex)
                        {
                            OnComClientException(ex);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // This outer catch covers only a failure to queue the work item. Handler
                    // exceptions are caught inside the lambda.
                    OnComClientException(ex);
                }
            }
        }

        /// <summary>
        /// Trigger the Cancel event
        /// </summary>
        [ComVisible(false)]
        public void TriggerCancel()
        {
            if (Cancel != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // _state is read when the work item runs, not when TriggerCancel is
                            // called, so a State change in between is what the client receives.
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
        }
        /// <summary>
        /// Trigger the CheckAndSave event
        /// </summary>
        [ComVisible(false)]
        public void TriggerCheckAndSave()
        {
            if (CheckAndSave != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // Both values are read on the worker thread. For example, if Length is
                            // set to 12.5, TriggerCheckAndSave is called, and Length is then set
                            // to 13 before the item runs, the handler may receive 13.
                            CheckAndSave(_length, _serialNumber);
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
        /// Trigger the ArtefactChanged event
        /// </summary>
        [ComVisible(false)]
        public void TriggerArtefactChanged()
        {
            if (ArtefactChanged != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // Passes whatever IsArtefactChecked holds when the work item runs, so
                            // set the property before calling this method.
                            ArtefactChanged(_isArtefactChecked);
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
        /// Trigger the DiaphragmBorderChanged event
        /// </summary>
        [ComVisible(false)]
        public void TriggerDiaphragmBorderChanged()
        {
            if (DiaphragmBorderChanged != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // Like ArtefactChanged, this reads the flag on the worker thread, so
                            // it reports the latest assigned value.
                            DiaphragmBorderChanged(_isDiaphragmBorderChecked);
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
