using Eco.Shared.Localization;
using System;
using System.Linq;

namespace Eco.Welbeto.Helpers
{
    /// <summary>
    /// Localizing through the server's Localizer, and console output. A leading bool true starts
    /// the line with the toolbox's tag, false goes on with the current line; with two colours the
    /// first colours the first part and the second the rest. A trailing bool true also logs the
    /// text as Info; a Log.LogType logs it with that type.
    /// </summary>
    public class Textual
    {
        private static readonly string tag = "[WelbetoToolbox] ";

        public static string Localize(string text)
        {
            return LocalizeStr(text);
        }

        public static string LocalizeStr(string text)
        {
            return Localizer.DoStr(text);
        }

        public static string LocalizeFormat(string format, params object[] args)
        {
            return Localizer.Format(format, args);
        }

        public static string LocalizeFromArray(string[] strings)
        {
            return LocalizeStr(string.Concat(strings));
        }

        public static string EnabledDisabledText(bool enableDisable)
        {
            return enableDisable ? "enabled" : "disabled";
        }

        public static void Write(ConsoleColor color, string text, bool log)
        {
            Write(true, color, text, log);
        }

        public static void Write(bool newLine, ConsoleColor color, string text, bool log)
        {
            Start(newLine);
            Put(color, text);
            if (log) Log.LogMe(text);
        }

        public static void WriteLine(bool newLine, ConsoleColor color, string text, bool log)
        {
            Write(newLine, color, text, log);
            End();
        }

        public static void WriteLine(bool newLine, string text, bool log)
        {
            Start(newLine);
            Put(null, text);
            End();
            if (log) Log.LogMe(text);
        }

        public static void WriteLine(string text, bool newLine, Log.LogType logType)
        {
            Start(newLine);
            Put(null, text);
            End();
            Log.LogMe(logType, text);
        }

        public static void WriteLine(bool newLine, ConsoleColor first, ConsoleColor rest, string text, Log.LogType logType)
        {
            WriteLine(newLine, first, rest, logType, text);
        }

        public static void WriteLine(bool newLine, ConsoleColor first, ConsoleColor rest, Log.LogType logType, params string[] parts)
        {
            Start(newLine);
            Put(first, parts[0]);
            Put(rest, string.Concat(parts.Skip(1)));
            End();
            Log.LogMe(logType, parts);
        }

        private static void Start(bool newLine)
        {
            if (newLine) Put(ConsoleColor.DarkGreen, tag);
        }

        private static void Put(ConsoleColor? color, string text)
        {
            if (color is null) Console.ResetColor(); else Console.ForegroundColor = color.Value;
            Console.Write(text);
        }

        private static void End()
        {
            Console.ResetColor();
            Console.WriteLine();
        }
    }
}
