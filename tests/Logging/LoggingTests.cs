/*
 * Checks the two logging outputs: a file logger plugged into a logger factory, and the static
 * add-in log written under the application data folder. The file logger is expected to write each
 * message as "[Category]: text", with an exception on a line of its own after a date-time stamp.
 * The app-data test points XDG_CONFIG_HOME, which .NET reads for the application data folder on
 * Unix, at a temporary folder so the log lands under B-LOOP-for-Revit/Logs.
 */
using System;
using System.IO;
using Belnedex.Revit.Infrastructure.Common.Logging;
using Microsoft.Extensions.Logging;
using Xunit;

namespace Belnedex.Revit.Infrastructure.Common.Tests.Logging
{
    public class LoggingTests
    {
        [Fact]
        public void FileLogger_WritesCategoryAndStampedException()
        {
            // The random folder does not exist yet, so the provider has to create it before
            // writing.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "test.log");
            using var factory = LoggerFactory.Create(builder => builder.AddProvider(new FileLoggerProvider(path)));
            var logger = factory.CreateLogger("Category");

            logger.LogInformation("hello {Name}", "world");
            logger.LogError(new InvalidOperationException("boom"), "failed");

            var lines = File.ReadAllLines(path);
            Assert.Equal("[Category]: hello world", lines[0]);
            Assert.Equal("[Category]: failed", lines[1]);
            // The exception line starts with a yyyy-MM-dd HH:mm:ss stamp, then the exception type
            // and message.
            Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2} System.InvalidOperationException: boom", lines[2]);
        }

        [Fact]
        public void AppDataLog_AppendsGroupedLinesToAppDataLog()
        {
            // アプリデータのフォルダは存在しないと空のパスになる
            var appData = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            try
            {
                AppDataLog.LogParameterWriteFailure("記号", "読み取り専用");
                AppDataLog.LogParameterAddFailure("番手", "重複");
            }
            finally
            {
                // Restored in finally so a failing write cannot leave the redirected folder in
                // place for other tests.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
            }

            var lines = File.ReadAllLines(Path.Combine(appData, "B-LOOP-for-Revit", "Logs", "addin.log"));
            Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2} \[WRITE\] 記号: 読み取り専用$", lines[0]);
            // Each entry is tagged by kind, WRITE or ADD, and followed by the parameter name and
            // reason.
            Assert.EndsWith(" [ADD] 番手: 重複", lines[1]);
        }
    }
}
