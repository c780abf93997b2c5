/*
 * Code-behind for the post-processing view. It sets the injected view model as DataContext and
 * leaves its size on Auto via NaN.
 */
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.PluginConfig.Contracts;

namespace JALNOTRA.Presentation.PluginConfig
{
	public partial class PostProcessingView : ServiceViewBase, IPostProcessingView
	{
		public PostProcessingView(IPostProcessingViewModel viewModel)
		{
			InitializeComponent();
			Width = double.NaN;
			Height = double.NaN;
			DataContext = viewModel;
		}
	}
}
