/*
 * Disposable repository contract that loads and finds order records asynchronously, attaches or
 * detaches them, and commits changes.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing;

internal interface IOrderRepository : IDisposable
{
    Task<List<OrderRecord>> LoadEntitiesAsync(HashSet<int> orderIds);
    Task<IEnumerable<OrderRecord>> FindOrdersAsync(Expression<Func<Order, bool>> predicate);
    List<OrderRecord> ToEntityList(ICollection<int> ids);
    /// <summary>
    /// replace defaults to false when omitted.
    /// </summary>
    void AttachEntities(ICollection<OrderRecord> records, bool replace = false);

    bool IsLoaded { get; }

    void Detach();
    HashSet<int> GetKeys();
    void SetChildMap(Dictionary<int, int[]> childMap);
    Task CommitAsync();
}
