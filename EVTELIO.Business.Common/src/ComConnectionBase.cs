using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Localization;

namespace EVTELIO.Business.Common
{
    /// <summary>
    /// Base of the COM objects through which an external test tool drives a service screen. Created by a
    /// model (with logger and message box service) it registers itself in the running object table under
    /// its class's GUID, so the tool can attach to it; UnregisterComObject takes it out again. An exception
    /// from a tool's event handler is logged and shown.
    /// </summary>
    public class ComConnectionBase : INotifyPropertyChanged
    {
        private readonly ILogFacade _logger;
        private readonly IMessageBoxService _messageBoxService;
        private int _registration;
        private bool _isRegistered;

        /// <summary>For COM activation: no services, no registration.</summary>
        public ComConnectionBase()
        {
        }

        public ComConnectionBase(ILogFacade logger, IMessageBoxService messageBoxService)
        {
            _logger = logger;
            _messageBoxService = messageBoxService;
            RegisterComObject();
        }

        /// <summary>States of the software update screens' COM objects.</summary>
        public enum States
        {
            Normal = 0,
            Searching = 1
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void UnregisterComObject()
        {
            if (!_isRegistered) return;
            Ole32.RevokeActiveObject(_registration);
            _isRegistered = false;
            Log(l => l.Info("UnregisterComObject: " + GetType().Name + " revoked from the running object table"));
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void OnComClientException(Exception ex)
        {
            Log(l => l.Error("OnComClientException: " + GetType().Name + ": the COM client failed: " + ex));
            if (_messageBoxService != null)
            {
                _messageBoxService.ShowMessageBox(LangDB.ErrorText, LangDB.ErrorCOMText, ex.Message, 0);
            }
        }

        private void RegisterComObject()
        {
            var attribute = (GuidAttribute)Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute));
            if (attribute == null) return;
            var clsid = new Guid(attribute.Value);
            var result = Ole32.RegisterActiveObject(this, ref clsid, Ole32.ActiveObjectStrong, out _registration);
            _isRegistered = result == 0;
            Log(l => l.Info(string.Format("RegisterComObject: {0} {1} in the running object table (0x{2:X8})",
                GetType().Name, _isRegistered ? "registered" : "not registered", result)));
        }

        private void Log(Action<ILogFacade> write)
        {
            if (_logger != null) write(_logger);
        }
    }
}
