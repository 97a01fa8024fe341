/*
 * Keeps a fixed number of timestamped samples and answers value-at-time queries, interpolating
 * between neighbouring samples. AddValue moves the capped array's cursor back and overwrites the
 * slot that becomes first, so index 0 holds the newest sample and larger indices hold older ones.
 * Derived types supply Add, Substract and Lerp, which the timestamp lookup and the two correction
 * methods FixValues and CompareFixValues use. Slots are allocated once in the constructor and
 * reused, with Clear only resetting their flags.
 */
using Melvitor.Collections;
using System;

namespace Melvitor.Helpers
{
    /// <summary>
    /// 时间轴数组
    /// </summary>
    public abstract class TimelineArray<T>
    {
        class ValueItem
        {
            public bool HasValue;
            public DateTime TimeStamp;
            public T Value;

            public override string ToString()
            {
                if (HasValue)
                {
                    return $"Time:{TimeStamp} Value:{Value}";
                }
                else
                {
                    return "NoValue";
                }
            }
        }

        /// <summary>
        /// Holds every slot from construction onward; samples change the contents of slots, never
        /// the number of slots.
        /// </summary>
        readonly CappedArray<ValueItem> _array;

        protected abstract T Add(T v1, T v2);
        protected abstract T Substract(T v1, T v2);
        protected abstract T Lerp(T v1, T v2, double t);

        /// <summary>
        /// Fills every slot with an empty item, so indexing never meets a null item and HasValue
        /// alone marks whether a slot holds data.
        /// </summary>
        public TimelineArray(int length)
        {
            _array = new CappedArray<ValueItem>(length);
            for (int i = 0; i < _array.Length; i++)
            {
                _array.AddFirst(new ValueItem());
            }
        }

        /// <summary>
        /// 添加一个数值，使用当前UTC时间。
        /// </summary>
        public void AddValue(T value)
        {
            AddValue(value, DateTime.UtcNow);
        }

        /// <summary>
        /// 添加一个数值。
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="timeStamp">时间戳，使用UTC时间。</param>
        public void AddValue(T value, DateTime timeStamp)
        {
            // The existing item object in the new first slot is reused and overwritten, so adding
            // a sample allocates nothing.
            _array.MoveCursorBackward();
            var item = _array.FirstValue;
            item.HasValue = true;
            item.Value = value;
            item.TimeStamp = timeStamp;
        }

        /// <summary>
        /// 获取数值
        /// </summary>
        /// <param name="index">数组索引</param>
        /// <param name="result">获取到的数值，如果有数值</param>
        /// <param name="timeStamp">数值的时间戳，使用UTC时间</param>
        /// <returns>是否存在数值</returns>
        public bool TryGetValue(int index, out T result, out DateTime timeStamp)
        {
            // An out-of-range index reports no value with DateTime.MinValue instead of throwing.
            if (index < 0 || index >= _array.Length)
            {
                result = default(T);
                timeStamp = DateTime.MinValue;
                return false;
            }

            var item = _array[index];
            if (item.HasValue)
            {
                result = item.Value;
                timeStamp = item.TimeStamp;
                return true;
            }
            else
            {
                result = default(T);
                timeStamp = DateTime.MinValue;
                return false;
            }
        }

        /// <summary>
        /// 根据时间戳获取数值
        /// </summary>
        /// <param name="timsStamp">数值索引时使用的时间戳，使用UTC时间</param>
        /// <param name="result">获取到的数值</param>
        /// <param name="index">数值对应的的数组索引。如果没获得数值，返回小于0的值。</param>
        /// <returns>是否获取到数值</returns>
        public bool TryGetValue(DateTime timsStamp, out T result, out int index)
        {
            // Walks from newest to oldest until it finds a sample at or before the queried time.
            // For example, with 5 at 10 s in index 0 and 3 at 8 s in index 1, a query for 11 s
            // returns 5 at index 0, and a query for 9 s stops at index 1 and interpolates.
            int n = 0;
            var first = _array.FirstValue;
            while (n < _array.Length && first.HasValue)
            {
                if (timsStamp >= first.TimeStamp)
                {
                    if (n == 0)
                    {
                        result = first.Value;
                        index = n;
                        return true;
                    }
                    else
                    {
                        // Interpolates from the older sample toward the newer one; in the example
                        // above t = (9 - 8) / (10 - 8) = 0.5, giving 3 + (5 - 3) * 0.5 = 4,
                        // reported at index 1.
                        result = Lerp(first, _array[n - 1], timsStamp);
                        index = n;
                        return true;
                    }
                }
                n++;

                first = _array[n];
            }

            // Reached when the time is earlier than every stored sample; the oldest filled sample
            // is returned as is.
            first = n > 0 ? _array[n - 1] : null;
            if (first != null && first.HasValue)
            {
                result = first.Value;
                index = n - 1;
                return true;
            }

            result = default(T);
            index = -1;
            return false;
        }

