/*
 * Builds the column layout and default sort for a grid of OrderResultDTO rows. ConfigureColumns
 * chains nine text columns onto a GridColumnBuilder5, and each call continues on the builder the
 * previous call returned. Each column is bound by a hand-built expression tree that reads one
 * property getter. Most columns also get a setup delegate that is created on first use and kept in
 * a static DelegateCache field. ConfigureSorting2 gives an IGridView an empty list data source,
 * configures it through BuildColumnFilters, shows the group panel and sorts ascending by Sort.
 */
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
namespace App.Billing
{
    internal partial class OrderResultGridConfigurator : ScannerForm
    {
        /// <summary>
        /// Adds the columns in this order: Id, TestCode, TestName, ReportAs, Unit, Comments,
        /// Status, OrderCode, Sort. Every step calls AddTextColumn on the builder returned by the
        /// step before it, so moving a block changes where that column sits in the chain.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<OrderResultDTO> columns)
        {
            GridColumnBuilder5<OrderResultDTO> builder = columns;
            // The parameter name comes from a resource lookup. It only labels the expression's
            // parameter and has no effect on which property is read.
            var parameterExpression = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(82407));
            // Id is read through the getter declared on LISDTO. GetMethod with an empty type array
            // finds the public parameterless get_Id. If none is found it returns null, and
            // Expression.Property then throws ArgumentNullException.
            Expression<Func<OrderResultDTO, int>> idColumn = Expression.Lambda<Func<OrderResultDTO, int>>
            (
                Expression.Property(parameterExpression, typeof(LISDTO).GetMethod("get_Id", new System.Type[] { })),
                new ParameterExpression[]
                {
                    parameterExpression
                }
            );
            // This is the lazy-cache pattern used for each setup delegate below. The field is
            // filled on the first call and reused after that, so later configurations share one
            // delegate instance.
            Action<GridColumnBuilder2<OrderResultDTO, int>> idSetup = ((DelegateCache.ResultIntSetter4 == null) ? (DelegateCache.ResultIntSetter4 = new Action<GridColumnBuilder2<OrderResultDTO, int>>(DelegateCache.Instance.SortSequenceColumnDescendingForDetail)) : DelegateCache.ResultIntSetter4);
            // The same AddTextColumn argument list is used for every column: selector, setup
            // action, four optional slots left null here, false, Priority2.None, null, false.
            GridColumnBuilder5<OrderResultDTO> afterId = builder.AddTextColumn<int>(idColumn, idSetup, null, null, null, null, false, Priority2.None, null, false);

