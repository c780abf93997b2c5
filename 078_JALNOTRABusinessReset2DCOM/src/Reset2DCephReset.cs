/*
 * Holds numeric values, texts and flags for COM clients behind IReset2DCephReset, and lets .NET
 * code notify those clients through four events. Every property setter stores the new value and
 * calls RaisePropertyChanged with the property name, but only when the value differs from the
 * stored one. The Trigger methods are hidden from COM. Each one queues its event onto a
 * thread-pool thread, so the caller returns before any handler runs, and passes any exception to
 * OnComClientException. COM sinks receive the events through IReset2DResetCephAdjustmentEvents,
 * and TriggerCancel hands them the state value.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.Reset2D.COM {
    /// <summary>
    /// With no class interface generated, COM clients see only IReset2DCephReset and the event
    /// source interface. Public members outside that contract, such as the Trigger methods and the
    /// getters the interface omits, are reachable from .NET only.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IReset2DResetCephAdjustmentEvents))]
    [Guid("7ED71E63-DF92-4A48-9130-30F58444A447")]
    public class Reset2DCephReset : ComConnectionBase, IReset2DCephReset {
        /// <summary>
        /// Sent to Cancel handlers by TriggerCancel. It is 0 under either constructor, set
        /// explicitly in one and left at its default in the other.
        /// </summary>
        private int _state;
        private string _designAreaText;
        /// <summary>
        /// These eight doubles are set by neither constructor, so they start at 0.0 until a client
        /// writes them.
        /// </summary>
        private double _dx;
        private double _dy;
        private double _da;
        private double _dxq;
        private double _dyq;
        private double _daq;
        private double _bx;
        private double _by;
        private bool _isDebug;
        private bool _isInteractionEnabled;
        /// <summary>
        /// Neither constructor assigns this, so StatusText reads null until it is first set.
        /// </summary>
        private string _statusText;

        /// <summary>
        /// Passes logger and message box service to the base, then sets the defaults: empty design
        /// text, state 0, debug off and interaction on.
        /// </summary>
        public Reset2DCephReset( ILogFacade logger, IMessageBoxService messageBoxService ) : base( logger, messageBoxService ) {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _isInteractionEnabled = true;
        }

        /// <summary>
        /// COM creation of a .NET class needs a public parameterless constructor. This one runs the
        /// base parameterless constructor and assigns nothing, so DesignAreaText starts null and
        /// IsInteractionEnabled starts false, unlike with the other constructor.
        /// </summary>
        public Reset2DCephReset( ) {
        }

        // Eveneten

        [ ComVisible( false ) ]
        public delegate void MyEventTarget( );

        /// <summary>
        /// Each event name matches a method of IReset2DResetCephAdjustmentEvents, which is how
        /// interop routes a raise to connected COM sinks under DispIds 50 to 53. Renaming an event
        /// here without renaming the interface method breaks that link.
        /// </summary>
        public event MyEventTarget ResetAdjustment;

        public event MyEventTarget ResetDiaphragm;

        public event MyEventTarget SaveData;

        [ ComVisible( false ) ]
        public delegate void MyCancelEventTarget( int state );

        public event MyCancelEventTarget Cancel;

        // Eigenschaften

        public int State {
            get {
                return _state;
            }
            set {
                // Only a real change notifies. Setting State to 3 when it already holds 3 stores
                // nothing and raises no property change.
                if( _state != value ) {
                    _state = value;
                    RaisePropertyChanged( "State" );
                }
            }
        }

        public string DesignAreaText {
            get {
                return _designAreaText;
            }
            set {
                // String != compares contents, so assigning an equal string stays silent, while
                // null and "" count as different and do raise.
                if( _designAreaText != value ) {
                    _designAreaText = value;
                    RaisePropertyChanged( "DesignAreaText" );
                }
            }
        }

        public double Dx {
            get {
                return _dx;
            }
            set {
                // The comparison is exact. NaN never equals itself, so assigning NaN over NaN
                // raises every time, while 0.0 over -0.0 counts as equal, stays silent and keeps
                // -0.0.
                if( _dx != value ) {
                    _dx = value;
                    RaisePropertyChanged( "Dx" );
                }
            }
        }

        public double Dy {
            get {
                return _dy;
            }
            set {
                if( _dy != value ) {
                    _dy = value;
                    RaisePropertyChanged( "Dy" );
                }
            }
        }

        public double Da {
            get {
                return _da;
            }
            set {
                if( _da != value ) {
                    _da = value;
                    RaisePropertyChanged( "Da" );
                }
            }
        }

        public double Dxq {
            get {
                return _dxq;
            }
            set {
                if( _dxq != value ) {
                    _dxq = value;
                    RaisePropertyChanged( "Dxq" );
                }
            }
        }

        public double Dyq {
            get {
                return _dyq;
            }
            set {
                if( _dyq != value ) {
                    _dyq = value;
                    RaisePropertyChanged( "Dyq" );
                }
            }
        }

        public double Daq {
            get {
                return _daq;
            }
            set {
                if( _daq != value ) {
                    _daq = value;
                    RaisePropertyChanged( "Daq" );
                }
            }
        }

        public double Bx {
            get {
                return _bx;
            }
            set {
                if( _bx != value ) {
                    _bx = value;
                    RaisePropertyChanged( "Bx" );
                }
            }
        }

        public double By {
            get {
                return _by;
            }
            set {
                if( _by != value ) {
                    _by = value;
                    RaisePropertyChanged( "By" );
                }
            }
        }

        /// <summary>
        /// The interface makes StatusText set-only, so this getter serves .NET callers alone.
        /// </summary>
        public string StatusText {
            get {
                return _statusText;
            }
            set {
                if( _statusText != value ) {
                    _statusText = value;
                    RaisePropertyChanged( "StatusText" );
                }
            }
        }

        public bool IsDebug {
            get {
                return _isDebug;
            }
            set {
                if( _isDebug != value ) {
                    _isDebug = value;
                    RaisePropertyChanged( "IsDebug" );
                }
            }
        }

        public bool IsInteractionEnabled {
            get {
                return _isInteractionEnabled;
            }
            set {
                if( _isInteractionEnabled != value ) {
                    _isInteractionEnabled = value;
                    RaisePropertyChanged( "IsInteractionEnabled" );
                }
            }
        }

        // Methoden

        [ ComVisible( false ) ]
        public void TriggerResetDiaphragm( ) {
            // The null check means triggering with no .NET handler or connected COM sink queues
            // nothing.
            if( ResetDiaphragm != null ) {
                try {
                    // The handlers run on a pool thread, so the caller never waits on COM clients.
                    // The pool keeps no order, so two triggers in a row may run in either order or
                    // at the same time.
                    ThreadPool.QueueUserWorkItem( obj => {
                        try {
                            // A multicast invoke calls handlers in subscription order. If one
                            // throws, the remaining handlers are skipped and the exception goes to
                            // OnComClientException on the pool thread.
                            ResetDiaphragm( );
                        }
                        catch( Exception ex ) {
                            OnComClientException( ex );
                        }
                    } );
                }
                catch( Exception ex ) {
                    // Catches a failure of QueueUserWorkItem itself, which surfaces on the calling
                    // thread before any handler has run.
                    OnComClientException( ex );
                }
            }
        }

        [ ComVisible( false ) ]
        public void TriggerResetAdjustment( ) {
            if( ResetAdjustment != null ) {
                try {
                    ThreadPool.QueueUserWorkItem( obj => {
                        try {
                            ResetAdjustment( );
                        }
                        catch( Exception ex ) {
                            OnComClientException( ex );
                        }
                    } );
                }
                catch( Exception ex ) {
                    OnComClientException( ex );
                }
            }
        }

        [ ComVisible( false ) ]
        public void TriggerSaveData( ) {
            if( SaveData != null ) {
                try {
                    ThreadPool.QueueUserWorkItem( obj => {
                        try {
                            SaveData( );
                        }
                        catch( Exception ex ) {
                            OnComClientException( ex );
                        }
                    } );
                }
                catch( Exception ex ) {
                    OnComClientException( ex );
                }
            }
        }

        [ ComVisible( false ) ]
        public void TriggerCancel( ) {
            if( Cancel != null ) {
                try {
                    ThreadPool.QueueUserWorkItem( obj => {
                        try {
                            // _state is read when the work item runs, not when TriggerCancel is
                            // called. If State was 2 at the call and is set to 5 just after,
                            // handlers may receive 5.
                            Cancel( _state );
                        }
                        catch( Exception ex ) {
                            OnComClientException( ex );
                        }
                    } );
                }
                catch( Exception ex ) {
                    OnComClientException( ex );
                }
            }
        }



    }
}
