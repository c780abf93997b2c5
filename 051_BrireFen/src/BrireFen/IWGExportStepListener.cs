/*
 * Callback contract for per-step progress: a step beginning with its id, progress values, and an
 * ending with an exit code.
 */
namespace BrireFen
{
    /// <summary>
    /// エクスポートの各ステップの進捗を受け取るリスナ
    /// </summary>
    public interface IWGExportStepListener
    {
        void OnStepBegin(int stepId, int totalProgress);

        void OnProgress(int progress);

        void OnStepEnd(int stepId, int exitCode);
    }
}
