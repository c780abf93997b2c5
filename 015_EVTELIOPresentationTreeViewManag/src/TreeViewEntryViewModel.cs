/*
 * Wraps a tree entry model for display and mirrors its subtree as nested view models that are
 * built recursively from the model's SubEntries. Each instance listens to its model's
 * PropertyChanged and to the SubEntries CollectionChanged events. It re-raises matching property
 * names so bindings refresh. Any change to the child collection throws away the whole child list,
 * detaching those children's handlers recursively, and then builds the list again from the model.
 * The bitmap is loaded lazily and cached until ImagePath changes.
 */
namespace EVTELIO.Presentation.TreeViewManager
{
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;

    using Common;

    using EVTELIO.Business.Common.Contracts;

    public class TreeViewEntryViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Cached bitmap, null until Image is first read with a non-null ImagePath or until
        /// ImagePath changes.
        /// </summary>
        System.Windows.Media.Imaging.BitmapImage _image;
        readonly ObservableCollection<TreeViewEntryViewModel> _subEntries;
        readonly ITreeViewEntry _model;
        
        #endregion
        
        #region Constructor

        public TreeViewEntryViewModel(ITreeViewEntry model)
        {
            // The cast throws if the model does not implement INotifyPropertyChanged. Both
            // subscriptions are made before the children are built, so changes to this model are
            // seen from the start.
            _model = model;
            ((INotifyPropertyChanged)model).PropertyChanged += OnModelPropertyChanged;
            model.SubEntries.CollectionChanged += OnCollectionChanged;
            _subEntries = new ObservableCollection<TreeViewEntryViewModel>();
            LoadSubEntries();
        }

        #endregion

        #region Public Properties

        public ITreeViewEntry Model
        {
            get { return _model; }
        }

        public string Text
        {
            get { return _model.Text; }
        }

        public string ToolTipText
        {
            get { return _model.ToolTipText; }
        }

        public System.Windows.Media.Imaging.BitmapImage Image
        {
            get
            {
                // When ImagePath is null nothing is cached, so each read checks the model again
                // and returns null.
                if (_image == null && _model.ImagePath != null)
                    _image = ImageHelper.LoadImage(_model.ImagePath);
                return _image;
            }
        }

        public ObservableCollection<TreeViewEntryViewModel> SubEntries
        {
            get { return _subEntries; }
        }

        public bool IsExpanded
        {
            get { return _model.IsExpanded; }
            // Writes go straight to the model. Bindings are refreshed only when the model raises
            // PropertyChanged for IsExpanded, which OnModelPropertyChanged then forwards.
            set { _model.IsExpanded = value; }
        }

        public bool IsEnabled
        {
            get { return _model.IsEnabled; }
        }

        public bool IsVisible
        {
            get { return _model.IsVisible; }
        }

        public bool IsSelected
        {
            get { return _model.IsSelected; }
            set { _model.IsSelected = value; }
        }

        public bool IsBold
        {
            get { return _model.IsBold; }
        }
        
        public int Id
        {
            get { return _model.Id; }
        }

        #endregion

        #region Private Methods

        void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Text")
                RaisePropertyChanged("Text");
            if (e.PropertyName == "ToolTipText")
                RaisePropertyChanged("ToolTipText");
            if (e.PropertyName == "Image")
                RaisePropertyChanged("Image");
            if (e.PropertyName == "IsSelected")
                RaisePropertyChanged("IsSelected");
            if (e.PropertyName == "IsVisible")
                RaisePropertyChanged("IsVisible");
            if (e.PropertyName == "IsExpanded")
                RaisePropertyChanged("IsExpanded");
            if (e.PropertyName == "IsEnabled")
                RaisePropertyChanged("IsEnabled");
            if (e.PropertyName == "ImagePath")
            {
                // The bitmap is reloaded at once instead of being cleared, so the next Image read
                // returns the new picture without checking the cache.
                _image = ImageHelper.LoadImage(_model.ImagePath);
                RaisePropertyChanged("Image");
            }
            if (e.PropertyName == "SubEntries")
            {
                // A replaced SubEntries collection is handled as a full rebuild. The rebuild does
                // not subscribe to the new collection's CollectionChanged, because that
                // subscription is only made in the constructor.
                ReleaseSubEntries();
                LoadSubEntries();
                RaisePropertyChanged("SubEntries");
            }
            if (e.PropertyName == "IsBold")
                RaisePropertyChanged("IsBold");
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any kind of change, even a single add, rebuilds every child. The cleared and
            // refilled ObservableCollection raises its own events, so no property notification is
            // needed here.
            ReleaseSubEntries();
            LoadSubEntries();
        }

        void LoadSubEntries()
        {
            foreach (ITreeViewEntry model in _model.SubEntries)
            {
                // Each child builds its own children in its constructor, so creating one entry
                // creates the whole subtree below it.
                TreeViewEntryViewModel viewModel = new TreeViewEntryViewModel(model);
                _subEntries.Add(viewModel);
            }
        }

        void ReleaseSubEntries()
        {
            // Detaching each child's handlers and then recursing stops discarded view models, and
            // their descendants, from reacting to models that are still alive.
            foreach (TreeViewEntryViewModel viewModel in _subEntries)
            {
                ((INotifyPropertyChanged)viewModel._model).PropertyChanged -= viewModel.OnModelPropertyChanged;
                viewModel._model.SubEntries.CollectionChanged -= viewModel.OnCollectionChanged;
                viewModel.ReleaseSubEntries();
            }
            _subEntries.Clear();
        }

        #endregion
    }
}
