using System.Collections.Generic;
using System.Collections.ObjectModel;

// ReSharper disable once CheckNamespace
namespace JALNOTRA.Business.SWUpdate.Contracts
{
    /// <summary>
    /// Software-Update Komponente  Methoden Klasse.
    /// Erweitert die Standardklasse um zusätzliche Felder.
    /// Diese Felder müssen vom Serializer ignoriert werden.
    /// </summary>
    public class SWUpdateComponentExt : SWUpdateComponentBase
    {
        /// <summary>
        /// Versions this component can take; an extended field that the serializer must ignore.
        /// </summary>
        public ObservableCollection<SWUpdateVersionBase> Versions { get; set; }
        /// <summary>
        /// Maps state names to the int values stored in State.
        /// </summary>
        public Dictionary<string, int> States { get; set; }
    }
}
