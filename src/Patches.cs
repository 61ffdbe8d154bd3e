using Eco.Welbeto.Helpers;

namespace Eco.Welbeto
{
    internal class Patches
    {
        //Checks if there are any configs files in the Mods location.
        public static void CheckConfigFilesInModsLoc(string allowedExtension, string pathLoc)
        {
            // Warns only when a file with another extension is found.
            if (IO.CheckOnlyAllowedExtension(allowedExtension, pathLoc) is false)
            {
                Display.OldConfigLocWarning(allowedExtension, pathLoc);
            }
        }
    }
}
