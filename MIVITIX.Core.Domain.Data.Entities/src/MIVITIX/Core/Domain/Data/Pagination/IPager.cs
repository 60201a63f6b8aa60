using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Pagination
{
    /// <summary>
    /// Splits a query into pages.
    /// </summary>
    public interface IPager<out T>
    {
        /// <summary>
        /// The page at <paramref name="pageIndex"/> (0-based) of <paramref name="pageSize"/> items.
        /// </summary>
        IPage<T> GetPage(int pageIndex, int pageSize = 20);

        IEnumerable<IPage<T>> GetPages(int pageSize = 20);
    }
}
