/*
 * Fluent query builder over LISDTO types. Every method returns the same interface, so calls chain:
 * filters and number sorts work on expressions over T, while OrderBy and ThenOrderBy configure
 * grid columns of TItem.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing;

internal interface IDtoQuery<T, TItem> where T : LISDTO where TItem : LISDTO
{
    IDtoQuery<T, TItem> AddKeys(List<TItem> items);

    /// <summary>
    /// When no order is given, the sort is Descending, not Ascending.
    /// </summary>
    IDtoQuery<T, TItem> OrderBy(Action<GridColumnConfigurator<TItem>> configure,
        ColumnSortOrder sortOrder = ColumnSortOrder.Descending);

    IDtoQuery<T, TItem> ThenOrderBy(Action<GridColumnConfigurator<TItem>> configure,
        ColumnSortOrder sortOrder = ColumnSortOrder.Descending);

    IDtoQuery<T, TItem> SortByNumber(Expression<Func<T, int>> selector);
    IDtoQuery<T, TItem> WhereMatches(Expression<Func<T, bool>> predicate);
    IDtoQuery<T, TItem> WhereNot(Expression<Func<T, bool>> predicate);
    /// <summary>
    /// Takes a factory that yields the predicate, not the predicate itself.
    /// </summary>
    IDtoQuery<T, TItem> WhereAny(Func<Expression<Func<T, bool>>> predicateFactory);
}
