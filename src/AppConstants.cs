namespace Belnedex.Revit.Infrastructure.Common;

/// <summary>
/// Shared constants for the add-in; the log file name is the base name used when log files rotate.
/// </summary>
public static class AppConstants
{
    /// <summary>
    /// アドインの名前
    /// </summary>
    public const string AddinName = "B-LOOP-for-Revit";

    /// <summary>
    /// ログファイル関連の定数
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// ログディレクトリ名
        /// </summary>
        public const string LogDirectory = "Logs";

        /// <summary>
        /// ログファイル名（ローテーション対応用）
        /// </summary>
        public const string LogFileName = "addin.log";
    }
}
