/*
 * Checks the timeline arrays and the manager's queue of delayed actions. A timeline array holds a
 * fixed number of timed samples, interpolates between them, and can shift later samples by a
 * correction. The sample values are chosen so every expected result can be traced by hand.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Helpers;
using Xunit;

namespace Tests.EntitySystem
{
    public class HelperTests
    {
        static readonly DateTime T0 = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void TimelineArrayInterpolatesByTimeKeepsTheNewestAndFixesLaterSamples()
        {
            var line = new FloatTimelineArray(3);
            line.AddValue(10, T0);
            line.AddValue(20, T0.AddSeconds(2));
            line.AddValue(40, T0.AddSeconds(4));

            // One second lies halfway between 10 at zero and 20 at two seconds, which gives 15;
            // times outside the range give the nearest end sample.
            Assert.Equal(15, line.GetValueOrDefault(T0.AddSeconds(1)));
            Assert.Equal(40, line.GetValueOrDefault(T0.AddSeconds(9)));
            Assert.Equal(10, line.GetValueOrDefault(T0.AddSeconds(-5)));

            line.AddValue(50, T0.AddSeconds(6));
            // Capacity is 3, so adding 50 pushes out 10, and the oldest kept sample is now 20.
            Assert.Equal(20, line.GetValueOrDefault(T0.AddSeconds(-5)));
            // An int argument counts back from the newest sample: 0 is 50, and 3 lies past the
            // three kept samples.
            Assert.Equal(50, line.GetValueOrDefault(0));
            Assert.False(line.TryGetValue(3, out _, out _));

            // Adds 1 to every sample later than three seconds, so 40 at four becomes 41 and 50 at
            // six becomes 51.
            line.FixValues(T0.AddSeconds(3), 1);
            Assert.Equal(41, line.GetValueOrDefault(1));
            Assert.Equal(51, line.GetValueOrDefault(0));

            // The value at five seconds is 46, halfway between 41 and 51; the difference to 100,
            // which is 54, is returned and added to later samples, so 51 becomes 105 while 41 at
            // four stays.
            Assert.Equal(54, line.CompareFixValues(T0.AddSeconds(5), 100));
            Assert.Equal(105, line.GetValueOrDefault(0));
            Assert.Equal(41, line.GetValueOrDefault(1));

            line.Clear();
            Assert.False(line.TryGetValue(T0, out _, out var index));
            Assert.Equal(-1, index);
        }

        [Fact]
        public void XyzTimelineArrayInterpolatesEachAxis()
        {
            var line = new XyzTimelineArray(2);
            line.AddValue(new XyzValue(0, 10, -4), T0);
            line.AddValue(new XyzValue(4, 20, 0), T0.AddSeconds(4));

            Assert.Equal(new XyzValue(1, 12.5f, -3), line.GetValueOrDefault(T0.AddSeconds(1)));
        }

        [Fact]
        public void DelayedActionsRunInTimeOrderWhenDueAndStopDropsThem()
        {
            var manager = TestManagers.StartLocal();
            var ran = new List<string>();
            manager.QueueAction(DateTime.UtcNow.AddSeconds(-1), () => ran.Add("later"));
            manager.QueueAction(DateTime.UtcNow.AddSeconds(-2), () => ran.Add("earlier"));
            manager.QueueAction(TimeSpan.FromHours(1), () => ran.Add("next hour"));
            manager.QueueAction(DateTime.UtcNow.AddSeconds(-3), () => throw new InvalidOperationException("logged, not rethrown"));

            // The throwing action is expected to be caught, so the two actions after it still run,
            // earliest first; the action due in an hour stays queued.
            manager.UpdateFrame();
            manager.UpdateFrame();
            Assert.Equal(new[] { "earlier", "later" }, ran);

            manager.QueueAction(DateTime.UtcNow.AddSeconds(-1), () => ran.Add("dropped"));
            // Stop drops queued actions, so the action queued just above never runs after the
            // restart.
            manager.Stop();
            manager.Start();
            manager.UpdateFrame();
            Assert.Equal(new[] { "earlier", "later" }, ran);
        }
    }
}
