using System;
using System.Collections.ObjectModel;

// ReSharper disable once CheckNamespace
namespace JALNOTRA.Business.SWUpdate.Contracts
{
    /// <summary>
    /// Software-Update Version Extended Methoden Klasse.
    /// Erweitert die Standardklasse um zusätzliche Felder.
    /// Diese Felder müssen vom Serializer ignoriert werden.
    /// </summary>
    public class SWUpdateVersionExt : SWUpdateVersionBase
    {
        /// <summary>
        /// Components belonging to this version; an extended field that the serializer must ignore,
        /// so it is not written to or read from the file.
        /// </summary>
        public ObservableCollection<SWUpdateComponentBase> Components { get; set; }
    }
}
