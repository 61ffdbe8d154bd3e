// Stand-in for the game server's part in loading the plug-in: run it with the server's folder
// as the working directory. It logs every logger to a file under Logs/, creates each plug-in
// class found in the plug-in's assembly, initializes it, prints its status, and keeps running
// until Enter is pressed or standard input ends.
using Eco.Core.Plugins.Interfaces;
using Eco.Core.Utils;
using NLog;
using NLog.Config;
using NLog.Targets;
using System;
using System.IO;
using System.Linq;

var config = new LoggingConfiguration();
config.AddRuleForAllLevels(new FileTarget("file") { FileName = Path.Combine(Directory.GetCurrentDirectory(), "Logs", "${shortdate}.log") });
LogManager.Configuration = config;

var plugins = typeof(Eco.Welbeto.Log).Assembly.GetTypes()
    .Where(t => typeof(IModKitPlugin).IsAssignableFrom(t) && t.IsAbstract is false)
    .Select(t => (IModKitPlugin)Activator.CreateInstance(t))
    .ToList();

foreach (var plugin in plugins)
{
    (plugin as IInitializablePlugin)?.Initialize(new TimedTask());
    Console.WriteLine(plugin + ": " + plugin.GetStatus());
}

Console.ReadLine();
LogManager.Shutdown();
