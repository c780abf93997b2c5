/*
 * Contract for a bindable rename model: the old name is read only, the new name is settable, and
 * Save commits it.
 */
using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.DeviceConfig.Contracts
{
    public interface IDeviceConfigRenameModel : IModelBase, INotifyPropertyChanged
    {
		#region Properties

		string StatusText { get; }
		bool IsDebug { get; }

        string OldName { get; }
        string NewName { get; set; }

        void Save();

        #endregion

    }
}
