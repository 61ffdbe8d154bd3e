/*
 * Tests what the plug-in does when it is created and initialized, inside temporary server folders
 * made by Server.NewFolder. It also checks that the logging helper reaches NLog, through
 * Server.log. Initialization output is read from Server.started, which is captured once for the
 * run.
 */
using Eco.Welbeto.Helpers;
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace Eco.Welbeto.Tests
{
    public class PluginTests
    {
        [Fact]
        public void Load_ReportsEachInvalidCoreLocation()
        {
            // With both invalid files present, creating the plug-in must report each of them and
            // say where the framework file should move.
            Server.NewFolder(Defaults.coreInvalidatedLoc, Defaults.frameworkInvalidatedLoc);
            string output = Server.Capture(() => Server.CreatePlugin());

            Assert.Contains("Found " + Defaults.coreInvalidatedLoc + ": this location is invalid for it.", output);
            Assert.Contains("Found " + Defaults.frameworkInvalidatedLoc + ": this location is invalid for it.", output);
            Assert.Contains("Move it to " + Defaults.frameworkValidPath + ".", output);

            // In a fresh empty folder, creating the plug-in prints nothing.
            Server.NewFolder();
            Assert.Equal("", Server.Capture(() => Server.CreatePlugin()));
        }

        [Fact]
        public void Initialize_ShowsModulesAndHostAndLogsSummary()
        {
            Assert.Contains("WelbetoToolbox.Tests(2.3.4.0) reports as loaded.", Server.started);
            Assert.Contains("Running WelbetoToolbox Light", Server.started);
            Assert.Contains("Server is hosted on: " + RuntimeInformation.OSDescription, Server.started);
            Assert.Contains("Info|Loaded modules: WelbetoToolbox.Tests(2.3.4.0), have fun!", Server.log.Logs);
            Assert.Contains("Info|Running WelbetoToolbox Light", Server.log.Logs);
        }

        [Fact]
        public void OldConfigLocation_WarningListsFilesOtherThanDll()
        {
            // The startup folder held old.json under the main path plus Module.dll. Only the
            // non-dll file is listed, by its full path.
            Assert.Contains("Path: " + Defaults.mainPath + " contains configuration files!", Server.started);
            Assert.Contains(Path.Combine(Server.folder, Defaults.mainPath, "old.json"), Server.started);
            Assert.DoesNotContain("Module.dll", Server.started);

            // b.DLL matches .dll regardless of case, and a missing folder also passes. One json
            // file in a subfolder makes the check fail.
            Server.NewFolder(Path.Combine("Mods", "a.dll"), Path.Combine("Mods", "Sub", "b.DLL"));
            Assert.True(IO.CheckOnlyAllowedExtension(".dll", "Mods"));
            Assert.True(IO.CheckOnlyAllowedExtension(".dll", "Missing"));
            File.WriteAllText(Path.Combine("Mods", "Sub", "c.json"), "");
            Assert.False(IO.CheckOnlyAllowedExtension(".dll", "Mods"));
        }

        [Fact]
        public void LogMe_ReachesNLogAtEachLevel()
        {
            // Each level is logged with two parts, which must arrive joined as one message.
            foreach (var logType in Enum.GetValues<Log.LogType>())
            {
                Log.LogMe(logType, "level ", logType.ToString());
                Assert.Contains(logType + "|level " + logType, Server.log.Logs);
            }
            Log.LogMe("plain");
            Assert.Contains("Info|plain", Server.log.Logs);
        }
    }
}
