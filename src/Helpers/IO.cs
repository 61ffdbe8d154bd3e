/*
 * Checks the server's folders for files in the wrong place: it reports core files found at
 * invalidated locations, and it lists files whose extension differs from an allowed one.
 * CheckOnlyAllowedExtension is the empty-list test on GetOldConfigsInLocFull.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Eco.Welbeto.Helpers
{
    public class IO
    {
        public static void InvalidCoreLocationsCheck()
        {
            if (File.Exists(Defaults.coreInvalidatedLoc))
            {
                Errors.ErrorConsole(Textual.LocalizeFormat("Found {0}: this location is invalid for it.", Defaults.coreInvalidatedLoc));
            }

            // Unlike the core file, the framework file gets a second console line that names the
            // folder it belongs in.
            if (File.Exists(Defaults.frameworkInvalidatedLoc))
            {
                Errors.ErrorConsole(Textual.LocalizeFormat("Found {0}: this location is invalid for it.", Defaults.frameworkInvalidatedLoc),
                                    Textual.LocalizeFormat("Move it to {0}.", Defaults.frameworkValidPath));
            }
        }

        /// <summary>
        /// True when every file in pathLoc, its subfolders included, has the allowed extension,
        /// and when pathLoc doesn't exist.
        /// </summary>
        public static bool CheckOnlyAllowedExtension(string allowedExtension, string pathLoc)
        {
            return GetOldConfigsInLocFull(allowedExtension, pathLoc).Count == 0;
        }

        public static List<string> GetOldConfigsInLocFull(string allowedExtension, string pathLoc)
        {
            if (Directory.Exists(pathLoc) is false) return new List<string>();

            // Extensions are compared without regard to case, so b.DLL passes an allowed .dll.
            // Every subfolder is searched, and each hit is returned as a full path.
            return Directory.GetFiles(pathLoc, "*", SearchOption.AllDirectories)
                            .Where(f => Path.GetExtension(f).Equals(allowedExtension, StringComparison.OrdinalIgnoreCase) is false)
                            .Select(Path.GetFullPath)
                            .ToList();
        }
    }
}
