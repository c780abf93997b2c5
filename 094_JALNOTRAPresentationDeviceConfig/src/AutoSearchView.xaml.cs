/*
 * WPF view for the auto-search screen: it loads its XAML, lets WPF size it automatically (NaN
 * width and height) and binds to the injected view model.
 */
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.DeviceConfig.Contracts;
using System.Windows.Controls;
using System.Windows;

namespace JALNOTRA.Presentation.DeviceConfig
{
	public partial class AutoSearchView : ServiceViewBase, IAutoSearchView
	{
		public AutoSearchView(IAutoSearchViewModel viewModel)
		{
			this.InitializeComponent();

            this.Width = double.NaN;
            this.Height = double.NaN;

            this.DataContext = viewModel;
		}
	}
}
