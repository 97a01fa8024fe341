/*
 * Runs actions at or after scheduled UTC times whenever the owner calls Update. AddAction inserts
 * each item into a linked list kept sorted by time, and Update removes and runs due items from the
 * front until it meets the first one not yet due. An exception from an action is logged and does
 * not stop later due actions.
 */
using System;
using System.Collections.Generic;

namespace Melvitor.Helpers
{
    /// <summary>
    /// 延迟操作队列
    /// </summary>
    public class DelayedActionQueue
    {
        class ActionItem
        {
            public DateTime Time;
            public Action Action;
        }

        /// <summary>
        /// Kept in ascending time order, so the earliest action is always first.
        /// </summary>
        readonly LinkedList<ActionItem> _queue = new LinkedList<ActionItem>();

        /// <summary>
        /// 添加延迟操作
        /// </summary>
        /// <param name="timeSpan">等待时间</param>
        /// <param name="action">延迟操作</param>
        public void AddAction(TimeSpan timeSpan, Action action)
        {
            AddAction(DateTime.UtcNow + timeSpan, action);
        }

        /// <summary>
        /// 添加延迟操作
        /// </summary>
        /// <param name="time">操作时间</param>
        /// <param name="action">延迟操作</param>
        public void AddAction(DateTime time, Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            var item = new ActionItem
            {
                Time = time,
                Action = action,
            };

            if (_queue.Count == 0)
            {
                _queue.AddFirst(item);
                return;
            }

            var node = _queue.First;
            while (node != null)
            {
                // The comparison is strict, so an item with the same time as existing ones goes
                // after them and equal times run in insertion order.
                if (time < node.Value.Time)
                {
                    _queue.AddBefore(node, item);
                    return;
                }
                node = node.Next;
            }
            _queue.AddLast(item);
            return;
        }

        /// <summary>
        /// 更新队列
        /// </summary>
        public void Update()
        {
            if (_queue.Count == 0)
            {
                return;
            }

            DateTime now = DateTime.UtcNow;
            var node = _queue.First;
            while (node != null)
            {
                var item = node.Value;
                // Strictly greater, so an item scheduled exactly at the current instant waits
                // until the next Update.
                if (now > item.Time)
                {
                    var readNode = node;
                    // The next node is taken before removal, because the removed node no longer
                    // links into the list.
                    node = node.Next;
                    _queue.Remove(readNode);

                    try
                    {
                        item.Action();
                    }
                    catch (Exception err)
                    {
                        Logs.LogError(err);
                    }
                }
                else
                {
                    // The list is sorted, so the first item not yet due means nothing after it is
                    // due either.
                    break;
                }
            }
        }

        /// <summary>
        /// 清空队列
        /// </summary>
        public void Clear()
        {
            _queue.Clear();
        }
    }
}
