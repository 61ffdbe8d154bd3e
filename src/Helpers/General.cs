using Eco.Welbeto.Entities;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Eco.Welbeto.Helpers
{
    public class General
    {
        /// <summary>
        /// One entry for each module assembly in the modules folder, named and versioned as the
        /// assembly says.
        /// </summary>
        public static List<WelbetoModule> GetWelbetoModules()
        {
            if (Directory.Exists(Defaults.modulesPath) is false) return new List<WelbetoModule>();

            return Directory.GetFiles(Defaults.modulesPath, "*.dll")
                            .Select(AssemblyName.GetAssemblyName)
                            .Select(a => new WelbetoModule { ModuleName = a.Name, Version = a.Version.ToString() })
                            .ToList();
        }
    }
}
