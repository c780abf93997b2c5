/*
 * Root view model of the tree mirrors the business model's top-level TreeViewItems as entry view
 * models. It rebuilds the whole list whenever that collection changes. Selection changes are
 * vetted by publishing a cancelable preview event through the event aggregator, so any subscriber
 * can veto leaving the current entry.
 */
namespace EVTELIO.Presentation.TreeViewManager
{
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;

    using Common;

    using EVTELIO.Business.Common.Contracts;
    using EVTELIO.Business.TreeViewManager.Contracts;
    using EVTELIO.Instrumentation.Events;
    using EVTELIO.Presentation.TreeViewManager.Contracts;

    using Microsoft.Practices.Composite.Events;
    using Unity;

    public class TreeViewManagerViewModel : ViewModelBase, ITreeViewManagerViewModel
    {
        #region Fields

        readonly ITreeViewManager _model;
        readonly IEventAggregator _eventAggregator;
        readonly IUnityContainer _container;
        readonly ObservableCollection<TreeViewEntryViewModel> _treeViewItems;
        
        #endregion
        
        #region Constructor
        
        public TreeViewManagerViewModel(ITreeViewManager model, IEventAggregator eventAggregator, IUnityContainer container)
        {
            _model = model;
            _eventAggregator = eventAggregator;
            _container = container;
            // Subscribing before the first load means changes made after construction trigger a
            // rebuild.
            model.TreeViewItems.CollectionChanged += OnCollectionChanged;
            _treeViewItems = new ObservableCollection<TreeViewEntryViewModel>();
            LoadTreeViewItems();
        }

        #endregion
        
        #region Public Properties

        public ObservableCollection<TreeViewEntryViewModel> TreeViewItems
        {
            get { return _treeViewItems; }
        }

        #endregion
        
        #region Private Methods
        
        void LoadTreeViewItems()
        {
            foreach (ITreeViewEntry model in _model.TreeViewItems)
            {
                TreeViewEntryViewModel viewModel = new TreeViewEntryViewModel(model);
                _treeViewItems.Add(viewModel);
            }
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change rebuilds every top-level entry, and with them their whole subtrees.
            _treeViewItems.Clear();
            LoadTreeViewItems();
            // The collection instance stays the same. This notification only tells bindings to
            // read the property again.
            RaisePropertyChanged("TreeViewItems");
        }
        
        #endregion

        #region ITreeViewManagerViewModel Members

        public bool CanChangeSelection(int treeViewEntryId)
        {
            // The flag is reset explicitly so that an instance handed out again by the container
            // cannot carry an earlier veto.
            ICEPreviewEventArgs previewEventArgs = _container.Resolve<ICEPreviewEventArgs>();
            previewEventArgs.EventCanceled = false;
            previewEventArgs.TreeViewItemId = treeViewEntryId;
            // The flag is read right after Publish returns, so only subscribers that run during
            // Publish and set EventCanceled can block the change.
            _eventAggregator.GetEvent<PreviewTreeViewSelectionChangedEvent>().Publish(previewEventArgs);

            if (previewEventArgs.EventCanceled)
                return false;
            return true;
        }

        #endregion
    }
}
