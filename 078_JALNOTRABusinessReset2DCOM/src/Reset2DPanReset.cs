/*
 * Keeps eleven doubles plus state, text and flags behind IReset2DPanReset, using the same pattern
 * as the ceph class. Each setter stores the value and calls RaisePropertyChanged only on a real
 * change. .NET code fires ResetAdjustment, ResetDiaphragm, SaveData and Cancel through the Trigger
 * methods, which are hidden from COM. Each raise is handed to the thread pool, and exceptions from
 * the handlers or from queuing go to OnComClientException. COM sinks receive the events through
 * IReset2DPanResetEvents, and Cancel carries the state value read at run time.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.Reset2D.COM {
    /// <summary>
    /// Without a generated class interface, COM reaches only IReset2DPanReset and the
    /// IReset2DPanResetEvents source, so member order in this class has no effect on dispatch.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IReset2DPanResetEvents))]
    [Guid("F7553217-A6DF-42B2-806C-DEF1550FD601")]
    public class Reset2DPanReset : ComConnectionBase, IReset2DPanReset {
        /// <summary>
        /// Handed to Cancel sinks by TriggerCancel. It is 0 under either constructor, set
        /// explicitly in one and by default in the other.
        /// </summary>
        private int _state;
        private string _designAreaText;
        private double _dx;
        private double _dy;
        private double _da;
        private double _a1;
        private double _a2;
        private double _c1;
        private double _bx;
        private double _by;
        private double _bf;
        private double _bw;
        /// <summary>
        /// Starts at 0.0 under both constructors. Unlike the text and flag fields, it is readable
        /// from COM through DispId 16.
        /// </summary>
        private double _turnUnitOffset;
        private bool _isDebug;
        private bool _isInteractionEnabled;
        /// <summary>
        /// No constructor sets this, so StatusText stays null until first assigned.
        /// </summary>
        private string _statusText;

        /// <summary>
        /// Forwards logger and message box service to the base, then sets empty design text, state
        /// 0, debug off and interaction on.
        /// </summary>
        public Reset2DPanReset( ILogFacade logger, IMessageBoxService messageBoxService ) : base( logger, messageBoxService ) {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _isInteractionEnabled = true;
        }

        /// <summary>
        /// The public parameterless constructor that COM creation needs. It sets no field, so
        /// DesignAreaText starts null and IsInteractionEnabled false, where the logging constructor
        /// gives "" and true.
        /// </summary>
        public Reset2DPanReset( ) {
        }

        // Eveneten

        [ ComVisible( false ) ]
        public delegate void MyEventTarget( );

        /// <summary>
        /// Interop pairs these event names with the methods of IReset2DPanResetEvents, so a raise
        /// reaches COM sinks under DispIds 50 to 53, and a name mismatch would leave sinks
        /// unnotified.
        /// </summary>
        public event MyEventTarget ResetAdjustment;

        public event MyEventTarget ResetDiaphragm;

        public event MyEventTarget SaveData;

        [ ComVisible( false ) ]
        public delegate void MyCancelEventTarget( int state );

        /// <summary>
        /// Sinks get an int with the cancel notification, namely the _state value current when the
        /// queued work item runs.
        /// </summary>
        public event MyCancelEventTarget Cancel;

        // Eigenschaften

        public int State {
            get {
                return _state;
            }
            set {
                // Equal values are ignored: writing 0 to a fresh object's State raises nothing.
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
                // Contents decide equality, so a fresh parameterless object moving from null to ""
                // does raise a change.
                if( _designAreaText != value ) {
                    _designAreaText = value;
                    RaisePropertyChanged( "DesignAreaText" );
                }
            }
        }

        /// <summary>
        /// Declared ahead of Dx, yet it dispatches as DispId 16, because COM follows the interface
        /// numbering, not class order.
        /// </summary>
        public double TurnUnitOffset {
            get {
                return _turnUnitOffset;
            }
            set {
                // The check is exact with no tolerance. Writing 1.5 over 1.5 is silent, but
                // 1.5000001 raises.
                if( _turnUnitOffset != value ) {
                    _turnUnitOffset = value;
                    RaisePropertyChanged( "TurnUnitOffset" );
                }
            }
        }

        public double Dx {
            get {
                return _dx;
            }
            set {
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

        public double A1 {
            get {
                return _a1;
            }
            set {
                if( _a1 != value ) {
                    _a1 = value;
                    RaisePropertyChanged( "A1" );
                }
            }
        }

        public double A2 {
            get {
                return _a2;
            }
            set {
                if( _a2 != value ) {
                    _a2 = value;
                    RaisePropertyChanged( "A2" );
                }
            }
        }

        public double C1 {
            get {
                return _c1;
            }
            set {
                if( _c1 != value ) {
                    _c1 = value;
                    RaisePropertyChanged( "C1" );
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

        public double Bf {
            get {
                return _bf;
            }
            set {
                if( _bf != value ) {
                    _bf = value;
                    RaisePropertyChanged( "Bf" );
                }
            }
        }

        public double Bw {
            get {
                return _bw;
            }
            set {
                if( _bw != value ) {
                    _bw = value;
                    RaisePropertyChanged( "Bw" );
                }
            }
        }

        /// <summary>
        /// COM clients can only write StatusText. This getter is for .NET callers.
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
                // On an object built by the parameterless constructor, setting
                // IsInteractionEnabled to true raises a change, while the same write after the
                // logging constructor stays silent.
                if( _isInteractionEnabled != value ) {
                    _isInteractionEnabled = value;
                    RaisePropertyChanged( "IsInteractionEnabled" );
                }
            }
        }

        // Methoden

        [ ComVisible( false ) ]
        public void TriggerResetDiaphragm( ) {
            // With no .NET handler and no COM sink attached, nothing is queued and the call
            // returns at once.
            if( ResetDiaphragm != null ) {
                try {
                    // Queuing frees the caller from waiting on COM handlers. Separate triggers
                    // carry no ordering, so a SaveData queued after ResetDiaphragm may run first.
                    ThreadPool.QueueUserWorkItem( obj => {
                        try {
                            // If one of several subscribers throws, the later ones are not called
                            // for this raise, and the exception is handed to OnComClientException
                            // on the pool thread.
                            ResetDiaphragm( );
                        }
                        catch( Exception ex ) {
                            OnComClientException( ex );
                        }
                    } );
                }
                catch( Exception ex ) {
                    // Reached only when QueueUserWorkItem itself fails, which happens on the
                    // calling thread and before any handler.
                    OnComClientException( ex );
                }
            }
        }

        [ ComVisible( false ) ]
        public void TriggerResetAdjustment( ) {
            // Follows the same null-check, queue and two-level catch as TriggerResetDiaphragm, for
            // ResetAdjustment sinks.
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
            // Same queued pattern for SaveData, so the caller returns before any sink has run.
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
                            // _state is read on the pool thread at run time. A State write landing
                            // between the trigger and this line is the value that sinks receive.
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
