/*
 * Declares a callback reporting progress as a current count out of a total.
 */
namespace TordaDex
{
    internal delegate void ProgressUpdateEventHandler(int currentProgress, int totalCount);
}
