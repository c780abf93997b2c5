namespace Norvalin.Utils.Cddvd
{
    public partial class CddvdUtility
    {
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static CddvdUtility _instance = null;

        /// <summary>
        /// Gets the Singleton instance of the utility object
        /// </summary>
        public static CddvdUtility Instance
        {
            // The instance is created on first read. Dispose sets it back to null, so the next
            // read creates a new one.
            get { return _instance ?? (_instance = new CddvdUtility()); }
        }
    }
}
