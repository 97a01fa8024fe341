using System.Collections.Generic;

namespace Melvitor.Collections
{
    public static class PagingExtensions
    {
        /// <summary>
        /// The items of page pageIndex (from 0) when the list is cut into pages of pageSize: for
        /// 20 items and pages of 16, page 0 gives items 0 to 15 and page 1 items 16 to 19. A page
        /// past the end, a negative index or a size below 1 gives nothing.
        /// </summary>
        public static IEnumerable<T> GetPagedItems<T>(this IList<T> list, int pageIndex, int pageSize)
        {
            if (list == null || pageIndex < 0 || pageSize < 1)
                yield break;
            int start = pageIndex * pageSize;
            int end = System.Math.Min(start + pageSize, list.Count);
            for (int i = start; i < end; i++)
                yield return list[i];
        }
    }
}
