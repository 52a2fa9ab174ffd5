/*
 * Appends parameter failure lines to the add-in's log file under the user's roaming application
 * data folder. Each line is labelled by a group such as WRITE or ADD.
 */
using System;
using System.IO;

namespace Belnedex.Revit.Infrastructure.Common.Logging
{
    public static class AppDataLog
    {
        /// <summary>ファミリロード時の失敗ログ（WRITE グループ）</summary>
        public static void LogParameterWriteFailure(string paramName, string reason)
        {
            LogParameterFailureWithGroup("WRITE", paramName, reason);
        }

        /// <summary>ファミリロード時の失敗ログ（ADD グループ）</summary>
        public static void LogParameterAddFailure(string paramName, string reason)
        {
            LogParameterFailureWithGroup("ADD", paramName, reason);
        }

        /// <summary>パラメータ失敗ログ（グループ指定）</summary>
        public static void LogParameterFailureWithGroup(string groupLabel, string paramName, string reason)
        {
            // For group ADD and a parameter named Width this gives "[ADD] Width: reason", written
            // after a yyyy-MM-dd HH:mm:ss timestamp.
            var logLine = $"[{groupLabel}] {paramName}: {reason}";
            // Any error while building the path or writing the line is swallowed, so a logging
            // failure does not propagate to the caller.
            try
            {
                var folder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    AppConstants.AddinName,
                    AppConstants.Log.LogDirectory);
                var filePath = Path.Combine(folder, AppConstants.Log.LogFileName);
                // The folder is created on each call, so the first write works on a fresh profile.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.AppendAllText(filePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {logLine}{Environment.NewLine}");
            }
            catch { }
        }
    }
}
