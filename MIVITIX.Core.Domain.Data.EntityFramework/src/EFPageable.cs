/*
 * Splits an entity query into pages. The public GetPageAt counts the query. The private overload
 * clamps the page index, computes the slice, runs Skip/Take and wraps the array in EFPageItems.
 * GetPages walks pages lazily from the first and recounts the query for every page, so rows added
 * or removed meanwhile shift the paging. Entity Framework accepts Skip only on a sorted query, so
 * Query must carry an ordering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.Domain.Data.EntityFramework
{
    public class EFPageable<T> : IPageable<T> where T : LISEntity
    {
        public IUnitOfWork Context { get; private set; }

        public IQueryable<T> Query { get; private set; }

        public EFPageable(IUnitOfWork context, IQueryable<T> query)
        {
            Context = context;
            Query = query;
        }

        private IPageItems<T> GetPageAt(int pageIndex, int itemsCount, int pageSize)
        {
            // If any modification didn't commit
            Context.Clear(false);

            if (pageSize <= 0)
                pageSize = 20;

            int pageCount = GetPageCount(pageSize, itemsCount);
            // Clamps the index to 0..pageCount-1: an index past the end yields the last page, and
            // a negative one yields the first.
            pageIndex = Math.Min(pageIndex, pageCount - 1);
            pageIndex = Math.Max(pageIndex, 0);

            int startIndex = GetStartIndex(pageIndex, pageSize, itemsCount);
            int rowCount = GetRowCount(pageIndex, pageSize, itemsCount);

            IEnumerable<T> page;
            // A zero count skips the database round trip.
            if (itemsCount != 0)
                page = Query.Skip(startIndex).Take(pageSize).ToArray();
            else
                page = Enumerable.Empty<T>();

            return new EFPageItems<T>(page, pageIndex, pageSize, pageCount, rowCount, itemsCount);
        }

        public IPageItems<T> GetPageAt(int pageIndex, int pageSize = 20)
        {
            int itemsCount = Query.Count();
            return GetPageAt(pageIndex, itemsCount, pageSize);
        }

        public IEnumerable<IPageItems<T>> GetPages(int pageSize = 100)
        {
            var currentPage = GetPageAt(0, pageSize);
            yield return currentPage;

            // Stops after the page whose index is PageCount-1.
            while (currentPage.PageIndex + 1 < currentPage.PageCount)
            {
                currentPage = GetPageAt(currentPage.PageIndex + 1, pageSize);
                yield return currentPage;
            }
        }

        private static int GetRowCount(int pageIndex, int pageSize, int itemsCount)
        {
            int startIndex = GetStartIndex(pageIndex, pageSize, itemsCount);
            // On a last page the remainder is smaller: 45 items, index 2, size 20 gives start 40
            // and min(5, 20) = 5 rows.
            return Math.Min(itemsCount - startIndex, pageSize);
        }

        private static int GetPageCount(int pageSize, int itemsCount)
        {
            // Ceiling division: 45 items at size 20 gives (45+19)/20 = 3 pages. Zero items still
            // count as one page.
            return Math.Max(1, (itemsCount + pageSize - 1) / pageSize);
        }

        private static int GetStartIndex(int pageIndex, int pageSize, int itemsCount)
        {
            // When the page size exceeds the item count there is only one page, so the start is 0.
            if (pageSize <= itemsCount)
            {
                return pageIndex * pageSize;
            }

            return 0;
        }
    }
}
