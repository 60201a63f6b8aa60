/*
 * Pages an in-memory sequence through LINQ. The constructor wraps the items with AsQueryable, and
 * each public GetPage counts the whole sequence before handing the total to the private GetPage.
 * That overload clamps the index, gets the start and row count from the static helpers, and copies
 * one page into an array. GetPages yields page 0 and then each following page, counting again for
 * every page.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Pagination
{
    public class Pager<T> : IPager<T>
    {
        public IQueryable<T> Query { get; private set; }

        public Pager(IEnumerable<T> items)
        {
            // A null items argument makes AsQueryable throw ArgumentNullException.
            Query = items.AsQueryable();
        }

        public IPage<T> GetPage(int pageIndex, int pageSize = 20)
        {
            var itemsCount = Query.Count();

            return GetPage(pageIndex, itemsCount, pageSize);
        }

        public IEnumerable<IPage<T>> GetPages(int pageSize = 20)
        {
            var currentPage = GetPage(0, pageSize);

            yield return currentPage;

            while (currentPage.PageIndex + 1 < currentPage.PageCount)
            {
                currentPage = GetPage(currentPage.PageIndex + 1, pageSize);
                yield return currentPage;
            }
        }

        private IPage<T> GetPage(int pageIndex, int itemsCount, int pageSize)
        {
            // Sizes of zero or less fall back to 20, so the page-count division never sees zero.
            if (pageSize <= 0) 
                pageSize = 20;

            var pageCount = GetPageCount(pageSize, itemsCount);

            pageIndex = Math.Min(pageIndex, pageCount - 1);
            pageIndex = Math.Max(pageIndex, 0);

            var startIndex = GetStartIndex(pageIndex, pageSize, itemsCount);
            var rowCount = GetRowCount(pageIndex, pageSize, itemsCount);

            var page = Query.Skip(startIndex)
                               .Take(pageSize)
                               .ToArray();
            return new Page<T>(page, pageIndex, pageSize, pageCount, rowCount, itemsCount);
        }


        private static int GetRowCount(int pageIndex, int pageSize, int itemsCount)
        {
            var startIndex = GetStartIndex(pageIndex, pageSize, itemsCount);
            return Math.Min(itemsCount - startIndex, pageSize);
        }
        private static int GetPageCount(int pageSize, int itemsCount) => Math.Max(1, (itemsCount + pageSize - 1) / pageSize);
        /// <summary>
        /// When the size exceeds the total, everything fits on page 0, so the start is forced to 0.
        /// </summary>
        private static int GetStartIndex(int pageIndex, int pageSize, int itemsCount) => (pageSize > itemsCount ? 0 : pageIndex * pageSize);
    }
}
