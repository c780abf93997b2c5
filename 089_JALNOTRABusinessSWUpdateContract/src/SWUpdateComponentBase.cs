// ReSharper disable once CheckNamespace
namespace JALNOTRA.Business.SWUpdate.Contracts
{
    /// <summary>
    /// Software-Update Komponente  Methoden Klasse.
    /// Der verwendete Serializer kann nur mit dieser Klasse arbeiten.
    /// </summary>
    public class SWUpdateComponentBase
    {
        public string Text { get; set; }
        /// <summary>
        /// Version currently installed, kept as text, so it is compared as a string.
        /// </summary>
        public string CurrentVersion { get; set; }
        public string DueVersion { get; set; }
        /// <summary>
        /// Numeric update state of the component; no meaning for the values is fixed here.
        /// </summary>
        public int State { get; set; }
    }
}
