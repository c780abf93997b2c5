/*
 * Code-behind for the general settings view. It sets the injected view model as DataContext. Its
 * button opens a WinForms folder dialog and writes the chosen folder to the view model's
 * DataContainerPath only when the dialog returns OK.
 */
using System.Windows;
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.PluginConfig.Contracts;

namespace JALNOTRA.Presentation.PluginConfig
{
	public partial class GeneralSettingsView : ServiceViewBase, IGeneralSettingsView
	{
		readonly IGeneralSettingsViewModel _viewModel;

		public GeneralSettingsView(IGeneralSettingsViewModel viewModel)
		{
			InitializeComponent();
			// NaN for Width and Height is WPF's Auto, so the view sizes to its content or
			// container.
			Width = double.NaN;
			Height = double.NaN;
			DataContext = viewModel;
			_viewModel = viewModel;
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			var folderDialog = new System.Windows.Forms.FolderBrowserDialog();
			var result = folderDialog.ShowDialog();
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				_viewModel.DataContainerPath = folderDialog.SelectedPath;
			}
		}
	}
}
