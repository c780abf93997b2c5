/*
 * Creates the status bar view and binds it to the given view model.
 */
namespace EVTELIO.Presentation.StatusBarManager {

  public partial class StatusBarManagerView : EVTELIO.Presentation.StatusBarManager.Contracts.IStatusBarManagerView {

    public StatusBarManagerView (EVTELIO.Presentation.StatusBarManager.Contracts.IStatusBarManagerViewModel viewModel) {
      this.InitializeComponent ();
      // NaN is Auto, so size follows content and layout.
      Width  = double.NaN;
      Height = double.NaN;
      this.DataContext = viewModel;
    }
  }
}
