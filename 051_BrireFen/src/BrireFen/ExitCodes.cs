/*
 * Numeric outcomes reported as an exitCode: success, error, or user cancellation.
 */
namespace BrireFen
{
    /// <summary>
    /// エクスポート処理の終了コード
    /// </summary>
    internal enum ExitCodes
    {
        Success = 0,
        Error = 1,
        CancelledByUser = 2
    }
}
