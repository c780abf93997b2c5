/*
 * Exposes the status bar model's text and progress-bar visibility to the view, reading each value
 * live from the model and re-raising the model's change notifications under the same names so
 * bindings refresh.
 */
namespace EVTELIO.Presentation.StatusBarManager {
    using System.ComponentModel;

    using EVTELIO.Business.StatusBarManager.Contracts;
    using EVTELIO.Presentation.Common;
    using EVTELIO.Presentation.StatusBarManager.Contracts;

    public class StatusBarManagerViewModel : ViewModelBase, IStatusBarManagerViewModel {
        private readonly IStatusBarManager _model;

        public string StatusBarText {
            get {
                return _model.StatusBarText;
            }
        }

        public bool ProgressBarVisible {
            get {
                return _model.ProgressBarVisible;
            }
        }

        public StatusBarManagerViewModel (IStatusBarManager model) {
            _model = model;

            // Without this, bindings would keep showing values read before the model changed.
            model.PropertyChanged += OnModelPropertyChanged;
        }

        private void OnModelPropertyChanged (object sender, PropertyChangedEventArgs e) {
            // Names other than these two are not forwarded.
            if (e.PropertyName == "StatusBarText") {
                RaisePropertyChanged ("StatusBarText");
            }

            if (e.PropertyName == "ProgressBarVisible") {
                RaisePropertyChanged ("ProgressBarVisible");
            }
        }
    }
}
