using Eco.Welbeto.Helpers;
using Eco.Welbeto.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eco.Welbeto
{
    public class TimerManager
    {
        /// <summary>
        /// Tickables and schedulables live in separate sets, each with its own lock, so adding to
        /// one never waits on the other.
        /// </summary>
        public static readonly HashSet<IWelbetoTickable> tickables = new HashSet<IWelbetoTickable>();
        private static readonly HashSet<IWelbetoSchedulable> trigerables = new HashSet<IWelbetoSchedulable>();

        private static readonly object tickLock = new object();
        private static readonly object trigLock = new object();

        public static void AddTickable(IWelbetoTickable tickable)
        {
            // Titles must be unique ignoring case; the check runs under the same lock as the add.
            lock (tickLock)
            {
                if (tickables.Any(t => tickable.Title.Equals(t.Title, System.StringComparison.OrdinalIgnoreCase)) is false)
                {
                    tickables.Add(tickable);
                }
                else
                {
                    Errors.ErrorConsoleElementNameExists(tickable.Title);
                }
            }
        }

        /// <summary>
        /// Titles must be unique ignoring case, as in AddTickable. A duplicate is not added, and
        /// its title is reported to the console.
        /// </summary>
        public static void AddTriggerable(IWelbetoSchedulable trigerable)
        {
            lock (trigLock)
            {
                if (trigerables.Any(t => trigerable.Title.Equals(t.Title, System.StringComparison.OrdinalIgnoreCase)) is false)
                {
                    trigerables.Add(trigerable);
                }
                else
                {
                    Errors.ErrorConsoleElementNameExists(trigerable.Title);
                }
            }
        }

        /// <summary>
        /// A copy is returned under the lock, so the monitor loop can go through it while other
        /// threads keep adding.
        /// </summary>
        public static HashSet<IWelbetoTickable> GetAllTickables()
        {
            lock (tickLock)
            {
                return tickables.ToHashSet();
            }
        }

        public static HashSet<IWelbetoSchedulable> GetAllTrigerables()
        {
            lock (trigLock)
            {
                return trigerables.ToHashSet();
            }
        }

        public static bool HasTickable(IWelbetoTickable tickable)
        {
            // Reads the set without taking tickLock. The result is true only for the exact
            // instance, found through HashSet equality.
            return (tickables != null && tickables.Count > 0) && tickables.Contains(tickable) is true;
        }

        public static bool HasTrigerable(IWelbetoSchedulable trigerable)
        {
            return (trigerables != null && trigerables.Count > 0) && trigerables.Contains(trigerable) is true;
        }
    }
}
