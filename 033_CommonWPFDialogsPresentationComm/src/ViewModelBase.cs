namespace CommonWPFDialogs.Presentation.Common
{
    using System.ComponentModel;

    /// <summary>Base of the dialogs' view models: tells the bound views of property changes.</summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
