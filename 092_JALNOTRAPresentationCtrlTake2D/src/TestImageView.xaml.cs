using System.Windows;
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;


namespace JALNOTRA.Presentation.CtrlTake2D
{
    /// <summary>
    /// Interaction logic for TestImageView.xaml
    /// </summary>
    public partial class TestImageView : ServiceViewBase, ITestImageView
    {
        # region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TestImageView"/> class.
        /// </summary>
        /// <param name="viewModel">the ViewModel.</param>
        public TestImageView(ITestImageViewModel viewModel) : base()
        {
            InitializeComponent();

            // NaN size lets the containing region lay the view out.
            Width = double.NaN;
            Height = double.NaN;

            // Allow the view to see the ViewModel.
            DataContext = viewModel;
        }


        #endregion
        
    }
}
