/*
 * Declares internal callback signatures matching the step and export listener methods, carrying
 * step ids, progress, exit codes or exceptions.
 */
namespace BrireFen
{
    internal delegate void OnErrorDelegate(WGExportException ex);

    internal delegate void OnFinishDelegate(int exitCode);

    internal delegate void OnStartDelegate();

    internal delegate void OnStepBeginDelegate(int step, int totalProgress);

    internal delegate void OnStepEndDelegate(int step, int exitCode);

    internal delegate void OnStepProgressDelegate(int progress);
}
