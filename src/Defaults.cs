/*
 * Relative paths for the toolbox: its mod and module folders under Mods, its log and config
 * folders under Configs/Mods, and three DLL locations. Path.Combine joins each one with the host
 * platform's separator.
 */
using System.IO;

namespace Eco.Welbeto
{
    public class Defaults
    {
        public static readonly string mainPath = Path.Combine("Mods", "WelbetoToolbox");
        public static readonly string modulesPath = Path.Combine("Mods", "WelbetoToolbox", "Modules");
        public static readonly string logsPath = Path.Combine("Configs", "Mods", "WelbetoToolbox", "Logs");
        public static readonly string configsPath = Path.Combine("Configs", "Mods", "WelbetoToolbox");

        /// <summary>
        /// The core and framework DLLs directly under Mods have names marked invalidated, while the
        /// framework path under its own subfolder is the valid one.
        /// </summary>
        public static readonly string coreInvalidatedLoc = Path.Combine("Mods", "welbeto-core.dll");
        public static readonly string frameworkInvalidatedLoc = Path.Combine("Mods", "em-framework.dll");
        public static readonly string frameworkValidPath = Path.Combine("Mods", "Elixr Mods", "em-framework.dll");
    }
}
