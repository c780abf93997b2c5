using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.PluginConfig.Contracts
{
    public interface IPluginConfigGeneralSettingsModel : IModelBase, INotifyPropertyChanged
    {
        bool IsDebug { get; }
        string StatusText { get; }
        void SaveData();
        string DataContainerPath { get; set; }
        bool IsTrashCollectionActive { get; set; }
        bool LanguageOutput { get; set; }
        /// <summary>
        /// LogLevel and RetensionDays are plain ints; this contract places no range on either.
        /// </summary>
        int LogLevel { get; set; }
        int RetensionDays { get; set; }
    }
}
