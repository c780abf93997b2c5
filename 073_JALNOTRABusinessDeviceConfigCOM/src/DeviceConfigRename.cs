/*
 * Holds the data and events for a COM-visible device rename dialog: the old and new name, a
 * numeric state, a design area text, a status text and a debug flag. Each setter announces a real
 * change through RaisePropertyChanged. TriggerCancel and TriggerSave send the user's choice back
 * to the COM client by raising the Cancel and Save source events on thread-pool threads, and they
 * pass handler exceptions to OnComClientException.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.DeviceConfig.COM
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDeviceConfigRenameEvents))]
    [ComVisible(true)]
    [Guid("9D452807-9D5D-4030-B801-D297134E9FAC")]
    public class DeviceConfigRename : ComConnectionBase, IDeviceConfigRename
    {
        /// <summary>
        /// Passed to Cancel subscribers; it is 0 after the logger constructor.
        /// </summary>
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;
        /// <summary>
        /// _oldName, _newName and _statusText start as null; only _designAreaText is set to an
        /// empty string.
        /// </summary>
        private string _oldName;
        private string _newName;

        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);

        [ComVisible(false)]
        public delegate void MyEventTarget();

        public event MyEventCancelTarget Cancel;
        public event MyEventTarget Save;


        /// <summary>
        /// Leaves every field at its default, so _designAreaText is null here rather than empty.
        /// </summary>
        public DeviceConfigRename()
        {
        }

        public DeviceConfigRename(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
        }

        public int State
        {
            get { return _state; }
            set
            {
                // Raises "State" only on an actual change, and every setter in this class works
                // the same way.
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

        public string OldName
        {
            get { return _oldName; }
            set
            {
                if (_oldName != value)
                {
                    _oldName = value;
                    RaisePropertyChanged("OldName");
                }
            }
        }

        public string NewName
        {
            get { return _newName; }
            set
            {
                if (_newName != value)
                {
                    _newName = value;
                    RaisePropertyChanged("NewName");
                }
            }
        }

        [ComVisible(false)]
        public void TriggerCancel()
        {
            // With no subscriber, nothing is queued and the call returns at once.
            if (Cancel == null)
                return;

            try
            {
                // Runs the handler on a thread-pool thread so the caller is not blocked by the COM
                // client. The handler gets _state as it is read when the work item runs. Handler
                // exceptions go to OnComClientException, and the outer catch handles a failure to
                // queue.
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    try
                    {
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

        [ComVisible(false)]
        public void TriggerSave()
        {
            if (Save == null)
                return;

            try
            {
                // Uses the same pattern as TriggerCancel, with no argument.
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    try
                    {
                        Save();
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
