/*
 * Holds sensor offsets and display values that a COM client writes through IService3DSensor,
 * raising a property change whenever one of them actually changes. It sends StartAcquisition,
 * SaveData, SetActive and Cancel back to that client. Managed code drives the outgoing side
 * through the Trigger methods, which raise each event on a thread pool thread and pass any
 * exception to OnComClientException. The State value the client sets is the one later sent with
 * Cancel.
 */
namespace JALNOTRA.Business.Service3D.COM
{
    using System;
    using System.Threading;
    using System.Runtime.InteropServices;
    using EVTELIO.Instrumentation.Logging.Contracts;
    using EVTELIO.Instrumentation.MessageBoxService.Contracts;
    using EVTELIO.Business.Common;

    /// <summary>
    /// Only IService3DSensor is exposed to COM. The events are matched by name to
    /// IService3DSensorEvents, so renaming an event or changing its delegate cuts it off from COM
    /// sinks.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IService3DSensorEvents)), Guid("F46EA372-6EF2-482D-812F-6644A950F453")]
    public class Service3DSensor : ComConnectionBase, IService3DSensor
    {
        private int _state;
        private string _designAreaText;
        private string _statusText;
        private bool _isDebug;

        private double _dx;
        private double _dy;
        private double _c1;
        private double _turnUnitOffset;

        private bool _isSaveDataEnabled;

        /// <summary>
        /// These fields are kept apart from Dx through TurnUnitOffset, and nothing here derives one
        /// set from the other.
        /// </summary>
        private double _ddx;
        private double _ddy;
        private double _dc1;
        private double _dTurnUnitOffset;

        /// <summary>
        /// Neither constructor sets these two, so they start out false and null.
        /// </summary>
        private bool _isSerialNumberVisible;
        private string _serialNumber;
        [ComVisible(false)]
        public delegate void MyEventTarget();
        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int state);
  
        /// <summary>
        /// _statusText also stays null, so the first StatusText assignment, even of an empty
        /// string, raises a change.
        /// </summary>
        public Service3DSensor(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _isSaveDataEnabled = false;
        }
        /// <summary>
        /// COM uses this constructor to create the object. It skips the setup above, so every
        /// numeric value and flag starts the same but DesignAreaText is null instead of empty.
        /// </summary>
        public Service3DSensor()
        {
        }

        #region COM Events

        public event MyEventTarget StartAcquisition;
        public event MyEventTarget SaveData;
        public event MyEventTarget SetActive;
        public event MyCancelEventTarget Cancel;
        #endregion

        #region UseInCode
        /// <summary>
        /// Every setter from here on stores and notifies only when the value differs, so a repeated
        /// assignment raises nothing.
        /// </summary>
        public bool IsSerialNumberVisible
        {
            get { return _isSerialNumberVisible; }
            set
            {
                if (_isSerialNumberVisible != value)
                {
                    _isSerialNumberVisible = value;
                    RaisePropertyChanged("IsSerialNumberVisible");
                }
            }
        }

        /// <summary>
        /// Readable over COM as well. A null serial number and an empty one count as different, so
        /// switching between them raises a change.
        /// </summary>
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

        public int State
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

        public string DesignAreaText
        {
            get { return _designAreaText; }
            set {
                if (_designAreaText != value) {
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

        /// <summary>
        /// Doubles compare exactly: going from 1.0 to 1.0000000001 is a change, going from 0.0 to
        /// -0.0 is not, and NaN raises a change on every assignment.
        /// </summary>
        public double Dx
        {
            get { return _dx; }
            set
            {
                if (_dx != value)
                {
                    _dx = value;
                    RaisePropertyChanged("Dx");
                }
            }
        }

        public double Dy
        {
            get { return _dy; }
            set
            {
                if (_dy != value)
                {
                    _dy = value;
                    RaisePropertyChanged("Dy");
                }
            }
        }

        public double C1
        {
            get { return _c1; }
            set
            {
                if (_c1 != value)
                {
                    _c1 = value;
                    RaisePropertyChanged("C1");
                }
            }
        }

        public double TurnUnitOffset
        {
            get { return _turnUnitOffset; }
            set
            {
                if (_turnUnitOffset != value)
                {
                    _turnUnitOffset = value;
                    RaisePropertyChanged("TurnUnitOffset");
                }
            }
        }

        public bool IsSaveDataEnabled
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


        /// <summary>
        /// Each delta raises a notification under its own name, so listeners for "Dx" are not told
        /// about changes to Ddx.
        /// </summary>
        public double Ddx
        {
            get { return _ddx; }
            set
            {
                if (_ddx != value)
                {
                    _ddx = value;
                    RaisePropertyChanged("Ddx");
                }
            }
        }

        public double Ddy
        {
            get { return _ddy; }
            set
            {
                if (_ddy != value)
                {
                    _ddy = value;
                    RaisePropertyChanged("Ddy");
                }
            }
        }

        public double Dc1
        {
            get { return _dc1; }
            set
            {
                if (_dc1 != value)
                {
                    _dc1 = value;
                    RaisePropertyChanged("Dc1");
                }
            }
        }

        public double DTurnUnitOffset
        {
            get { return _dTurnUnitOffset; }
            set
            {
                if (_dTurnUnitOffset != value)
                {
                    _dTurnUnitOffset = value;
                    RaisePropertyChanged("DTurnUnitOffset");
                }
            }
        }

        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            if (StartAcquisition != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // The event is read again here, so handlers removed after the null
                            // check cause an exception that the catch below reports. That catch
                            // also keeps a client's exception from escaping the pool thread, where
                            // it would end the process.
                            StartAcquisition();
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                        return;
                    });
                }
                catch (Exception e)
                {
                    // Reports a failure to queue the work item.
                    OnComClientException(e);
                }
            }
        }

        [ComVisible(false)]
        public void TriggerSaveData()
        {
            // Raises are queued independently, so the client may receive SaveData before a
            // StartAcquisition that was triggered earlier.
            if (SaveData != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            SaveData();
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                        return;
                    });
                }
                catch (Exception e)
                {
                    OnComClientException(e);
                }
            }

        }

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
                            // Sends _state as it stands when the pool thread runs, not as it was
                            // when TriggerCancel was called.
                            Cancel(_state);
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                        return;
                    });
                }
                catch (Exception e)
                {
                    OnComClientException(e);
                }
            }

        }

        [ComVisible(false)]
        public void TriggerSetActive()
        {
            if (SetActive != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // Handlers run in turn, and an exception from one skips the handlers
                            // after it.
                            SetActive();
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                        return;
                    });
                }
                catch (Exception e)
                {
                    OnComClientException(e);
                }
            }

        }
        #endregion
    }
}
