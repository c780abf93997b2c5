/*
 * Holds region name strings shared by views and region registrations.
 */
namespace EVTELIO.Presentation.Common.Contracts
{
    public static class RegionNames
    {
        public static string MainRegion = "MainRegion";
    }
}
