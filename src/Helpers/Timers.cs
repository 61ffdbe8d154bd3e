/*
 * Decides, per element and pass, whether its Initializer, Ticker or Triggerer is due. A tickable
 * ticks while time remains and triggers once TimeLeft is at or below 0, while a schedulable
 * triggers on every pass while it is active.
 */
using Eco.Welbeto.Interfaces;

namespace Eco.Welbeto.Helpers
{
    /// <summary>
    /// The rules that the timer monitors apply to each element on each pass.
    /// </summary>
    public class Timers
    {
        public static bool NeedsInit(IWelbetoTickable tickable)
        {
            return tickable.IsInitialized is false;
        }

        public static bool NeedsInit(IWelbetoSchedulable schedulable)
        {
            return schedulable.IsInitialized is false;
        }

        public static bool NeedsTick(IWelbetoTickable tickable)
        {
            // An inactive tickable neither ticks nor triggers, whatever its TimeLeft.
            return tickable.IsActive && tickable.TimeLeft > 0f;
        }

        public static bool NeedsTrigger(IWelbetoTickable tickable)
        {
            return tickable.IsActive && tickable.TimeLeft <= 0f;
        }

        public static bool NeedsTrigger(IWelbetoSchedulable schedulable)
        {
            return schedulable.IsActive;
        }
    }
}
