/*
 * Builds the view from its XAML and binds all of its content to the view model it is given.
 */
using EVTELIO.Presentation.DesignAreaManager.Contracts;

namespace EVTELIO.Presentation.DesignAreaManager
{
    /// <summary>
    /// Interaction logic for DesignAreaManagerView.xaml
    /// </summary>
    public partial class DesignAreaManagerView : IDesignAreaManagerView
    {
        public DesignAreaManagerView(IDesignAreaManagerViewModel viewModel)
        {
            InitializeComponent();
            // NaN is WPF's Auto size, so layout sizes the view.
            Width = double.NaN;
            Height = double.NaN;
            DataContext = viewModel;
        }
    }
}
