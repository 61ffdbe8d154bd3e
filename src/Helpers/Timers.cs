using Eco.Welbeto.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Eco.Welbeto.Helpers
{
    public class Timers
    {
        public static bool NeedsInit(HashSet<IWelbetoTickable> tickables)
        {
            return tickables.Any(t => t.IsInitialized is false);
        }

        public static bool NeedsInit(HashSet<IWelbetoSchedulable> schedulables)
        {
            return schedulables.Any(s => s.IsInitialized is false);
        }

        public static bool NeedsTick(HashSet<IWelbetoTickable> tickables)
        {
            return tickables.Any(t => t.IsActive && t.TimeLeft > 0f);
        }

        public static bool NeedsTrigger(HashSet<IWelbetoTickable> tickables)
        {
            return tickables.Any(t => t.IsActive && t.TimeLeft <= 0f);
        }

        public static bool NeedsTrigger(HashSet<IWelbetoSchedulable> schedulables)
        {
            return schedulables.Any(s => s.IsActive);
        }
    }
}
