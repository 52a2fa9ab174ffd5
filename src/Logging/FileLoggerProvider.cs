/*
 * Creates file loggers that share one path. By default that path is the add-in's log file in
 * roaming application data, computed once when the type is first used.
 */
using Microsoft.Extensions.Logging;
using System;
using System.IO;

namespace Belnedex.Revit.Infrastructure.Common.Logging
{
    /// <summary>
    /// ファイルにログを出すロガー。
    /// 1行ごとにファイルがオープンする実装。処理速度はやや劣るが、
    /// 別プロセスからリアルタイムでログを確認できる利点がある。
    /// </summary>
    public class FileLoggerProvider : ILoggerProvider
    {
        private static string _defaultFilePath = String.Empty;
        private string _filePath = String.Empty;
        static FileLoggerProvider()
        {
            // CommonApplicationDataにファイルを書くと管理者権限がないと書き込めないため、
            // ApplicationDataに書く。
            _defaultFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppConstants.AddinName, AppConstants.Log.LogDirectory, AppConstants.Log.LogFileName);
        }

        public FileLoggerProvider()
            : this(_defaultFilePath)
        {
        }
        public FileLoggerProvider(string filePath)
        {
            _filePath = filePath;
            // The folder is also created here. Unlike inside FileLogger, a failure at this point
            // is not caught and reaches the caller.
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
        }
        public ILogger CreateLogger(string categoryName)
        {
            // Every logger from this provider writes to the same file, and only the category
            // prefix differs.
            return new FileLogger(_filePath, categoryName);
        }
        public void Dispose(){}
    }
}
