/*
 * Groups a state string, a numeric id and an image path.
 */
namespace EVTELIO.Business.Common.Contracts
{
    public class ServiceState
    {
        public string State;
        public int ComId;
        public string ImagePath;
    }
}
