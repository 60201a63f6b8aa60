using MIVITIX.Core.DataTransferObjects;
using System;
using System.Linq;


namespace MIVITIX.Core.BusinessLogic.Interfaces
{
    /// <summary>
    /// Contains common methods used in all entity services.
    /// </summary>
    public interface ISearchOperationService<T> : IDisposable
        where T : LISDTO
    {
        /// <summary>
        /// Deferred query; filters added by callers run in the store.
        /// </summary>
        IQueryable<T> GetAll();
        /// <summary>
        /// Row count for paging, taken separately from GetAll.
        /// </summary>
        int TotalRows();
    }
}
