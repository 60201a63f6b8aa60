/*
 * Disposable grid contract for orders: it loads id filter sets, filters by an Order predicate,
 * manages rows and selection, and exposes selected and expanded ids as sets.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing;

internal interface IOrderGrid : IDisposable
{
    /// <summary>
    /// Takes three separate id sets, one each for orders, tests and clients.
    /// </summary>
    void LoadFilterSets(HashSet<int> orderIds, HashSet<int> testIds, HashSet<int> clientIds);
    void FilterOrders(Expression<Func<Order, bool>> predicate);
    Task RefreshAsync(bool force = false);
    void Reset();
    void AddOrderRow(string key, string text, string ClientName, int count, bool selected);
    void SetRowSelected(string key, bool selected);
    void SetReadOnly(bool readOnly);
    void RebuildGrid();
    void ExportGrid();

    bool IsEditing { get; }

    void ReloadAll();
    void ClearFilters();
    void ApplyFilters();
    void SetMaxRows(int count);
    void SortRows();

    HashSet<int> SelectedRowIds { get; set; }

    HashSet<int> ExpandedIds { get; set; }

    /// <summary>
    /// Maps each id to an array of child ids.
    /// </summary>
    void SetChildMap(Dictionary<int, int[]> childMap);
}
