/*
 * Sets up the grid of pathology results on the additional-fees form, which is bound to
 * pathologyOrders. Five columns are added in a chain, and each takes its configuration delegate
 * from the shared DelegateCache instance. Four toolbar items are then attached, each wired to a
 * click handler on the form. DelegateCache also holds small accessors, predicate combiners and a
 * two-key descending sort for fee queries.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.Shared.Enums;


namespace App.Billing
{
    internal partial class AdditionalFeesForm : ResultEntryForm3
    {
        private void ConfigureTestGrid(GridEditor2<PathologyResult2> refresher)
        {
            // Each AddColumn call is made on the value returned by the previous call, so the
            // columns are declared in this order: Id, TestCode, TestName, Status, OrderCode.
            var bind = refresher.WithDataSource(pathologyOrders);
            // The Id column is formatted with the count-column delegate rather than a text
            // delegate. The four trailing arguments are passed as null for every column.
            var bindId = bind.AddColumn<int>(img => img.Id, DelegateCache.Instance.ConfigureCountColumn, null, null, null, null);

            var bindTestCode = bindId.AddColumn<string>(tmu => tmu.TestCode, DelegateCache.Instance.ConfigureReadOnlyTextColumn, null, null, null, null);
            var bindTestName = bindTestCode.AddColumn<string>(tmu => tmu.TestName, DelegateCache.Instance.ConfigureTruncatedTextColumn, null, null, null, null);
            var bindTestStatus = bindTestName.AddColumn<TestStatus>(tmu => tmu.Status, DelegateCache.Instance.ConfigureTestStatusColumn, null, null, null, null);
            var bindOrderCode = bindTestStatus.AddColumn<string>(img => img.OrderCode, DelegateCache.Instance.ConfigureLockedTextColumn, null, null, null, null);

            // The bar items are chained the same way. The second item sets no Image, and the last
            // three take their Name from form fields instead of string literals.
            bindOrderCode.AddBarItem(new LISBarItem()
            {
                Name = "btnContineResult",
                Caption = "Continuar",
                Image = Resources.edit_oclimg16,
                ClickEvent = OnMinusOrderClick
            })
            .AddBarItem(new LISBarItem()
            {
            Name = editItemName,
                 Caption = "Editar Resultados",
                 ClickEvent = OpenCases
              }).AddBarItem(new LISBarItem()
              {
                 Name = auditItemName,
                  Caption = "Auditoria Resultados",
                  Image = Resources.audit_16,
                  ClickEvent = OnReorderClick
              }).AddBarItem(new LISBarItem()
              {
                 Name = emptyResultText,
                  Caption = "Edicion Multiple",
                  Image = Resources.Multiple_Orders_16,
                  ClickEvent = OnSaveClick
               });

        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// This single static instance is what the column setup above references, so every grid
            /// shares the same delegate objects.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// PredicateBuilder.And joins the two expression trees so that a row matches only when
            /// both predicates are true. The result stays an expression, so a query provider can
            /// still translate it.
            /// </summary>
            internal Expression<Func<PathologyResult2, bool>> CombineWithAnd(Expression<Func<PathologyResult2, bool>> left, Expression<Func<PathologyResult2, bool>> right)
            {
                return LinqKit.PredicateBuilder.And(left, right);
            }

            internal Expression<Func<PathologyResult2, bool>> CombineTestFilters(Expression<Func<PathologyResult2, bool>> left, Expression<Func<PathologyResult2, bool>> right)
            {
                return LinqKit.PredicateBuilder.And(left, right);
            }

            internal bool ReportHasChanges(PathologyResult2 result)
            {
                return result.HasChanges;
            }

            internal int GetGroupId(AdditionalFeeItem item)
            {
                return item.Id;
            }

            internal bool IsStillPending(PathologyResult2 result)
            {
                return result.StillPending;
            }

            internal int GetSortOrder(PathologyReportItem item)
            {
                return item.Sort;
            }

            internal int GetRecordId(AdditionalFeeItem item)
            {
                return item.Id;
            }

            /// <summary>
            /// Rows are ordered descending by the first key. The second key, also descending, only
            /// orders rows that tie on the first key.
            /// </summary>
            internal void SortFeeRows(IDtoQuery2<AditionalFeeDTO> query)
            {
                query.SortBy(Instance.BuildAdditionalFeeSortByCode, ColumnSortOrder.Descending)
                    .ThenSortBy(Instance.BuildAdditionalFeeThenSortByCode, ColumnSortOrder.Descending);
            }
        }
    }
}
