/*
 * Sends messages to the single NLog logger named WelbetoToolbox. Each message is localized first,
 * and LogType picks the NLog level.
 */
using NLog;
using Eco.Welbeto.Helpers;

namespace Eco.Welbeto
{
    public class Log
    {
        public enum LogType
        {
            Info,
            Error,
            Debug,
            Warn
        }

        private static readonly Logger logger = LogManager.GetLogger("WelbetoToolbox");

        public static void LogMe(params string[] strings)
        {
            LogTypeSelect(Textual.LocalizeFromArray(strings), Log.LogType.Info);
        }

        /// <summary>
        /// A call that starts with a LogType binds here. A call with only strings binds to the
        /// overload above and logs at Info.
        /// </summary>
        public static void LogMe(LogType logType = Log.LogType.Info, params string[] strings)
        {
            LogTypeSelect(Textual.LocalizeFromArray(strings), logType);
        }

        public static void LogTypeSelect(string message, LogType logType)
        {
            // The incoming string is localized once more before the matching level method is
            // called. Exactly one of the four checks below is true.
            message = Textual.LocalizeStr(message);
            if (logType == Log.LogType.Info) logger.Info(message);
            if (logType == Log.LogType.Error) logger.Error(message);
            if (logType == Log.LogType.Warn) logger.Warn(message);
            if (logType == Log.LogType.Debug) logger.Debug(message);
        }
    }
}
