/*
 * Holds a set of editable values for COM clients through IService2DCephMainBeam: S1 with its
 * MinS1/MaxS1 bounds, the offsets Dx, Dy and Da, a State code, status and design-area text, and
 * enable flags. Each setter stores the new value and calls RaisePropertyChanged with the
 * property's name only when the value changes. Host code calls the Trigger methods, and each one
 * hands its event to the thread pool so the caller does not wait on a client handler. Exceptions
 * from queuing or from a handler go to OnComClientException. Cancel handlers receive State as it
 * stands when the queued work runs, not when it was triggered.
 */
using System;
using System.Threading;

using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Service2D.COM
{
    /// <summary>
    /// ClassInterfaceType.None limits what COM sees to the members of IService2DCephMainBeam.
    /// ComSourceInterfaces offers the four events to COM clients as connection-point events defined
    /// by IService2DCephMainBeamEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("A86FD508-F499-4354-9E5C-1762BB465355")]
    [ComSourceInterfaces(typeof(IService2DCephMainBeamEvents))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Service2DCephMainBeam : EVTELIO.Business.Common.ComConnectionBase, IService2DCephMainBeam
    {
        /// <summary>
        /// Integer code with no range check. It starts at 0 under the logger constructor and is the
        /// only argument passed to Cancel handlers.
        /// </summary>
        int _state;
        /// <summary>
        /// ComVisible(false) keeps the delegate types out of the COM export. COM clients reach the
        /// events through the source interface instead.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();
        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int state);
        private string _designAreaText;
        private double _s1;
        private double _minS1;
        private double _maxS1;
        private double _dx;
        private double _dy;
        private double _da;
        private bool _isSaveDataEnabled;

        private string _statusText;
        private bool _isDebug;
        private bool _isInteractionEnabled;
        private bool _isEditControlEnabled;

        /// <summary>
        /// Sets the defaults a fresh instance relies on: interaction enabled, edit control
        /// disabled, empty design-area text, and S1 bounds from -100 to 100. S1, Dx, Dy and Da are
        /// not assigned, so they start at 0.
        /// </summary>
        public Service2DCephMainBeam(EVTELIO.Instrumentation.Logging.Contracts.ILogFacade logger, EVTELIO.Instrumentation.MessageBoxService.Contracts.IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _isInteractionEnabled = true;
            _isEditControlEnabled = false;
            _maxS1 = 100.0;
            _minS1 = -100.0;
        }

        /// <summary>
        /// Sets no defaults, so the fields keep their CLR values. MinS1 and MaxS1 are both 0,
        /// IsInteractionEnabled is false, and DesignAreaText and StatusText are null.
        /// </summary>
        public Service2DCephMainBeam()
        {
        }

        public bool IsSaveDataEnabled
        {
            get
            {
                return _isSaveDataEnabled;
            }
            set
            {
                // Assigning the value a property already holds raises nothing. Every property in
                // the class follows this compare-then-raise pattern.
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
                // String != compares content, so an equal string raises nothing. null and "" still
                // count as different values.
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        public double S1
        {
            get
            {
                return _s1;
            }
            set
            {
                // The setter accepts any double; nothing here keeps S1 between MinS1 and MaxS1.
                // Because NaN != NaN is true, assigning NaN again when S1 is already NaN raises S1
                // every time.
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
                // MinS1 and MaxS1 are stored independently, and no check keeps MinS1 at or below
                // MaxS1.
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

        public double Dx
        {
            get
            {
                return _dx;
            }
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
            get
            {
                return _dy;
            }
            set
            {
                if (_dy != value)
                {
                    _dy = value;
                    RaisePropertyChanged("Dy");
                }
            }
        }

        public double Da
        {
            get
            {
                return _da;
            }
            set
            {
                if (_da != value)
                {
                    _da = value;
                    RaisePropertyChanged("Da");
                }
            }
        }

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
        /// These events are raised only by the Trigger methods below, always on a thread-pool
        /// thread.
        /// </summary>
        public event MyEventTarget StartAcquisition;
        public event MyEventTarget SaveData;
        public event MyCancelEventTarget Cancel;
        public event MyEventTarget SetActive;

        // Developers call the following functions that raise the exposed events
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            // With no subscriber, nothing is queued and the call does nothing.
            if (StartAcquisition != null)
            {
                try
                {
                    // QueueUserWorkItem returns at once and the handler runs later on a pool
                    // thread. Two triggers called in a row may therefore run in either order or at
                    // the same time.
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        try
                        {
                            StartAcquisition();
                        }
                        catch (Exception e)
                        {
                            // Catches handler exceptions on the pool thread. An exception left
                            // unhandled there would end the process.
                            OnComClientException(e);
                        }
                    });
                }
                catch (Exception e)
                {
                    // Covers only a failure to queue the work item, not failures inside the
                    // handler.
                    OnComClientException(e);
                }
            }
        }

        [ComVisible(false)]
        public void TriggerSaveData()
        {
            if (SaveData != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        try
                        {
                            SaveData();
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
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
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        try
                        {
                            // Reads _state when the work item runs. If State is 2 at the call and
                            // becomes 3 before the pool thread starts, handlers receive 3.
                            Cancel(_state);
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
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
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        try
                        {
                            // Follows the same queue-and-catch path as TriggerAcquisition, with no
                            // argument.
                            SetActive();
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                    });
                }
                catch (Exception e)
                {
                    OnComClientException(e);
                }
            }
        }
    }
}
