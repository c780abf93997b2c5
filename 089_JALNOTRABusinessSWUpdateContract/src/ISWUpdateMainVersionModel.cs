using EVTELIO.Business.Common.Contracts;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Threading;

// ReSharper disable once CheckNamespace
namespace JALNOTRA.Business.SWUpdate.Contracts
{
	/// <summary>
    /// Schnittstelle zur Anzeige der Visualisierungsaktualisierung.
	/// </summary>
	public interface ISWUpdateMainVersionModel : IModelBase, INotifyPropertyChanged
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
        /// Der aktuelle minimal Wert für den Komponentenstatusbalken.
        /// </summary>
        double ComponentProgressMinValue { get; }

        /// <summary>
        /// Der aktuelle maximal Wert für den Komponentenstatusbalken.
        /// </summary>
        double ComponentProgressMaxValue { get; }
        
        /// <summary>
        /// Der aktuelle minimal Wert für den Gesamtstatusbalken.
        /// </summary>
        double TotalProgressMinValue { get; }

        /// <summary>
        /// Der aktuelle maximal Wert für den Gesamtstatusbalken.
        /// </summary>
        double TotalProgressMaxValue { get; }

		/// <summary>
		/// Der aktuelle Wert für den Gesamtstatusbalken.
		/// -1 -> kein Status
		/// Ansonsten abhängig von SWUpdateBaseController.TotalProgressMinValue bis SWUpdateBaseController.TotalProgressMaxValue möglich.
		/// </summary>
		double ProgressTotal { get; }

	    /// <summary>
	    /// Der aktuelle Wert für den Komponentenstatusbalken.
	    /// -1 -> kein Status
	    /// Ansonsten abhängig von SWUpdateBaseController.ComponentProgressMinValue bis SWUpdateBaseController.ComponentProgressMaxValue möglich.
	    /// </summary>
	    double ProgressComponent { get; } 

        /// <summary>
        /// Dieses Objekt enthält die Komponenteninformation und kann durch Serialisierung/Deserialisierung aus einer XML generiert werden.
        /// </summary>
        ObservableCollection<SWUpdateComponentBase> Components { get; }

		#region Methods

		/// <summary>
		/// Zeigt die Log-Datei auf der Karteikarte ein.
		/// </summary>
		void ShowLogfile();

		/// <summary>
        /// Startet die Prozedur zum Aktualisierung der Software.
		/// </summary>
		void StartSWUpdate();

		#endregion

		#region Properties

		/// <summary>
		/// Diese Aufgabe implementiert das Dispatcher-Which
		/// Hierdurch kann die Komponente die Oberfläche aktualissiieren.
		/// </summary>
		Dispatcher Dispatcher { set; }

		#endregion

	}
}
