/*
 * One shared lock object that keeps multi-part console writes from different threads from mixing
 * together.
 */
namespace Eco.Welbeto
{
    internal class Locks
    {
        //WelbetoToolbox
        public static readonly object threadConsoleWriterLocker = new object();
    }
}
