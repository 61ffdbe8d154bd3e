/*
 * Tests the timer manager with counting test doubles that record how often each is initialized,
 * ticked and triggered. Since elements are run by passes on their own, each test waits with
 * Server.WaitFor, for up to 60 s, for a count to be reached. Touching Server.started first runs
 * Server's static setup, which initializes the plug-in before any element is added.
 */
using Eco.Welbeto.Interfaces;
using System.Threading;
using Xunit;

namespace Eco.Welbeto.Tests
{
    public class TimerTests
    {
        private class Tickable : IWelbetoTickable
        {
            public Tickable(string title, float timeLeft, int rearms = 0) { Title = title; TimeLeft = timeLeft; this.rearms = rearms; }

            /// <summary>
            /// How many more times Triggerer re-arms the tickable with 2000 and makes it active
            /// again.
            /// </summary>
            private int rearms;
            public int inits, ticks, triggers;
            /// <summary>
            /// Stays true only if every Initializer call already saw both IsActive and
            /// IsInitialized set.
            /// </summary>
            public bool initSawFlags = true;
            public string Title { get; }
            public bool IsActive { get; set; }
            public bool IsInitialized { get; set; }
            public float TimeLeft { get; set; }

            public void Initializer() { inits++; initSawFlags &= IsActive && IsInitialized; }
            public void Ticker() { ticks++; }

            public void Triggerer()
            {
                triggers++;
                if (rearms-- > 0) { TimeLeft = 2000f; IsActive = true; }
            }
        }

        private class Schedulable : IWelbetoSchedulable
        {
            public Schedulable(string title, int stopAfter = int.MaxValue) { Title = title; this.stopAfter = stopAfter; }

            private readonly int stopAfter;
            public int inits, triggers;
            public string Title { get; }
            public bool IsActive { get; set; }
            public bool IsInitialized { get; set; }

            public void Initializer() { inits++; }

            public void Triggerer()
            {
                // Deactivates itself on the stopAfter-th trigger. The default of int.MaxValue lets
                // it run on.
                if (++triggers == stopAfter) IsActive = false;
            }
        }

        [Fact]
        public void Tickables_EachCountsDownAndTriggersByItsOwnTime()
        {
            _ = Server.started;
            var rearmed = new Tickable("Rearmed", 3000f, 1);
            var longer = new Tickable("Longer", 6000f);

            TimerManager.AddTickable(rearmed);
            // Longer is added only after Rearmed is initialized, so the two start on different
            // passes.
            Server.WaitFor(() => rearmed.inits == 1);
            TimerManager.AddTickable(longer);

            Server.WaitFor(() => rearmed.triggers == 1);
            Assert.Equal(0, longer.triggers);
            Assert.True(longer.IsActive && longer.TimeLeft > 0f);

            Server.WaitFor(() => rearmed.triggers == 2 && longer.triggers == 1);
            Thread.Sleep(2500);
            // Rearmed's 3000 gives 3 ticks and then a trigger that re-arms it with 2000, which
            // gives 2 more ticks and a second trigger that doesn't re-arm: 5 ticks and 2 triggers
            // in all. Longer's 6000 gives 6 ticks and 1 trigger, so each pass takes 1000 off. The
            // 2.5 s sleep shows that later passes add nothing.
            Assert.Equal(new[] { 1, 5, 2 }, new[] { rearmed.inits, rearmed.ticks, rearmed.triggers });
            Assert.Equal(new[] { 1, 6, 1 }, new[] { longer.inits, longer.ticks, longer.triggers });
            Assert.True(rearmed.initSawFlags && longer.initSawFlags);
            Assert.Equal(0f, longer.TimeLeft);
            // Once triggered without re-arming, the element stays at 0 and is left inactive.
            Assert.False(longer.IsActive);
        }

        [Fact]
        public void Schedulables_TriggerEachSecondUntilTheyStopThemselves()
        {
            _ = Server.started;
            var stopper = new Schedulable("Stopper", 2);
            var runner = new Schedulable("Runner");

            TimerManager.AddTriggerable(stopper);
            TimerManager.AddTriggerable(runner);

            Server.WaitFor(() => runner.triggers >= 5);
            // Stopper deactivated itself at its second trigger and was never triggered again,
            // while Runner went on. Each was initialized once.
            Assert.Equal(2, stopper.triggers);
            Assert.Equal(1, stopper.inits);
            Assert.Equal(1, runner.inits);
        }

        [Fact]
        public void DuplicateTitle_IsRefusedAndNeverRun()
        {
            _ = Server.started;
            var tickable = new Tickable("Dup tickable", 1000f);
            var tickableTwin = new Tickable("DUP TICKABLE", 1000f);
            var schedulable = new Schedulable("Dup schedulable");
            var schedulableTwin = new Schedulable("dup Schedulable");

            string output = Server.Capture(() =>
            {
                TimerManager.AddTickable(tickable);
                // Titles are compared regardless of case, so each twin is refused with a console
                // message and never run.
                TimerManager.AddTickable(tickableTwin);
                TimerManager.AddTriggerable(schedulable);
                TimerManager.AddTriggerable(schedulableTwin);
            });

            Assert.Contains("Element with name DUP TICKABLE already exists. Please use different name.", output);
            Assert.Contains("Element with name dup Schedulable already exists. Please use different name.", output);
            Assert.True(TimerManager.HasTickable(tickable) && TimerManager.HasTrigerable(schedulable));
            Assert.False(TimerManager.HasTickable(tickableTwin) || TimerManager.HasTrigerable(schedulableTwin));

            Server.WaitFor(() => tickable.triggers == 1 && schedulable.triggers > 1);
            Assert.Equal(0, tickableTwin.inits + schedulableTwin.inits + schedulableTwin.triggers);
        }
    }
}
