using System.Collections.Generic;

namespace Melvitor.Collections
{
    /// <summary>
    /// Index lookups on lists that give the default value instead of throwing.
    /// </summary>
    public static class ArrayHelper
    {
        /// <summary>
        /// The item at index, or default when the list is null or the index is outside it.
        /// </summary>
        public static T GetListItemSafe<T>(this List<T> list, int index)
        {
            return GetIListItemSafe(list, index);
        }

        /// <summary>
        /// The item at index, or default when the list is null or the index is outside it.
        /// </summary>
        public static T GetIListItemSafe<T>(this IList<T> list, int index)
        {
            if (list == null || index < 0 || index >= list.Count)
            {
                return default(T);
            }
            return list[index];
        }

        /// <summary>
        /// The item at index with the index held to the list's upper end: past the end gives the
        /// last item (a level above the table reads the highest entry). A negative index, a null
        /// or an empty list gives default.
        /// </summary>
        public static T GetIListItemMinMax<T>(this IList<T> list, int index)
        {
            if (list == null || list.Count == 0 || index < 0)
            {
                return default(T);
            }
            if (index >= list.Count)
            {
                index = list.Count - 1;
            }
            return list[index];
        }

        /// <summary>
        /// GetIListItemMinMax for a List: past the end gives the last item; a negative index, a
        /// null or an empty list gives default.
        /// </summary>
        public static T GetListItemMinMax<T>(this List<T> list, int index)
        {
            return GetIListItemMinMax(list, index);
        }
    }

    /// <summary>
    /// Adding many items at once to a set, as List.AddRange does for lists.
    /// </summary>
    public static class SetExtensions
    {
        /// <summary>
        /// Adds every item of items (duplicates are kept once, as with Add); a null items adds
        /// nothing.
        /// </summary>
        public static void AddRange<T>(this HashSet<T> set, IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (var item in items)
            {
                set.Add(item);
            }
        }
    }
}
