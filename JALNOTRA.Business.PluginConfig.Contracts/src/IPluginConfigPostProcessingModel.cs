using System.Collections.Generic;
using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.PluginConfig.Contracts
{
    public interface IPluginConfigPostProcessingModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        void SaveData();
        int Brightness { get; set; }
        int Contrast { get; set; }
        List<string> Filter { get; }
        bool Is16Bit { get; set; }
        bool IsPostProcessingActive { get; set; }
        /// <summary>
        /// Filter and SelectedFilter are get-only; callers change their contents rather than
        /// replacing them.
        /// </summary>
        int[] SelectedFilter { get; }
        string ViewHeader { get; }
    }
}
