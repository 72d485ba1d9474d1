using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using System;
using System.IO;
using System.Reflection;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    /// <summary>
    /// Writes error logs with log4net into a daily file under the temp folder (URL:TempWebCacheDir/Log).
    /// </summary>
    public static class LogHelper
    {
        // While the logger is being created, a failed config read logs through here again; the
        // field is still null then and that message is dropped.
        private static readonly ILog log = CreateLogger();

        private static ILog CreateLogger()
        {
            var layout = new PatternLayout("%date [%thread] %-5level %message%newline");
            layout.ActivateOptions();
            var appender = new RollingFileAppender
            {
                File = Path.Combine(CommonConfig.TempWebCacheDir, "Log", "error.log"),
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Date,
                DatePattern = "yyyyMMdd",
                Layout = layout,
            };
            appender.ActivateOptions();
            BasicConfigurator.Configure(LogManager.GetRepository(Assembly.GetExecutingAssembly()), appender);
            return LogManager.GetLogger(Assembly.GetExecutingAssembly(), "lanriTor.Draw");
        }

        public static void WriteErrorLog(string message, Exception exception)
        {
            log?.Error(message, exception);
        }

        public static void WriteErrorLog(string message)
        {
            log?.Error(message);
        }
    }
}
