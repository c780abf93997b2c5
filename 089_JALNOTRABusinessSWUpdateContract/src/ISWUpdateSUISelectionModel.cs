using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;

// ReSharper disable once CheckNamespace
namespace JALNOTRA.Business.SWUpdate.Contracts
{
    /// <summary>
    /// Schnittstelle zum Setzen der Software-Update Input-Datei.
    /// </summary>
    public interface ISWUpdateSUISelectionModel : IModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Der aktuelle Status.
        /// </summary>
        string StatusText { get; }

        /// <summary>
        /// Debug Modus ein/auschalten
        /// </summary>
        bool IsDebug { get; }

        /// <summary>
        /// Setzt den Pfad zu der Software-Update Input-Datei.
        /// </summary>
        string SUIPath { get; set; }

        #region Methods

        /// <summary>
        /// Operationsaufruf ausgelöst durch den Parameter "SUIPath".
        /// Startet das parsen der Datei und neu laden/ befüllen der Oberflächendaten.
        /// </summary>
        void NewSUISelected();

        #endregion
                    
    }
}
