/*
 * Builds the sensor test screen from its XAML, sets width and height to NaN so WPF sizes it
 * automatically, and binds the injected view model.
 */
using System.Windows;
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite;
using JALNOTRA.Presentation.CtrlTake3D.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Presentation.CtrlTake3D {
	public partial class SensorTestView : ServiceViewBase, ISensorTestView, IActiveAware {

		public SensorTestView(ISensorTestViewModel viewModel) {
			InitializeComponent();

			Width = double.NaN;
			Height = double.NaN;

			DataContext = viewModel; 
		}
	}
}