            // 列 TestCode
            parameterExpression = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(6503));
            // The getter lookup includes Instance, Public and NonPublic, so it finds get_TestCode
            // even when it is not public. A misspelled name makes GetMethod return null, and
            // Expression.Property then throws when the grid is configured.
            GridColumnBuilder5<OrderResultDTO> afterTestCode = afterId.AddTextColumn<string>
            (
                Expression.Lambda<Func<OrderResultDTO, string>>
                (
                    Expression.Property(parameterExpression, typeof(OrderResultDTO).GetMethod("get_TestCode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)),
                    new ParameterExpression[]
                    {
                        parameterExpression
                    }
                ),
                DelegateCache.ResultStringSetter12 ?? (DelegateCache.ResultStringSetter12 = new Action<GridColumnBuilder2<OrderResultDTO, string>>(DelegateCache.Instance.ConfigureCommentColumnForDetail)), null, null, null, null, false, Priority2.None, null, false
            );

            // 列 TestName
            parameterExpression = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(6503));
            // TestName follows the same pattern. Its setup delegate is cached separately in
            // ResultStringSetter13.
            GridColumnBuilder5<OrderResultDTO> afterTestName = afterTestCode.AddTextColumn<string>
            (
                Expression.Lambda<Func<OrderResultDTO, string>>
                (
                    Expression.Property(parameterExpression, typeof(OrderResultDTO).GetMethod("get_TestName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)),
                    new ParameterExpression[]
                    {
                        parameterExpression
                    }
                ),
                DelegateCache.ResultStringSetter13 ?? (DelegateCache.ResultStringSetter13 = new Action<GridColumnBuilder2<OrderResultDTO, string>>(DelegateCache.Instance.SetNameColumnWidthForDetail)), null, null, null, null, false, Priority2.None, null, false
            );

            // 列 ReportAs
            parameterExpression = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(6503));
            // ReportAs follows the same pattern and caches its setup delegate in
            // ResultStringSetter14.
            GridColumnBuilder5<OrderResultDTO> afterReportAs = afterTestName.AddTextColumn<string>
            (
                Expression.Lambda<Func<OrderResultDTO, string>>
                (
                    Expression.Property(parameterExpression, typeof(OrderResultDTO).GetMethod("get_ReportAs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)),
                    new ParameterExpression[]
                    {
                        parameterExpression
                    }
                ),
                DelegateCache.ResultStringSetter14 ?? (DelegateCache.ResultStringSetter14 = new Action<GridColumnBuilder2<OrderResultDTO, string>>(DelegateCache.Instance.ConfigureFieldColumnForDetail)), null, null, null, null, false, Priority2.None, null, false
            );

            // 列 Unit
            parameterExpression = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(6503));
            // Unit is the only column given no setup action; null is passed where the others pass
            // their cached delegate. It takes whatever defaults AddTextColumn applies.
            GridColumnBuilder5<OrderResultDTO> afterUnit = afterReportAs.AddTextColumn<string>
            (
                Expression.Lambda<Func<OrderResultDTO, string>>
                (
                    Expression.Property(parameterExpression, typeof(OrderResultDTO).GetMethod("get_Unit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)),
                    new ParameterExpression[]
                    {
                        parameterExpression
                    }
                ),
                null, null, null, null, null, false, Priority2.None, null, false
            );


            // 列 Comments
            parameterExpression = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(6503));
            // Comments differs from its neighbours in two places. It passes GetResultCommentText
            // in the fourth slot as a Func<string,string>, which maps each raw Comments value to a
            // string. It also passes Priority2.Urgent where every other column passes
            // Priority2.None.
            GridColumnBuilder5<OrderResultDTO> afterComments = afterUnit.AddTextColumn<string>
            (
                Expression.Lambda<Func<OrderResultDTO, string>>
                (
                    Expression.Property(parameterExpression, typeof(OrderResultDTO).GetMethod("get_Comments", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)),
                    new ParameterExpression[]
                    {
                        parameterExpression
                    }
                ),
                DelegateCache.ResultStringSetter15 ?? (DelegateCache.ResultStringSetter15 = new Action<GridColumnBuilder2<OrderResultDTO, string>>(DelegateCache.Instance.ConfigureDateColumnForDetail)), null, new Func<string, string>(GetResultCommentText), null, null, false, Priority2.Urgent, null, false
            );

            // 列 Status 
            parameterExpression = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(6503));
            // Status is typed as TestStatus rather than string. GetTestStatusText fills the same
            // fourth slot as a Func<TestStatus,string>, turning each enum value into a string for
            // the column.
            GridColumnBuilder5<OrderResultDTO> afterStatus = afterComments.AddTextColumn<TestStatus>
            (
                Expression.Lambda<Func<OrderResultDTO, TestStatus>>
                (
                    Expression.Property(parameterExpression, typeof(OrderResultDTO).GetMethod("get_Status", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)),
                    new ParameterExpression[]
                    {
                        parameterExpression
                    }
                ),
                DelegateCache.ResultTestStatusSetter3 ?? (DelegateCache.ResultTestStatusSetter3 = new Action<GridColumnBuilder2<OrderResultDTO, TestStatus>>(DelegateCache.Instance.AlignTestStatusColumnForDetail)), null, new Func<TestStatus, string>(GetTestStatusText), null, null, false, Priority2.None, null, false
            );

            // 列 OrderCode
            parameterExpression = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(82407));
            // OrderCode builds its parameter with a different resource key from the five columns
            // before it. As with every column, that name does not change the property that is
            // read.
            GridColumnBuilder5<OrderResultDTO> afterOrderCode = afterStatus.AddTextColumn<string>
            (
                Expression.Lambda<Func<OrderResultDTO, string>>
                (
                    Expression.Property(parameterExpression, typeof(OrderResultDTO).GetMethod("get_OrderCode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)),
                    new ParameterExpression[]
                    {
                        parameterExpression
                    }
                ),
                DelegateCache.ResultStringSetter16 ?? (DelegateCache.ResultStringSetter16 = new Action<GridColumnBuilder2<OrderResultDTO, string>>(DelegateCache.Instance.HideNotesColumnForSummary)), null, null, null, null, false, Priority2.None, null, false
            );

            // 列 Sort
            parameterExpression = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(82407));

            // Sort is the last column, so the builder returned here is discarded. The column binds
            // the same Sort getter that ConfigureSorting2 uses for the default order.
            afterOrderCode.AddTextColumn<int>
            (
                Expression.Lambda<Func<OrderResultDTO, int>>
                (
                    Expression.Property(parameterExpression, typeof(OrderResultDTO).GetMethod("get_Sort", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)),
                    new ParameterExpression[]
                    {
                        parameterExpression
                    }
                ),
                DelegateCache.ResultIntSetter5 ?? (DelegateCache.ResultIntSetter5 = new Action<GridColumnBuilder2<OrderResultDTO, int>>(DelegateCache.Instance.HideSequenceNumberColumnForDetail)), null, null, null, null, false, Priority2.None, null, false
            );
        }
        /// <summary>
        /// Sets up the grid in a fixed sequence: the data source, then the columns via
        /// BuildColumnFilters, then the group panel, then the sort. The sort is applied to the grid
        /// returned by that chain.
        /// </summary>
        private void ConfigureSorting2(IGridView<OrderResultDTO> gridView)
        {
            // The source starts as a new empty List, so the grid has a typed list source before
            // any rows exist. ConfigureGrid receives BuildColumnFilters as the column-building
            // action.
            IGridView<OrderResultDTO> grid = gridView.SetDataSourceWithType(
            GridDataSourceType.List, new List<OrderResultDTO>()).ConfigureGrid(new Action<GridColumnBuilder5<OrderResultDTO>>(BuildColumnFilters)
            ).SetShowGroupPanel(true);

            // The parameter name comes from another resource key. Only the getter chosen below
            // decides what is sorted on.
            var parameterExpression = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(5935));
            // Sorts ascending on the integer Sort property, so rows whose Sort values are 3, 1 and
            // 2 are shown as 1, 2, 3. The getter lookup fails with an exception if get_Sort cannot
            // be found.
            grid.SortBy
            (
                Expression.Lambda<Func<OrderResultDTO, int>>
                (
                    Expression.Property(parameterExpression, typeof(OrderResultDTO).GetMethod("get_Sort", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)),
                    new ParameterExpression[]
                    {
                        parameterExpression
                    }
                ),
                DevExpress.Data.ColumnSortOrder.Ascending
            );
        }
    }
}
