/*
 * Starts the two monitor loops on named background threads, so they do not keep the server process
 * alive at exit. An error when starting a thread is reported on the console and that monitor is
 * skipped.
 */
using System.Threading;
using Eco.Welbeto.Timers;

namespace Eco.Welbeto
{
    internal class Relays
    {
        public static void TickablesMonitor()
        {
            var thread = new Thread(Tickables.Run) { Name = "TickablesMonitor", IsBackground = true };

            try
            {
                thread.Start();
            }
            catch (System.Exception ex)
            {
                Errors.ErrorConsoleStartingThread("TickablesMonitor", ex);
                return;
            }
        }

        public static void TrigerablesMonitor()
        {
            var thread = new Thread(Schedulables.Run) { Name = "TrigerablesMonitor", IsBackground = true };

            try
            {
                thread.Start();
            }
            catch (System.Exception ex)
            {
                Errors.ErrorConsoleStartingThread("TrigerablesMonitor", ex);
                return;
            }
        }
    }

}
