/*
 * Fluent query contract over LISDTO rows: every method returns the same query type, so adding
 * items, sorting, filtering and excluding can be chained in one expression, with predicates given
 * as expression trees.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal interface IDtoQuery2<TDto> where TDto : LISDTO
    {
        IDtoQuery2<TDto> AddRange(List<TDto> items);

        /// <summary>
        /// With no sort order given, the sort is descending, and ThenSortBy uses the same default.
        /// </summary>
        IDtoQuery2<TDto> SortBy(Action<GridColumnConfigurator<TDto>> column, ColumnSortOrder sortOrder = ColumnSortOrder.Descending);

        IDtoQuery2<TDto> ThenSortBy(Action<GridColumnConfigurator<TDto>> column, ColumnSortOrder sortOrder = ColumnSortOrder.Descending);

        IDtoQuery2<TDto> SortByKey(Expression<Func<TDto, int>> keySelector);

        IDtoQuery2<TDto> Where(Expression<Func<TDto, bool>> predicate);

        IDtoQuery2<TDto> FilterOut(Expression<Func<TDto, bool>> predicate);
    }
}
