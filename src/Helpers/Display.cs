/*
 * Writes the toolbox's startup and status output to the console and the log. The console output is
 * multi-coloured and built from several Write calls. Each block holds
 * Locks.threadConsoleWriterLocker so that output from other threads cannot land inside it. The
 * startup banner lists the loaded modules from General.GetWelbetoModules, then the product name
 * and the host OS. It also writes a one-line summary of each part to the log. There are also two
 * helpers that pad strings with tabs into columns, and a warning that lists config files still
 * found in the old location.
 */
using Eco.Welbeto.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eco.Welbeto.Helpers
{
    public class Display
    {
        /// <summary>
        /// Writes one line per module, such as "Foo(1.2) reports as loaded.", with the name in blue
        /// and the version in green.
        /// </summary>
        private static void FormatWelbetoModules(List<WelbetoModule> list)
        {
            lock(Locks.threadConsoleWriterLocker)
            {
                foreach (var module in list)
                {
                    Textual.Write(true, ConsoleColor.Blue, module.ModuleName, false);
                    Textual.Write(false, ConsoleColor.White, "(", false);
                    Textual.Write(false, ConsoleColor.Green, module.Version, false);
                    Textual.Write(false, ConsoleColor.White, ")", false);
                    Textual.WriteLine(false, " " + Textual.LocalizeStr("reports as loaded."), false);
                }
                // Resetting the color after the loop keeps the last module's colors from carrying
                // over into later console output.
                Console.ResetColor();
            }
        }

        /// <summary>
        /// Builds one log line from all modules. For modules A 1.0 and B 2.0 it gives "Loaded
        /// modules: A(1.0), B(2.0), have fun!", and with no modules "Loaded modules:  have fun!".
        /// </summary>
        private static string FormatLogWelbetoModules()
        {
            List<string> returnedList = new List<string>();
            List<WelbetoModule> list = General.GetWelbetoModules();

            string prefix = Textual.LocalizeStr("Loaded modules:");
            string postfix;

            foreach (WelbetoModule module in list)
            {
                returnedList.Add(module.ModuleName + "(" + module.Version + "), ");
            }

            postfix = Textual.LocalizeStr("have fun!");
            return prefix + " " + string.Concat(returnedList) + postfix;
        }

        public static void DisplayLoadedSystemResources(string resourceName)
        {
            string text = Textual.LocalizeFormat("Loaded required system resource: {0}", resourceName);
            Textual.WriteLine(text, true, Log.LogType.Info);
        }

        /// <summary>
        /// This takes the same lock that FormatWelbetoModules takes inside it. Because the lock is
        /// reentrant, the module list and banner come out as one uninterrupted block.
        /// </summary>
        public static void DisplayDefaultVersionAndName()
        {
            lock (Locks.threadConsoleWriterLocker)
            {
                FormatWelbetoModules(General.GetWelbetoModules());

                Textual.Write(ConsoleColor.Yellow, Textual.LocalizeStr("Running"), false);
                Textual.Write(false, ConsoleColor.DarkGreen, " WelbetoToolbox ", false);
                Textual.WriteLine(false, ConsoleColor.Blue, Textual.LocalizeStr("Light"), false);

                Textual.Write(true, ConsoleColor.White, Textual.LocalizeStr("Server is hosted on:") + " ", false);
                Textual.Write(false, ConsoleColor.Green, Entities.OS.Description, false);
                Textual.Write(false, ConsoleColor.White, " (", false);
                Textual.Write(false, ConsoleColor.Blue, Entities.OS.Architecture, false);
                Textual.WriteLine(false, ConsoleColor.White, ")", false);

                // The log gets the same content in three plain lines, without the console colors.
                Log.LogMe(FormatLogWelbetoModules());
                Log.LogMe(Textual.LocalizeStr("Running WelbetoToolbox Light"));
                Log.LogMe(Textual.LocalizeStr("Server is hosted on:") + " " + Entities.OS.Description + " " + Entities.OS.Architecture);
            }
        }

        public static void ModuleWelcome(string moduleName, string logsPath)
        {
            lock (Locks.threadConsoleWriterLocker)
            {
                Textual.Write(ConsoleColor.Yellow, Textual.LocalizeFormat("{0} is enabled. ", moduleName), false);
                Textual.WriteLine(false, ConsoleColor.White, Textual.LocalizeFormat("Logs available in {0}", logsPath), false);
                Log.LogMe(Textual.LocalizeFormat("{0} is enabled.", moduleName) + Textual.LocalizeFormat("Logs available in {0}", logsPath));
            }
        }

        /// <summary>
        /// Pads col1 with col1Adju tabs and col2 with col2Adju tabs, then adds col3. Both counts
        /// must be zero or more, because Enumerable.Repeat rejects a negative count.
        /// </summary>
        public static string TextDisplayColumn(string col1, int col1Adju, string col2, int col2Adju, string col3)
        {
            var localIndent = "\t";

            string string1 = col1 + string.Concat(Enumerable.Repeat(localIndent, col1Adju));
            string string2 = col2 + string.Concat(Enumerable.Repeat(localIndent, col2Adju));

            return string1 + string2 + col3;
        }

        /// <summary>
        /// Pads col1 with a number of tabs that depends on its length, then adds col2 followed by
        /// two tabs.
        /// </summary>
        public static string TextColumnIdent(string col1, int col1Adju, string col2)
        {
            List<string> printout = new List<string>();
            string indent = "\t";
            int col1Length = col1.Length;

            // col1Adju is capped at col1's length. For example, "ab" with col1Adju 5 uses 2.
            if (col1Length < col1Adju)
            {
                col1Adju = col1Length;
            }

            int tabAmount;

            // Worked cases: "Speed" (length 5) with col1Adju 3 falls in the first band and gets 4
            // tabs. A 30-character col1 with col1Adju 2 gets 1 tab. Lengths from 22 to 23 and
            // length 28 get the same extra tab as the first band. An empty col1 falls to the final
            // else.
            if(col1Length > 0 && col1Length <= 21)
            {
                tabAmount = 1 + col1Adju;
            }
            else if (col1Length > 21 && col1Length <= 23)
            {
                tabAmount = 1 + col1Adju;
            }
            else if (col1Length > 23 && col1Length <= 27)
            {
                tabAmount = col1Adju;
            }
            else if (col1Length > 27 && col1Length <= 28)
            {
                tabAmount = 1 + col1Adju;
            }
            else if (col1Length > 28 && col1Length <= 33)
            {
                tabAmount = col1Adju - 1;
            }
            else if (col1Length > 33 && col1Length <= 36)
            {
                tabAmount = col1Adju - 2;
            }
            else if (col1Length > 36 && col1Length <= 48)
            {
                tabAmount = col1Adju - 3;
            }
            else
            {
                tabAmount = col1Adju;
            }

            // A negative tabAmount, possible for short col1Adju in the higher ranges, gives no
            // padding tabs.
            printout.Add(col1 + string.Concat(Enumerable.Repeat(indent, Math.Max(tabAmount, 0))));
            // col2 always ends with exactly two tabs, whatever its length.
            printout.Add(col2 + string.Concat(Enumerable.Repeat(indent, 2)));

            return string.Concat(printout);
        }

        /// <summary>
        /// The log line names Defaults.mainPath and Defaults.configsPath, while the console block
        /// names the pathLoc argument. The two match when the caller passes Defaults.mainPath.
        /// </summary>
        public static void OldConfigLocWarning(string allowedExtension, string pathLoc)
        {
            var files = IO.GetOldConfigsInLocFull(allowedExtension, pathLoc);

            string text = Textual.LocalizeFormat("WARNING! There are config files in {0}. New valid location for the config files is: {1}. All config files in the old location are ignored.", Defaults.mainPath, Defaults.configsPath);

            Log.LogMe(Log.LogType.Warn, text);

            lock (Locks.threadConsoleWriterLocker)
            {
                Textual.Write(true, ConsoleColor.Red, "Warning!", false);
                Textual.Write(false, ConsoleColor.White, " Path: ", false);
                Textual.Write(false, ConsoleColor.Yellow, pathLoc, false);
                Textual.WriteLine(false, ConsoleColor.White, " contains configuration files!", false);
                Textual.Write(true, ConsoleColor.White, "New valid location for the config files is: ", false);
                Textual.WriteLine(false, ConsoleColor.Yellow, Defaults.configsPath, false);
                Textual.WriteLine(true, ConsoleColor.White, "This change is made due to Devs decision on better Mods organisation.", false);
                Textual.WriteLine(true, ConsoleColor.White, "Some hosters (Nitrado) are already enforcing this change.", false);
                Textual.WriteLine(true, ConsoleColor.White, "All config files in the old location are ignored.", false);
                // The file list and the instruction to move the files are printed only when
                // IO.GetOldConfigsInLocFull returned at least one path. Each path is also written
                // to the log at Info level.
                if (files != null && files.Count > 0)
                {
                    Textual.WriteLine(true, ConsoleColor.Green, "List of config files in the old location:", true);

                    files.ForEach(x =>
                    {
                        Textual.WriteLine(x, true, Log.LogType.Info);
                    });

                    Textual.WriteLine(true, ConsoleColor.Green, "Move them to the new locaton and then delete the old ones.", true);
                }
            }
        }
    }
}
