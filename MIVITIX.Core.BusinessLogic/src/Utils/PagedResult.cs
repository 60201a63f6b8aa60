using System.Collections;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    /// <summary>
    /// Holds one page of results as an untyped list, with a row count that is set separately.
    /// </summary>
    public class PagedResult
    {
        public IList Results { get; set; }
        public int RowCount { get; set; }
    }
}
