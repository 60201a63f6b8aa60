/*
 * Wraps an already-fetched sequence for one page together with its paging figures; the figures are
 * set once in the constructor and never recomputed, and enumeration yields the stored items.
 */
using System.Collections.Generic;
using System.Collections;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public class PageItems<T> : IPageItems<T>
    {
        private readonly IEnumerable<T> _pageItems;

        public int PageIndex { get; private set; }
        public int PageSize { get; private set; }
        public int PageCount { get; private set; }
        /// <summary>
        /// One-based position of the first row, so PageIndex 2 with PageSize 20 gives 41; zero
        /// items gives 0.
        /// </summary>
        public int RowStartIndex => ItemsCount > 0 ? PageIndex * PageSize + 1 : 0;
        /// <summary>
        /// With RowCount 5, that same page ends at 45.
        /// </summary>
        public int RowEndIndex => ItemsCount > 0 ? PageIndex * PageSize + RowCount : 0;
        public int RowCount { get; private set; }
        public int ItemsCount { get; private set; }


        public PageItems(IEnumerable<T> pageItems, int pageIndex, int pageSize, int pageCount, int rowCount, int itemsCount)
        {
            _pageItems = pageItems;
            PageIndex = pageIndex;
            PageSize = pageSize;
            PageCount = pageCount;
            RowCount = rowCount;
            ItemsCount = itemsCount;
        }

        public IEnumerator<T> GetEnumerator() => _pageItems.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
