using Eco.Core.Plugins.Interfaces;
using Eco.Core.Utils;
using NLog;
using NLog.Config;
using NLog.Targets;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// The tests redirect the console and change the working directory.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Eco.Welbeto.Tests
{
    /// <summary>
    /// Plays the server's part once for the test run, as the server does once a process: logs
    /// every logger to memory, then creates and initializes the plug-in in a server folder that
    /// holds a module (this assembly) and a config file.
    /// </summary>
    internal static class Server
    {
        public static readonly MemoryTarget log = new MemoryTarget { Layout = "${level}|${message}" };
        public static readonly string folder;
        public static readonly string started;

        static Server()
        {
            var config = new LoggingConfiguration();
            config.AddRuleForAllLevels(log);
            LogManager.Configuration = config;

            folder = NewFolder(Path.Combine(Defaults.mainPath, "old.json"));
            Directory.CreateDirectory(Defaults.modulesPath);
            File.Copy(typeof(Server).Assembly.Location, Path.Combine(Defaults.modulesPath, "Module.dll"));
            started = Capture(() => ((IInitializablePlugin)CreatePlugin()).Initialize(new TimedTask()));
        }

        /// <summary>
        /// A new empty server folder, made the working directory, holding the given files.
        /// </summary>
        public static string NewFolder(params string[] files)
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            Directory.SetCurrentDirectory(dir);
            foreach (var file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "");
            }
            return dir;
        }

        public static IModKitPlugin CreatePlugin()
        {
            Type type = typeof(Log).Assembly.GetTypes().Single(t => typeof(IModKitPlugin).IsAssignableFrom(t));
            return (IModKitPlugin)Activator.CreateInstance(type);
        }

        public static string Capture(Action action)
        {
            var old = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try { action(); }
            finally { Console.SetOut(old); }
            return writer.ToString();
        }

        public static void WaitFor(Func<bool> outcome)
        {
            var until = DateTime.UtcNow.AddSeconds(60);
            while (outcome() is false)
            {
                Assert.True(DateTime.UtcNow < until, "the outcome did not come within 60 s");
                Thread.Sleep(50);
            }
        }
    }
}
