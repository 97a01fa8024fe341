/*
 * Frame-driven timer scheduler. CallLater and FrameOnce add a TimerNode to a shared static list
 * and return its int id. Update must be called once per frame: it advances each live node by the
 * scaled frame time in milliseconds and fires its callback when the interval is reached.
 * ClearTimer only records the id; the node is skipped from then on and removed at the end of the
 * next Update, so clearing a timer from inside a callback never shifts the list while it is being
 * walked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalreRen.ClientHelper
{
    /// <summary>
    /// Timer控制器
    /// </summary>
    public static class TimerHelper
    {
        public delegate void TimerHandler(object param = null);

        /// <summary>
        /// Ids start at 1 and wrap back before int.MaxValue, so ++ never overflows.
        /// </summary>
        static int lastTimerId = 0;
        static List<TimerNode> timerNodeList = new List<TimerNode>();
        static HashSet<int> disableTimer = new HashSet<int>();
        /// <summary>
        /// Multiplier on elapsed time; 2 makes every timer run twice as fast.
        /// </summary>
        public static int scale = 1;

        /// <summary>
        /// delay is the interval in milliseconds. A repeat above 0 fires that many times; 0 or less
        /// fires until cleared. Returns the boxed id, or null when no timer was created.
        /// </summary>
        public static object CallLater(TimerHandler callback, float delay, int repeat, object param)
        {
            return ScheduleTimer(callback, delay, repeat, param);
        }

        /// <summary>
        /// Treats delay as a rate: the interval is 1000 / delay ms, so 30 gives about 33.3 ms;
        /// values below 1 are raised to 1.
        /// </summary>
        public static object FrameOnce(TimerHandler callback, float delay, int repeat, object param)
        {
            if (delay < 1)
            {
                delay = 1;
            }
            return ScheduleTimer(callback, (1 * 1000) / delay, repeat, param);
        }

        private static object ScheduleTimer(TimerHandler callback, float duration, int repeat, object param, float delay = 0)
        {
            if (callback == null)
            {
                return null;
            }

            // A zero or negative interval would fire every frame, so it is refused with a warning.
            if (duration <= 0)
            {
                Debug.LogWarning($"定时器间隔时间必须大于0");
                return null;
            }

            TimerNode node = new TimerNode();
            node.callback = callback;
            node.duration = duration;
            node.delay = delay;
            node.repeat = repeat;
            node.passedTime = 0;
            node.param = param;
            node.isRemoved = false;
            node.timerId = GetTimerIndex();

            timerNodeList.Add(node);
            return node.timerId;
        }

        private static int GetTimerIndex()
        {

            if (lastTimerId > 2147483645)
            {
                lastTimerId = 0;
            }

            return ++lastTimerId;
        }

        /// <summary>
        /// timer must be a boxed int id returned by CallLater or FrameOnce; clearing the same id
        /// twice has no further effect.
        /// </summary>
        public static void ClearTimer(object timer)
        {

            if (disableTimer.Contains((int)timer))
            {
                return;
            }

            disableTimer.Add((int)timer);
        }

        private static void ClearDisableTimer()
        {
            foreach (var timerId in disableTimer)
            {
                for (int i = timerNodeList.Count - 1; i >= 0; i--)
                {
                    if (timerNodeList[i].timerId == timerId)
                    {
                        timerNodeList[i].isRemoved = true;
                        timerNodeList.RemoveAt(i);
                    }
                }
            }
            disableTimer.Clear();
        }

        public static void Update()
        {

            //处理定时器
            for (int i = timerNodeList.Count - 1; i >= 0; i--)
            {

                TimerNode node = timerNodeList[i];
                if (node.isRemoved || disableTimer.Contains(node.timerId))
                {
                    continue;
                }
                // Time.deltaTime is in seconds; it is scaled and converted to milliseconds to
                // match duration.
                float deltaSec = Time.deltaTime * scale * 1000;
                node.passedTime += deltaSec;

                if (node.delay > 0)
                {
                    if (node.passedTime >= node.delay)
                    {
                        node.delay = 0;
                        node.passedTime -= node.delay;
                        node.callback(node.param);

                        if (!node.isRemoved)
                        {
                            node.isRemoved = true;
                            timerNodeList.RemoveAt(i);
                        }
                    }
                    continue;
                }

                // Subtracting duration keeps the overshoot so the interval does not drift, but a
                // node fires at most once per frame. With repeat 3 the count goes 2, 1, 0, and the
                // node is removed on the third firing, which still calls the callback.
                if (node.passedTime >= node.duration)
                {
                    if (node.repeat > 0)
                    {
                        node.repeat--;
                        if (node.repeat == 0)
                        {
                            node.isRemoved = true;
                            timerNodeList.RemoveAt(i);
                        }
                    }
                    node.passedTime -= node.duration;
                    node.callback(node.param);
                }
            }
            // Removes the timers cleared during this pass, including those cleared by callbacks.
            ClearDisableTimer();
        }
    }

    internal class TimerNode
    {
        public TimerHelper.TimerHandler callback;
        public float duration;
        public float delay;
        public int repeat;
        public float passedTime;
        public object param;
        public bool isRemoved;
        public int timerId;
    }
}
