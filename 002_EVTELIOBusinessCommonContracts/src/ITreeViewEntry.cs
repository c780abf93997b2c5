using System.ComponentModel;
using System.Collections.ObjectModel;

namespace EVTELIO.Business.Common.Contracts
{
    /// <summary>
    /// Node of the navigation tree; property changes are raised so a bound view can update.
    /// </summary>
    public interface ITreeViewEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// gets the id
        /// </summary>        
        int Id { get; }

        /// <summary>
        /// gets or sets the text that should be shown
        /// </summary>        
        string Text { get; set; }

        /// <summary>
        /// gets or sets the text that should be shown at a tooltip
        /// </summary>        
        string ToolTipText { get; set; }

        /// <summary>
        /// gets or sets the image that is shown at the left side of the text
        /// </summary>        
        string ImagePath { get; set; }

        /// <summary>
        /// gets or sets a list of subentries
        /// </summary>        
        ObservableCollection<ITreeViewEntry> SubEntries { get; set; }

        /// <summary>
        /// gets or sets if the entry is selected
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// gets or sets if the subentries should be shown
        /// </summary>
        bool IsExpanded { get; set; }

        /// <summary>
        /// gets or sets if the entry is enabled (e.g. if it could be selected)
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// gets or sets if the entry is visible 
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// gets or sets if the text will be shown in bold
        /// </summary>
        bool IsBold { get; set; }
    }
}