        /// <summary>
        /// 根据数组索引获取数值，如果没有数值，返回默认数值
        /// </summary>
        /// <param name="index">数组索引</param>
        /// <param name="defaultValue">默认数值</param>
        /// <returns>得到的数值</returns>
        public T GetValueOrDefault(int index, T defaultValue = default(T))
        {
            T value;
            DateTime timeStamp;
            if (TryGetValue(index, out value, out timeStamp))
            {
                return value;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 根据时间戳获取数值，如果没有数值，返回默认数值
        /// </summary>
        /// <param name="timeStamp">数值索引时使用的时间戳，使用UTC时间</param>
        /// <param name="defaultValue">默认数值</param>
        /// <returns>得到的数值</returns>
        public T GetValueOrDefault(DateTime timeStamp, T defaultValue = default(T))
        {
            T value;
            int index;
            if (TryGetValue(timeStamp, out value, out index))
            {
                return value;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 修正数值，将修正数值添加到晚于时间戳的数值上。
        /// </summary>
        /// <param name="timeStamp">时间戳，使用UTC时间</param>
        /// <param name="modValue">修正数值</param>
        public void FixValues(DateTime timeStamp, T modValue)
        {
            // Goes from newest to oldest, adding the correction to every sample strictly later
            // than the timestamp, and stops at the first sample that is not later or at an empty
            // slot.
            for (int i = 0; i < _array.Length; i++)
            {
                var item = _array[i];
                if (!item.HasValue)
                {
                    break;
                }

                if (timeStamp < item.TimeStamp)
                {
                    item.Value = Add(item.Value, modValue);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 根据时间戳计算当前数值之间的差值，并修正时间戳之前的数值。
        /// </summary>
        /// <param name="timeStamp">时间戳，使用UTC时间</param>
        /// <param name="value">当前数值</param>
        /// <returns>与当前数值的差值。如果无法计算，返回默认数值。</returns>
        public T CompareFixValues(DateTime timeStamp, T value)
        {
            T curValue;
            int index;
            if (TryGetValue(timeStamp, out curValue, out index))
            {
                // With a matched value of 4 and a current value of 6, sub is 2, and 2 is added to
                // each sample newer than the matched index; the sample at that index keeps its
                // value.
                var sub = Substract(value, curValue);
                for (int i = 0; i < index; i++)
                {
                    var item = _array[i];
                    item.Value = Add(item.Value, sub);
                }

                return sub;
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// t is clamped to between 0 and 1, so a time outside the two samples yields the value of
        /// the nearer one.
        /// </summary>
        private T Lerp(ValueItem item1, ValueItem item2, DateTime timeStamp)
        {
            var total = (item2.TimeStamp - item1.TimeStamp).TotalSeconds;
            var diff = (timeStamp - item1.TimeStamp).TotalSeconds;
            var t = diff / total;
            if (t < 0.0)
                t = 0.0;
            if (t > 1.0)
                t = 1.0;
            return Lerp(item1.Value, item2.Value, t);
        }

        public void Clear()
        {
            // Only the flag and value are reset; the stale timestamp stays, but HasValue false
            // makes every lookup ignore it.
            for (int i = 0; i < _array.Length; i++)
            {
                var item = _array[i];
                item.HasValue = false;
                item.Value = default(T);
            }
        }
    }
  
}
