/*
 * Builds the dark-current screen from its XAML, sets width and height to NaN so WPF sizes it
 * automatically, and binds the injected view model.
 */
using System.Windows;
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite;
using JALNOTRA.Presentation.CtrlTake3D.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Presentation.CtrlTake3D {
	public partial class DarkCurrentView : ServiceViewBase, IDarkCurrentView, IActiveAware {

		public DarkCurrentView(IDarkCurrentViewModel viewModel) {
			InitializeComponent();

			Width = double.NaN;
			Height = double.NaN;

			DataContext = viewModel; 
		}
	}
}
