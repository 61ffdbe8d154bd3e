/*
 * Two endless loops, each run on its own background thread started by Relays. Once a second, each
 * loop takes a fresh copy of its registry from TimerManager. It then initializes and drives each
 * entry, using the checks in Helpers.Timers to decide what happens on that pass.
 */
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
            while (true)
            {
                // Read on each pass, so schedulables added after the thread starts are run too.
                HashSet<IWelbetoSchedulable> welbetoSchedulables = TimerManager.GetAllTrigerables();
                foreach (var welbetoSchedulable in welbetoSchedulables)
                {
                    // IsActive and IsInitialized are set before Initializer is called, so the
                    // callback already sees the element as active.
                    if (Helpers.Timers.NeedsInit(welbetoSchedulable))
                    {
                        welbetoSchedulable.IsActive = true;
                        welbetoSchedulable.IsInitialized = true;
                        welbetoSchedulable.Initializer();
                    }

                    // Only active schedulables are triggered.
                    if (Helpers.Timers.NeedsTrigger(welbetoSchedulable))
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
            while (true)
            {
                // Read on each pass, so later AddTickable calls are picked up.
                HashSet<IWelbetoTickable> tickables = TimerManager.GetAllTickables();
                foreach (var tickable in tickables)
                {
                    if (Helpers.Timers.NeedsInit(tickable))
                    {
                        tickable.IsActive = true;
                        tickable.IsInitialized = true;
                        tickable.Initializer();
                    }

                    if (Helpers.Timers.NeedsTick(tickable))
                    {
                        // TimeLeft drops by 1000 each pass, which matches the one-second sleep at
                        // the end of the loop.
                        tickable.TimeLeft -= 1000f;
                        tickable.Ticker();
                    }

                    if (Helpers.Timers.NeedsTrigger(tickable))
                    {
                        // Before Triggerer is called, TimeLeft is zeroed and IsActive is cleared.
                        // Unlike schedulables, a tickable turns itself off when it triggers.
                        tickable.TimeLeft = 0f;
                        tickable.IsActive = false;
                        tickable.Triggerer();
                    }
                }

                // This sleep sets the pace: each tickable is checked and counted down at most once
                // per second.
                Thread.Sleep(1000);
            }
        }
    }

}
