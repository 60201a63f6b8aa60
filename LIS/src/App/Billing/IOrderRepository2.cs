/*
 * Disposable order repository contract in which orders load by ids either asynchronously or
 * synchronously, or are found with an expression over Order. SaveOrders takes a force flag that
 * defaults to false, alongside IsBusy, Commit, ResetState and RefreshAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing
{
    internal interface IOrderRepository2 : IDisposable
    {
        Task<List<OrderRow>> LoadOrdersAsync(IEnumerable<int> ids);

        Task<IEnumerable<OrderRow>> FindOrdersAsync(Expression<Func<Order, bool>> predicate);

        List<OrderRow> GetOrdersByIds(ICollection<int> ids);

        void SaveOrders(ICollection<OrderRow> orders, bool force = false);

        bool IsBusy { get; }

        void Commit();

        HashSet<int> GetSelectedIds();

        void ResetState();

        void ApplyAssignments(Dictionary<int, int[]> assignments);

        Task RefreshAsync();
    }
}
