using Eco.Welbeto.Helpers;
using Eco.Welbeto.Interfaces;
using System.Collections.Generic;
using System.Threading;

namespace Eco.Welbeto.Timers
{
    public class Schedulables
    {
        //Infinite loop inside the thread
        public static void Run()
        {
            // Snapshot taken once; schedulables added after the thread starts are never run.
            HashSet<IWelbetoSchedulable> welbetoSchedulables = TimerManager.GetAllTrigerables();
            while (true)
            {
                // Flags are set before Initializer runs, so Initializer sees the element as active
                // and initialized.
                if (Helpers.Timers.NeedsInit(welbetoSchedulables))
                {
                    foreach (var welbetoSchedulable in welbetoSchedulables)
                    {
                        welbetoSchedulable.IsActive = true;
                        welbetoSchedulable.IsInitialized = true;
                        welbetoSchedulable.Initializer();
                    }
                }

                // When any trigger is needed, every schedulable's Triggerer runs, not just due
                // ones.
                if (Helpers.Timers.NeedsTrigger(welbetoSchedulables))
                {
                    foreach (var welbetoSchedulable in welbetoSchedulables)
                    {
                        welbetoSchedulable.Triggerer();
                    }
                }

                Thread.Sleep(1000);
            }
        }
    }

    public class Tickables
    {
        //Infinite loop inside the thread
        public static void Run()
        {
            // Snapshot taken once at thread start; later AddTickable calls are not picked up.
            HashSet<IWelbetoTickable> tickables = TimerManager.GetAllTickables();
            while (true)
            {
                if (Helpers.Timers.NeedsInit(tickables))
                {
                    foreach (var tickable in tickables)
                    {
                        tickable.IsActive = true;
                        tickable.IsInitialized = true;
                        tickable.Initializer();
                    }
                }

                if (Helpers.Timers.NeedsTick(tickables))
                {
                    foreach (var tickable in tickables)
                    {
                        // Each loop takes 1000 ms off TimeLeft to match the one-second sleep;
                        // processing time makes real intervals longer.
                        tickable.TimeLeft -= 1000f;
                        tickable.Ticker();
                    }
                }

                if (Helpers.Timers.NeedsTrigger(tickables))
                {
                    foreach (var tickable in tickables)
                    {
                        // TimeLeft is zeroed and the tickable deactivated before Triggerer, so
                        // Triggerer can re-arm it.
                        tickable.TimeLeft = 0f;
                        tickable.IsActive = false;
                        tickable.Triggerer();
                    }
                }

                // One-second pacing; the loop never exits.
                Thread.Sleep(1000);
            }
        }
    }

}
