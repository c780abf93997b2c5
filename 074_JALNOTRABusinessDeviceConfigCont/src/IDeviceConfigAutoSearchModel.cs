/*
 * Contract for a bindable model that holds discovered devices in an observable collection,
 * restarts the auto search on demand and stores the chosen server through Save.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;
using EVTELIO.Business.Common.Contracts;

namespace JALNOTRA.Business.DeviceConfig.Contracts
{
    public interface IDeviceConfigAutoSearchModel : IModelBase, INotifyPropertyChanged
    {
		#region Properties

		string StatusText { get; }
		bool IsDebug { get; }

        bool IsCheckConnection { get; set; }

        string SelectedScs { get; set; }
        List<string> EvvovikControlServerList { get; }

        #endregion

        #region Functions

        void Save();

        #endregion

        #region Collection

        ObservableCollection<Device> Devices { get; }

        #endregion

        #region AutoSearch

        void RestartAutoSearch();
        /// <summary>
        /// Write only: the owner supplies the dispatcher, and the contract exposes no getter for
        /// it.
        /// </summary>
        Dispatcher Dispatcher { set; }

        #endregion

        int SelectedDevice { get; set; }
    }
}
