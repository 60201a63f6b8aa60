using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data
{
    /// <summary>
    /// Interface responsible for return items from given database in pages.
    /// </summary>
    /// <typeparam name="T">entity type</typeparam>
    public interface IPageable<out T> where T: Entities.LISEntity
    {
        /// <summary>
        /// Loads a current page with current page index and page size and returns back to the user.
        /// </summary>
        /// <param name="pageIndex">current page index</param>
        /// <param name="pageSize">current page size</param>
        /// <returns>page</returns>
        IPageItems<T> GetPageAt(int pageIndex, int pageSize = 20);

        /// <summary>
        /// Gets enumerable pages of a given page size.
        /// </summary>
        /// <param name="pageSize">page size</param>
        IEnumerable<IPageItems<T>> GetPages(int pageSize = 50);
    }

    /// <summary>
    /// Contains page underlying implmentation.
    /// </summary>
    /// <typeparam name="T">item type</typeparam>
    public interface IPageItems<out T> : IEnumerable<T>
    {
        /// <summary>
        /// Current page index
        /// </summary>
        int PageIndex { get; }

        /// <summary>
        /// Current page size.
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// Count of pages in total.
        /// </summary>
        int PageCount { get; }

        /// <summary>
        /// Current page start index.
        /// </summary>
        int RowStartIndex { get; }

        /// <summary>
        /// Current page end index.
        /// </summary>
        int RowEndIndex { get; }

        /// <summary>
        /// Total number of rows for current page (pageIndex matches modulus of rows, but last one might not be full).
        /// </summary>
        int RowCount { get; }

        /// <summary>
        /// Number of items in current page.
        /// </summary>
        int ItemsCount { get; }
    }
}
