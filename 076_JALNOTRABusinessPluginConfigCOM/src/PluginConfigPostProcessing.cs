/*
 * Exposes image post-processing settings to a COM client for two channels, Pan and Ceph. Each
 * channel has an active flag, brightness, contrast, three selected filter indexes and a 16-bit
 * flag, plus shared state, text and debug values and a list of filter names. Scalar setters raise
 * a property-changed notification through the base class only on an actual change. The
 * filter-index setters, and AddFilter, always notify. The Pan and Ceph setters of the same kind
 * raise the same notification name, so a listener cannot tell the channels apart by name alone.
 * Two events, SaveDataPan and SaveDataCeph, are raised independently on thread-pool threads
 * through their Trigger methods.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.PluginConfig.COM
{
    [Guid("D446CFB8-36CD-4B03-B9DB-AD4F8764F9BF")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPluginConfigPostProcessing
    {
        #region Properties

        /// <summary>
        /// As in the general settings, these four members are write-only through COM. Their getters
        /// exist only on the class.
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
        /// DispIds 5 to 10 cover the Pan channel and 11 to 16 the Ceph channel, in the same member
        /// order, so the two ranges line up one to one.
        /// </summary>
        [DispId(5)]
        bool IsPostProcessingActivePan { get; set; } 
        [DispId(6)]
        int BrightnessPan { get; set; }
        [DispId(7)]
        int ContrastPan { get; set; }
        [DispId(8)]
        int SelectedFilter1Pan { get; set; }
        [DispId(9)]
        int SelectedFilter2Pan { get; set; }
        [DispId(10)]
        int SelectedFilter3Pan { get; set; }

        [DispId(11)]
        bool IsPostProcessingActiveCeph { get; set; }
        [DispId(12)]
        int BrightnessCeph { get; set; }
        [DispId(13)]
        int ContrastCeph { get; set; }
        [DispId(14)]
        int SelectedFilter1Ceph { get; set; }
        [DispId(15)]
        int SelectedFilter2Ceph { get; set; }
        [DispId(16)]
        int SelectedFilter3Ceph { get; set; }

        /// <summary>
        /// AddFilter is the only method on this interface. COM clients use it to append to the
        /// filter list, which is not otherwise settable through COM.
        /// </summary>
        [DispId(17)]
        int AddFilter(string filter);

        /// <summary>
        /// The 16-bit flags come after AddFilter and take DispIds 18 and 19, outside the
        /// per-channel ranges.
        /// </summary>
        [DispId(18)]
        bool Is16BitPan { get; set; }

        [DispId(19)]
        bool Is16BitCeph { get; set; }

        #endregion
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("8E4851B9-2089-4B38-8D51-A6E909B5C025")]
    public interface IPluginConfigPostProcessingEvents
    {
        #region Methods (Events)

        /// <summary>
        /// SaveDataPan and SaveDataCeph are separate sink methods, with dispatch ids 50 and 51, so
        /// a client can react to saving one channel without the other.
        /// </summary>
        [DispId(50)]
        void SaveDataPan();

        [DispId(51)]
        void SaveDataCeph();

        #endregion
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IPluginConfigPostProcessingEvents))]
    [Guid("4F26CA93-55FE-4719-8739-E4D51D70CF31")]
    public class PluginConfigPostProcessing : ComConnectionBase, IPluginConfigPostProcessing
    {
        #region Fields

        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;

        private bool _isPostProcessingActivePan;
        private int _contrastPan;
        private int _brightnessPan;
        /// <summary>
        /// readonly fixes only the array reference. The three elements are still written by the
        /// SelectedFilter setters and are also reachable through SelectedFilterPan.
        /// </summary>
        private readonly int[] _selectedFilterPan;
        /// <summary>
        /// Filter names in the order they were appended by AddFilter. The list is shared by both
        /// channels.
        /// </summary>
        private readonly List<string> _filter;
        private bool _is16BitPan;

        private bool _isPostProcessingActiveCeph;
        private int _contrastCeph;
        private int _brightnessCeph;
        private readonly int[] _selectedFilterCeph;
        private bool _is16BitCeph;

        #endregion

        #region c'Tors

        /// <summary>
        /// Allocates the two three-element filter arrays and the filter list, which the filter
        /// properties and AddFilter rely on. The active flags are left at their default of false.
        /// </summary>
        public PluginConfigPostProcessing(ILogFacade logger, IMessageBoxService messageBoxService)
            :base(logger, messageBoxService)
        {
            this._designAreaText = "";
            this._state = 0;
            this._isDebug = false;

            this._contrastPan = 0;
            this._brightnessPan = 0;
            this._selectedFilterPan = new int[3];

            this._contrastCeph = 0;
            this._brightnessCeph = 0;
            this._is16BitCeph = false;
            this._is16BitPan = false;
            this._selectedFilterCeph = new int[3];

            this._filter = new List<string>();
        }

        /// <summary>
        /// Used for COM activation. It allocates neither the filter arrays nor the filter list, so
        /// those stay null on instances built this way.
        /// </summary>
        public PluginConfigPostProcessing()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the live list, not a copy. Changes made through it raise no "Filter"
        /// notification, unlike AddFilter.
        /// </summary>
        public List<string> Filter { get { return this._filter; }}

        /// <summary>
        /// Returns the live array, so writing an element through it skips the notification that
        /// SelectedFilter1Pan to SelectedFilter3Pan raise.
        /// </summary>
        public int[] SelectedFilterPan { get { return this._selectedFilterPan; } }

        public int[] SelectedFilterCeph { get { return this._selectedFilterCeph; } }

        public int State
        {
            get { return this._state; }
            set 
            {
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

        /// <summary>
        /// Raises "IsPostProcessingActive", the same name the Ceph setter uses.
        /// </summary>
        public bool IsPostProcessingActivePan
        {
            get { return this._isPostProcessingActivePan; }
            set
            {
                if (this._isPostProcessingActivePan != value)
                {
                    this._isPostProcessingActivePan = value;
                    RaisePropertyChanged("IsPostProcessingActive");
                }
            }
        }

        /// <summary>
        /// The Pan and Ceph brightness setters both notify as "Brightness". The contrast setters
        /// likewise share "Contrast".
        /// </summary>
        public int BrightnessPan
        {
            get { return this._brightnessPan; }
            set
            {
                if (this._brightnessPan != value)
                {
                    this._brightnessPan = value;
                    RaisePropertyChanged("Brightness");
                }
            }
        }

        public int ContrastPan
        {
            get { return this._contrastPan; }
            set
            {
                if (this._contrastPan != value)
                {
                    this._contrastPan = value;
                    RaisePropertyChanged("Contrast");
                }
            }
        }

        /// <summary>
        /// SelectedFilter1Pan maps to index 0, 2Pan to 1 and 3Pan to 2. There is no equality check,
        /// so assigning the same value twice raises "SelectedFilter" twice.
        /// </summary>
        public int SelectedFilter1Pan 
        {
            get { return this._selectedFilterPan[0]; }
            set 
            { 
                _selectedFilterPan[0] = value;
                RaisePropertyChanged("SelectedFilter");
            } 
        }

        public int SelectedFilter2Pan
        {
            get { return this._selectedFilterPan[1]; }
            set 
            { 
                _selectedFilterPan[1] = value;
                RaisePropertyChanged("SelectedFilter");
            }
        }

        public int SelectedFilter3Pan
        {
            get { return this._selectedFilterPan[2]; }
            set 
            { 
                _selectedFilterPan[2] = value;
                RaisePropertyChanged("SelectedFilter");
            }
        }

        /// <summary>
        /// Shares the notification name "IsPostProcessingActive" with the Pan flag. A listener must
        /// read both properties to know which one changed.
        /// </summary>
        public bool IsPostProcessingActiveCeph
        {
            get { return this._isPostProcessingActiveCeph; }
            set
            {
                if (this._isPostProcessingActiveCeph != value)
                {
                    this._isPostProcessingActiveCeph = value;
                    RaisePropertyChanged("IsPostProcessingActive");
                }
            }
        }

        public int BrightnessCeph
        {
            get { return this._brightnessCeph; }
            set
            {
                if (this._brightnessCeph != value)
                {
                    this._brightnessCeph = value;
                    RaisePropertyChanged("Brightness");
                }
            }
        }

        public int ContrastCeph
        {
            get { return this._contrastCeph; }
            set
            {
                if (this._contrastCeph != value)
                {
                    this._contrastCeph = value;
                    RaisePropertyChanged("Contrast");
                }
            }
        }

        /// <summary>
        /// Same layout as the Pan filters: SelectedFilter1Ceph is index 0 of _selectedFilterCeph,
        /// and every assignment notifies "SelectedFilter".
        /// </summary>
        public int SelectedFilter1Ceph
        {
            get { return this._selectedFilterCeph[0]; }
            set
            {
                _selectedFilterCeph[0] = value;
                RaisePropertyChanged("SelectedFilter");
            }
        }

        public int SelectedFilter2Ceph
        {
            get { return this._selectedFilterCeph[1]; }
            set
            {
                _selectedFilterCeph[1] = value;
                RaisePropertyChanged("SelectedFilter");
            }
        }

        public int SelectedFilter3Ceph
        {
            get { return this._selectedFilterCeph[2]; }
            set
            {
                _selectedFilterCeph[2] = value;
                RaisePropertyChanged("SelectedFilter");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends without checking for null or duplicates, so adding "A" twice leaves two entries.
        /// It then raises "Filter" and returns 1 whatever the list's size.
        /// </summary>
        public int AddFilter(string filter)
        {
            this._filter.Add(filter);
            RaisePropertyChanged("Filter");
            return 1;
        }

        /// <summary>
        /// Both 16-bit setters raise "Is16Bit". Only a real change notifies, so setting false on a
        /// new instance raises nothing.
        /// </summary>
        public bool Is16BitPan
        {
            get { return this._is16BitPan; }
            set
            {
                if (this._is16BitPan != value)
                {
                    this._is16BitPan = value;
                    RaisePropertyChanged("Is16Bit");
                }
            }
        }

        public bool Is16BitCeph
        {
            get { return this._is16BitCeph; }
            set
            {
                if (this._is16BitCeph != value)
                {
                    this._is16BitCeph = value;
                    RaisePropertyChanged("Is16Bit");
                }
            }
        }

        /// <summary>
        /// The delegate is nested in this class and hidden from COM. Both SaveDataPan and
        /// SaveDataCeph use it, matching the parameterless sink methods.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        [field: ComVisible(false)]
        public event MyEventTarget SaveDataPan;

        [field: ComVisible(false)]
        public event MyEventTarget SaveDataCeph;

        /// <summary>
        /// Raises SaveDataPan only if it has subscribers, by queuing the call on the thread pool. A
        /// failure to queue the work and an exception from a handler are both passed to
        /// OnComClientException, so neither reaches the caller.
        /// </summary>
        [ComVisible(false)]
        public void TriggerSaveDataPan()
        {
            if (SaveDataPan != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            SaveDataPan();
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
        /// Works like TriggerSaveDataPan for the Ceph event. The two triggers share no state, so
        /// calling both queues two independent work items whose order of execution is not fixed.
        /// </summary>
        [ComVisible(false)]
        public void TriggerSaveDataCeph()
        {
            if (SaveDataCeph != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            SaveDataCeph();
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
