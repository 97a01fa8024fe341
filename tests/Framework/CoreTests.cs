/*
 * Checks three framework rules. A Future completes only once and runs callbacks added afterwards
 * at once. Listeners held by a DisposeCollector stop when the collector is disposed or when their
 * source is taken out of it. A DataCollection keeps one object per key and type, as the conflict
 * mode decides.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// The framework rules the game's panels and requests rest on.
    /// </summary>
    public class CoreTests
    {
        [Fact]
        public void FutureCompletesOnceAndLateCallbacksRunAtOnce()
        {
            var future = new Future<int>();
            var seen = new List<string>();
            future.OnResult(v => seen.Add("result " + v)).OnError(e => seen.Add("error"));

            Assert.True(future.SetResult(7));
            // The future already has its result, so the error is refused and the error callback
            // never runs.
            Assert.False(future.SetError(new ErrorResult { StatusCode = "Late" }));
            future.OnResult(v => seen.Add("late " + v));

            Assert.Equal(new[] { "result 7", "late 7" }, seen);
        }

        [Fact]
        public void ActionListenersGetTheArgumentAndStopWhenTheirCollectorIsDisposedOrTakenOut()
        {
            var tree = new RexTree();
            var action = new RexAction<string>(tree, "Shop");
            var property = new RexProperty<int>(tree, "Money");
            var seen = new List<string>();
            DisposeCollector listeners = null;
            // The collector variable starts null, and += is relied on to give a collector that
            // holds the subscription.
            listeners += action.AsRexListener().Subscribe(a => seen.Add(a.Arg1));
            listeners += property.AsRexListener().Subscribe(v => seen.Add("money " + v));

            action.Invoke("a");
            property.Value = 1;
            property.Value = 1;
            // Taking out the action stops its listener, so b is never seen; disposing stops the
            // property listener, so money 2 is never seen.
            listeners -= action;
            action.Invoke("b");
            listeners.Dispose();
            property.Value = 2;

            // Every set of a property notifies, also with the same value.
            Assert.Equal(new[] { "a", "money 1", "money 1" }, seen);
        }

        [Fact]
        public void DataStorageKeepsOneObjectPerKeyAndTypeAsTheConflictModeSays()
        {
            var data = new DataCollection();
            data.Add("k", new ErrorResult { Message = "first" });
            // The default mode replaces, so second wins; Ignore keeps the stored object; another
            // type under the same key is stored beside it; Error throws when the key and type are
            // already taken.
            data.Add("k", new ErrorResult { Message = "second" });
            data.Add("k", new ErrorResult { Message = "ignored" }, DataConflictMode.Ignore);
            data.Add("k", new EmptyResult());

            Assert.Equal("second", ((ErrorResult)data.GetObject("k", typeof(ErrorResult))).Message);
            Assert.IsType<EmptyResult>(data.GetObject("k", typeof(EmptyResult)));
            Assert.Throws<System.InvalidOperationException>(() => data.Add("k", new EmptyResult(), DataConflictMode.Error));
        }
    }
}
