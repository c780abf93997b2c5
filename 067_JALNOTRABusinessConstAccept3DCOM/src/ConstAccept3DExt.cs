using System;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.ConstAccept3D.COM
{
    /// <summary>
    /// Reduced variant of the bridge with only state, texts and debug flag in, and start/cancel
    /// out; its DispIds mirror the first four of IConstAccept3D.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IConstAccept3DExtEvents))]
    [Guid("FDFF4777-1142-41a4-AEB1-BEFFD2CFA602")]
    [ComVisible(true)]
    public class ConstAccept3DExt : ComConnectionBase, IConstAccept3DExt
    {
        #region private fields

        private int _state;
        private string _designAreaText;
        private string _statusText;
        private bool _isDebug;

        #endregion

        #region Ctor

        /// <summary>
        /// Explicit initial values give the host empty strings, zero state and debug off.
        /// </summary>
        public ConstAccept3DExt(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";

            _state = 0;
            _isDebug = false;
            _statusText = "";
        }

        /// <summary>
        /// COM activation path. It bypasses the logging constructor, so the text fields start as
        /// null.
        /// </summary>
        public ConstAccept3DExt()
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

        #endregion

        #region public events
        public event MyEventTarget StartAcquisition;

        public event MyCancelEventTarget Cancel;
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
                // Notifies only on an actual change, so a host re-sending the same state causes no
                // refresh.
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
        #endregion

        #region event triggers

        /// <summary>
        /// Trigger the StartAcquisition event
        /// </summary>
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            if (StartAcquisition != null)
            {
                try
                {
                    // Raised on a thread-pool thread, so the host receives the callback
                    // asynchronously and handler exceptions are routed to OnComClientException.
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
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
                            // Reads _state when the queued work runs, so a State change after the
                            // click but before execution is reported instead.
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

        #endregion
    }
}
