/*
 * Builds the diaphragm screen from its XAML, lets WPF size it automatically through NaN width and
 * height, and binds the injected view model.
 */
using System.Windows;
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite;
using JALNOTRA.Presentation.CtrlTake3D.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Presentation.CtrlTake3D {
	public partial class DiaphragmView : ServiceViewBase, IDiaphragmView, IActiveAware {

		public DiaphragmView(IDiaphragmViewModel viewModel) {
			InitializeComponent();

			Width = double.NaN;
			Height = double.NaN;

			DataContext = viewModel; 
		}
	}
}
