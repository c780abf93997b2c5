/*
 * Extends the step listener with whole-export callbacks: start, finish with an exit code, and
 * error.
 */
namespace BrireFen
{
    /// <summary>
    /// エクスポート全体の開始・終了・エラーを受け取るリスナ
    /// </summary>
    public interface IWGExportEventListener : IWGExportStepListener
    {
        void OnStart();

        void OnFinish(int exitCode);

        void OnError(WGExportException ex);
    }
}
