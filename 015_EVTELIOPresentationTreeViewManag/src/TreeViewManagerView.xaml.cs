/*
 * Code-behind for the tree control binds the supplied view model as DataContext and takes over
 * selection and keyboard handling. A left click on an unselected entry asks the view model whether
 * the current selection may change. The clicked entry is selected only when that answer is yes.
 * Key presses are all swallowed before the TreeView sees them.
 */
namespace EVTELIO.Presentation.TreeViewManager
{
    using System.Windows;
    using System.Windows.Controls;

    using Common;

    using EVTELIO.Presentation.TreeViewManager.Contracts;

    public partial class TreeViewManagerView : UserControl, ITreeViewManagerView
    {
        #region Fields

        readonly ITreeViewManagerViewModel _viewModel;

        #endregion

        #region Constructor

        public TreeViewManagerView(ITreeViewManagerViewModel viewModel)
        {
            InitializeComponent();
            // NaN is WPF's Auto size, so the control sizes itself from its layout instead of a
            // fixed value.
            Width = double.NaN;
            Height = double.NaN;
            DataContext = viewModel;
            _viewModel = viewModel;
        }

        #endregion

        #region Private Methods

        void treeView_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // OriginalSource is the innermost element hit, whose inherited DataContext is the
            // entry view model of the clicked item.
            FrameworkElement sourceElement = e.OriginalSource as FrameworkElement;
            if (sourceElement != null)
            {
                TreeViewEntryViewModel sourceTreeViewEntryViewModel = sourceElement.DataContext as TreeViewEntryViewModel;
                // Clicks on an already selected entry, or on something that is not an entry, fall
                // through to the TreeView's normal handling.
                if (sourceTreeViewEntryViewModel != null && sourceTreeViewEntryViewModel.IsSelected == false)
                {
                    TreeViewEntryViewModel currentSelectedTreeViewEntryViewModel = treeView.SelectedItem as TreeViewEntryViewModel;
                    // When nothing is selected yet, the click is not intercepted and the TreeView
                    // selects the entry itself.
                    if (currentSelectedTreeViewEntryViewModel != null)
                    {
                        // The check receives the id of the entry being left, not the entry
                        // clicked.
                        PreviewSelectionChanged(sourceTreeViewEntryViewModel, currentSelectedTreeViewEntryViewModel.Id);

                        // Set Handled to true to prevent the TreeView from using the MouseButtonDown-event.
                        // Otherwise, it would be changed silently without consideration.
                        e.Handled = true;
                    }
                }
            }
        }

        void PreviewSelectionChanged(TreeViewEntryViewModel treeViewEntryViewModel, int lastSelectedId)
        {
            // When the check returns false, nothing changes and the old entry stays selected.
            bool canChangeSelection = _viewModel.CanChangeSelection(lastSelectedId);
            if (canChangeSelection)
            {
                treeViewEntryViewModel.IsSelected = true;
            }
        }

        void treeView_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //// Default behaviour of KeyUp and KeyDown is omitted.
            e.Handled = true;
        }
 
        #endregion
    }
}
