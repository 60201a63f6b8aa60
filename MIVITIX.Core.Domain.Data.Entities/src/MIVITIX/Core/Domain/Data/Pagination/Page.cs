/*
 * Carries one already-materialized page of items with its index, size, page count, row count and
 * total count, all fixed at construction; enumeration yields the stored items.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Pagination
{
    public class Page<T> : IPage<T>
    {
        private readonly IEnumerable<T> _pageItems;

        public int PageIndex { get; private set; }
        public int PageSize { get; private set; }
        public int PageCount { get; private set; }
        /// <summary>
        /// Rows are numbered from 1, so page 0 of size 20 starts at 1 and page 1 starts at 21.
        /// </summary>
        public int RowStartIndex => ItemsCount > 0 ? PageIndex * PageSize + 1 : 0;
        /// <summary>
        /// An empty set reports 0 for both ends instead of a range.
        /// </summary>
        public int RowEndIndex => ItemsCount > 0 ? PageIndex * PageSize + RowCount : 0;
        public int RowCount { get; private set; }
        public int ItemsCount { get; private set; }


        public Page(IEnumerable<T> pageItems, int pageIndex, int pageSize, int pageCount, int rowCount, int itemsCount)
        {
            _pageItems = pageItems;
            PageIndex = pageIndex;
            PageSize = pageSize;
            PageCount = pageCount;
            RowCount = rowCount;
            ItemsCount = itemsCount;
        }

        public IEnumerator<T> GetEnumerator() => _pageItems.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
