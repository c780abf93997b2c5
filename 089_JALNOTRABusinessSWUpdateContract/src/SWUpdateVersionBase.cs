using System;

// ReSharper disable once CheckNamespace
namespace JALNOTRA.Business.SWUpdate.Contracts
{
    /// <summary>
    /// Software-Update Version Methoden Klasse.
    /// Der verwendete Serializer kann nur mit dieser Klasse arbeiten.
    /// </summary>
    public class SWUpdateVersionBase
    {
        /// <summary>
        /// Display text of a version; the only field the serializer reads for a version.
        /// </summary>
        public string Text { get; set; }
    }
}
