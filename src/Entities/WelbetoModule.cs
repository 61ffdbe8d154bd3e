/*
 * A module assembly's name and version text, one entry per listed file.
 */
namespace Eco.Welbeto.Entities
{
    public class WelbetoModule
    {
        public string ModuleName { get; set; }
        public string Version { get; set; }
    }
}
