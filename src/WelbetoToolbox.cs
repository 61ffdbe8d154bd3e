/*
 * The plugin entry point for the toolbox core. It checks core file locations when constructed.
 * When the server initializes it, it shows the banner, warns about non-DLL files in the toolbox
 * mod folder, and starts the tickable and schedulable monitor threads.
 */
using Eco.Core;
using Eco.Core.Plugins.Interfaces;
using Eco.Core.Utils;
using Eco.Gameplay.Players;
using Eco.Welbeto.Entities;
using Eco.Welbeto.Helpers;
using Eco.Shared.Localization;

namespace Eco.Welbeto
{
    internal class WelbetoToolbox : IModKitPlugin, IServerPlugin, IInitializablePlugin
    {
        public string GetStatus()
        {
            return "Loaded.";
        }

        public override string ToString() { return "WelbetoToolbox Core"; }

        public WelbetoToolbox()
        {
            // This check runs in the constructor, before Initialize, so location problems are
            // reported before any banner or thread starts.
            IO.InvalidCoreLocationsCheck();
        }

        public void Initialize(TimedTask timer)
        {
            Display.DisplayDefaultVersionAndName();
            Patches.CheckConfigFilesInModsLoc(".dll", Defaults.mainPath);
            Relays.TickablesMonitor();
            Relays.TrigerablesMonitor();
        }
    }
}
