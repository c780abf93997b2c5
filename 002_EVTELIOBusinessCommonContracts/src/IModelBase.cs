using System.ComponentModel;
using System.Collections.Generic;

using Microsoft.Practices.Composite.Regions;

namespace EVTELIO.Business.Common.Contracts
{
    /// <summary>
    /// defines the base methodes and properties of every model
    /// </summary>
    public interface IModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// is called to run the service module
        /// </summary>        
        void Activate(IRegion region, int id);

        /// <summary>
        /// cancels the execution of the service
        /// </summary>
        void Cancel();

        /// <summary>
        /// terminats the service
        /// </summary>
        void Exit();

        /// <summary>
        /// gets the sate (never, available or finished) of the service
        /// </summary>
        string State { get; }

        /// <summary>
        /// gets a list of all ids within the treeview
        /// </summary>
        List<int> TreeViewItemIds { get; }

        /// <summary>
        /// intnializes the treeviewentry.
        /// </summary>
        /// <returns>the initialized treeviwentry</returns>
        ITreeViewEntry InitializeTreeViewEntry();

        /// <summary>
        /// gets or sets the path for the image that is displayed in the designarea
        /// </summary>
        string DesignAreaImagePath { get; set; }

        /// <summary>
        /// gets if the state is "Finished"
        /// </summary>
        bool IsFinished();

        /// <summary>
        /// gets if the state is "Not Available"
        /// </summary>
        bool IsNotAvailable();
    }
}
