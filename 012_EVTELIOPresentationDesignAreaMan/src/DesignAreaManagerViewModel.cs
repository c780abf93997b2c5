/*
 * Exposes the design-area model's text and image to bindings by relaying the model's change
 * notifications, and turns a changed image path into a loaded bitmap.
 */
using System.ComponentModel;
using System.Windows.Media.Imaging;
using EVTELIO.Business.DesignAreaManager.Contracts;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.DesignAreaManager.Contracts;

namespace EVTELIO.Presentation.DesignAreaManager
{
    public class DesignAreaManagerViewModel : ViewModelBase, IDesignAreaManagerViewModel
    {
        private readonly IDesignAreaManager _model;
        /// <summary>
        /// Cached bitmap that stays null until the model first reports a DesignAreaImagePath
        /// change.
        /// </summary>
        private BitmapSource _designAreaImage;

        public string DesignAreaText
        {
            // Read through to the model on every get, so no copy is kept here.
            get { return _model.DesignAreaText; }
        }

        public BitmapSource DesignAreaImage
        {
            get { return _designAreaImage; }
        }

        public DesignAreaManagerViewModel(IDesignAreaManager model)
        {
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
            }
            if (e.PropertyName == "DesignAreaImagePath")
            {
                // The image is loaded once per path change and cached, so binding reads of
                // DesignAreaImage do not reload the file.
                _designAreaImage = ImageHelper.LoadImage(_model.DesignAreaImagePath);
                RaisePropertyChanged("DesignAreaImage");
            }
        }
    }
}
