using System.Runtime.InteropServices;

namespace Eco.Welbeto.Entities
{
    /// <summary>
    /// The machine that the server runs on.
    /// </summary>
    public class OS
    {
        public static string Description => RuntimeInformation.OSDescription;
        public static string Architecture => RuntimeInformation.OSArchitecture.ToString();
    }
}
