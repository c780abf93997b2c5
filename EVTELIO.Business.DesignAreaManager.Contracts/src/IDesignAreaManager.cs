using System.ComponentModel;

namespace EVTELIO.Business.DesignAreaManager.Contracts
{
    /// <summary>The header above the service screens: a text and an image, set by the active model.</summary>
    public interface IDesignAreaManager : INotifyPropertyChanged
    {
        string DesignAreaText { get; set; }

        string DesignAreaImagePath { get; set; }
    }
}
