/*
 * Holds one already-fetched page of results together with the numbers that place it in the full
 * result set. Every value is fixed at construction. The row range properties are derived from
 * those values as 1-based positions for display, and enumeration walks the stored sequence.
 */
using System.Collections;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.Domain.Data.EntityFramework
{
    public class EFPageItems<T> : IPageItems<T>
    {
        private readonly IEnumerable<T> _pageItems;

        public int PageIndex { get; private set; }

        public int PageSize { get; private set; }

        public int PageCount { get; private set; }

        public int RowStartIndex
        {
            get
            {
                // With no items, both range ends report 0 instead of the misleading pair 1 and 0.
                if (ItemsCount <= 0)
                {
                    return 0;
                }

                // The first row is 1-based: page index 2 with size 20 starts at row 41.
                return PageIndex * PageSize + 1;
            }
        }

        public int RowEndIndex
        {
            get
            {
                if (ItemsCount <= 0)
                {
                    return 0;
                }

                // The last row is the rows before this page plus the rows on it: index 2, size 20
                // and 7 rows give 47.
                return PageIndex * PageSize + RowCount;
            }
        }

        public int RowCount { get; private set; }

        public int ItemsCount { get; private set; }


        public EFPageItems(IEnumerable<T> pageItems, int pageIndex, int pageSize, int pageCount, int rowCount,
            int itemsCount)
        {
            _pageItems = pageItems;
            PageIndex = pageIndex;
            PageSize = pageSize;
            PageCount = pageCount;
            RowCount = rowCount;
            ItemsCount = itemsCount;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _pageItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
