/*
 * Pages an IQueryable. GetPage counts the rows, clamps the index, then skips and takes one page
 * into a list. GetPages walks from page 0 to the last page, counting again for each page.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class Pagination
    {
        public static IPageItems<T> GetPage<T>(this IQueryable<T> query, int pageIndex, int pageSize = 20)
        {
            if (pageSize < 0)
                throw new ArgumentException("Invalid pageSize value.");

            var itemsCount = query.Count();
            // Ceiling division with a floor of one page: 45 rows at size 20 gives (45 + 19) / 20 =
            // 3. A size of 0 passes the earlier check and throws DivideByZeroException here.
            var pageCount = Math.Max(1, (itemsCount + pageSize - 1) / pageSize);

            // An index past the end clamps to the last page, so index 7 of 3 pages becomes 2, with
            // start 40 and 5 rows.
            pageIndex = Math.Min(pageIndex, pageCount - 1);
            pageIndex = Math.Max(pageIndex, 0);

            var startIndex = pageSize > itemsCount ? 0 : pageIndex * pageSize;
            var rowCount = Math.Min(itemsCount - startIndex, pageSize);

            var page = query.Skip(startIndex)
                            .Take(pageSize)
                            .ToList();

            return new PageItems<T>(page, pageIndex, pageSize, pageCount, rowCount, itemsCount);
        }

        /// <summary>
        /// Because this is an iterator, the pageSize check runs only when enumeration starts.
        /// </summary>
        public static IEnumerable<IPageItems<T>> GetPages<T>(this IQueryable<T> query, int pageSize = 100)
        {
            if (pageSize < 0)
                throw new ArgumentException("Invalid pageSize value.");

            var currentPage = query.GetPage(0, pageSize);

            yield return currentPage;

            while (currentPage.PageIndex + 1 < currentPage.PageCount)
            {
                currentPage = query.GetPage(currentPage.PageIndex + 1, pageSize);
                yield return currentPage;
            }
        }
    }
}
