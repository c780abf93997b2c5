using System.Collections.ObjectModel;
using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Business.TreeViewManager.Contracts;
using EVTELIO.Instrumentation.Events;
using Microsoft.Practices.Composite.Events;

namespace EVTELIO.Business.Common
{
    /// <summary>
    /// One entry of the navigation tree, with an id unique in the tree. Selecting an entry (IsSelected
    /// becoming true, from the tree view or from code) publishes TreeViewItemSelectionChangedEvent,
    /// on which the service modules activate the screen behind the entry.
    /// </summary>
    public class TreeViewEntry : ITreeViewEntry
    {
        private readonly IEventAggregator _eventAggregator;
        private string _text;
        private string _toolTipText;
        private string _imagePath;
        private ObservableCollection<ITreeViewEntry> _subEntries;
        private bool _isSelected;
        private bool _isExpanded;
        /// <summary>
        /// Entries start enabled and visible.
        /// </summary>
        private bool _isEnabled = true;
        private bool _isVisible = true;
        private bool _isBold;

        /// <summary>
        /// The id is drawn from the tree manager here and has only a private setter, so it never
        /// changes in the shown code.
        /// </summary>
        public TreeViewEntry(IEventAggregator eventAggregator, ITreeViewManager treeViewManager)
        {
            _eventAggregator = eventAggregator;
            Id = treeViewManager.GetNewTreeViewEntryId();
            // SubEntries starts empty, not null; its setter still takes any collection.
            _subEntries = new ObservableCollection<ITreeViewEntry>();
        }

        public int Id { get; private set; }

        public string Text
        {
            get { return _text; }
            // Every setter raises PropertyChanged only on a real change, so writing an equal value
            // refreshes no binding.
            set { if (_text != value) { _text = value; RaisePropertyChanged("Text"); } }
        }

        public string ToolTipText
        {
            get { return _toolTipText; }
            set { if (_toolTipText != value) { _toolTipText = value; RaisePropertyChanged("ToolTipText"); } }
        }

        public string ImagePath
        {
            get { return _imagePath; }
            set { if (_imagePath != value) { _imagePath = value; RaisePropertyChanged("ImagePath"); } }
        }

        public ObservableCollection<ITreeViewEntry> SubEntries
        {
            get { return _subEntries; }
            // Replacing the collection raises SubEntries; adding to the current one raises only
            // that collection's own change event.
            set { if (_subEntries != value) { _subEntries = value; RaisePropertyChanged("SubEntries"); } }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Equal writes return early, so selecting an entry that is already selected
                // publishes nothing again.
                if (_isSelected == value) return;
                _isSelected = value;
                // PropertyChanged comes first, so the view shows the selection before the event's
                // subscribers run.
                RaisePropertyChanged("IsSelected");
                // Deselection publishes nothing; only the newly selected entry is announced.
                if (value)
                {
                    _eventAggregator.GetEvent<TreeViewItemSelectionChangedEvent>().Publish(this);
                }
            }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { if (_isExpanded != value) { _isExpanded = value; RaisePropertyChanged("IsExpanded"); } }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { if (_isEnabled != value) { _isEnabled = value; RaisePropertyChanged("IsEnabled"); } }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { if (_isVisible != value) { _isVisible = value; RaisePropertyChanged("IsVisible"); } }
        }

        public bool IsBold
        {
            get { return _isBold; }
            set { if (_isBold != value) { _isBold = value; RaisePropertyChanged("IsBold"); } }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed on another thread between the check and the
            // call cannot leave a null to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
