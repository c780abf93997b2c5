namespace EVTELIO.Business.Common.Contracts
{
    /// <summary>
    /// Contract a service module offers to the host so it can be continued step by step and ended.
    /// </summary>
    public interface IServiceModule
    {
        /// <summary>
        /// is called to run the service module
        /// </summary>        
        void Continue();

        /// <summary>
        /// terminats the service module
        /// </summary>
        void Exit();

        /// <summary>
        /// Returns the subconfiguration string with the given key
        /// </summary>
        /// <param name="viewName">name of the subconfiguration</param>
        /// <returns>subconfiguration string</returns>
        string GetSubConfiguration(string viewName);
    }
}
