using JALNOTRA.Presentation.SWUpdate.Contracts;
using EVTELIO.Presentation.Common;

namespace JALNOTRA.Presentation.SWUpdate
{
    /// <summary>
    /// Interaction logic for AutomaticUpdateView.xaml
    /// </summary>
    public partial class AutomaticUpdateView : ServiceViewBase, IAutomaticUpdateView
    {
        //==================================================================================================================================================
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticUpdateView"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public AutomaticUpdateView(IAutomaticUpdateViewModel viewModel)
        {
            // Initialize all components.
            InitializeComponent();

            // Remove width/height limitations so that the size of the view is control by resolution.
            Width = double.NaN;
            // NaN means auto size, so the hosting layout decides the view size rather than any
            // fixed size from the XAML.
            Height = double.NaN;

            // Store view model.
            DataContext = viewModel;
        }

        #endregion
    }
}
