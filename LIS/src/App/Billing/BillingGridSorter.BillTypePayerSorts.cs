/*
 * Supplies the callbacks that configure the bill-type and payer lookup grids and their sort order,
 * plus two helpers for reading posting-rule grid rows. Each static delegate field starts null and
 * is filled the first time it is needed, bound to the shared Instance, so later calls reuse the
 * same delegate. A query is ordered descending by a primary and then a secondary
 * column-configuration callback. Each of those callbacks adds Code, Name and ActiveDisplay columns
 * and gives ActiveDisplay a resource caption through a further cached builder callback. The filter
 * grids get only Code and Name.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing
{
    internal partial class BillingGridSorter : EntityEditForm
    {
        private sealed partial class Callbacks
        {
            /// <summary>
            /// These cached delegates stay null until the matching Order or Apply method first
            /// runs, and they always target Instance rather than the object that made the call.
            /// </summary>
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeEnabler;
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeDisabler;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeActiveDisplayKey;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeDisplayOrderKey;
            public static Action<GridColumnConfigurator<PayerDTO>> PayerEnabler;
            public static Action<GridColumnConfigurator<PayerDTO>> PayerDisabler;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerActiveDisplayKey;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerDisplayOrderKey;
            /// <summary>
            /// Shared target for every lazily created delegate above.
            /// </summary>
            public static readonly Callbacks Instance = new Callbacks();

            /// <summary>
            /// Rows still being fetched by the grid come back as NotLoadedObject placeholders.
            /// </summary>
            internal bool IsLoadedRow(object row)
            {
                // Only the placeholder type counts as not loaded, so a null row still yields true
                // here.
                return !(row is NotLoadedObject);
            }

            /// <summary>
            /// Rows from an asynchronous source come wrapped in a thread-safe proxy; either way the
            /// row is returned as a posting-rule grid row, or null for another type.
            /// </summary>
            internal LIS.Express.ViewModels.Rules.BillingPaymentPostingRuleGridDTO AsGridRow(object row)
            {
                // A non-proxy row makes this null, and the row itself is then cast below; a null
                // row or a row of another type ends up as null.
                var proxy = row as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread;
                return (proxy != null ? proxy.OriginalRow : row) as LIS.Express.ViewModels.Rules.BillingPaymentPostingRuleGridDTO;
            }

            /// <summary>
            /// Primary sort comes from ApplyBillTypeSortKeys and secondary sort from
            /// ApplyBillTypeDisplayOrder, both descending.
            /// </summary>
            internal void OrderBillTypes(IDtoQuery2<BillTypeDTO> query)
            {
                // The ?? assignment stores each delegate on the first call, so every later call
                // passes the same delegate object.
                query
                    .SortBy(BillTypeEnabler ?? (BillTypeEnabler = Instance.ApplyBillTypeSortKeys), ColumnSortOrder.Descending)
                    .ThenSortBy(BillTypeDisabler ?? (BillTypeDisabler = Instance.ApplyBillTypeDisplayOrder), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Columns go in the order Code, Name, ActiveDisplay, and only ActiveDisplay gets a
            /// builder callback, which is cached in BillTypeActiveDisplayKey.
            /// </summary>
            internal void ApplyBillTypeSortKeys(GridColumnConfigurator<BillTypeDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, BillTypeActiveDisplayKey ?? (BillTypeActiveDisplayKey = Instance.AddBillTypeDefaultKey), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void AddBillTypeDefaultKey(GridColumnBuilder2<BillTypeDTO, string> column)
            {
                // The caption is read from the resource table by numeric id, not written inline.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Secondary-sort callback; its ActiveDisplay builder is cached separately in
            /// BillTypeDisplayOrderKey.
            /// </summary>
            internal void ApplyBillTypeDisplayOrder(GridColumnConfigurator<BillTypeDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, BillTypeDisplayOrderKey ?? (BillTypeDisplayOrderKey = Instance.AddBillTypeDisplayKey), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Same resource id as AddBillTypeDefaultKey, so both sort callbacks give ActiveDisplay
            /// the same caption.
            /// </summary>
            internal void AddBillTypeDisplayKey(GridColumnBuilder2<BillTypeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Uses the shorter grid overload and adds no ActiveDisplay column, so the filter grid
            /// shows only Code and Name.
            /// </summary>
            internal void ApplyBillTypeFilter(GridConfigurator<BillTypeDTO> grid)
            {
                grid
                    .AddEditableColumn(x => x.Code, null, null, null, null)
                    .AddEditableColumn(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Payer counterpart of OrderBillTypes, sorted descending by ApplyPayerSortKeys and
            /// then by ApplyPayerDisplayOrder.
            /// </summary>
            internal void OrderPayers(IDtoQuery2<PayerDTO> query)
            {
                query
                    .SortBy(PayerEnabler ?? (PayerEnabler = Instance.ApplyPayerSortKeys), ColumnSortOrder.Descending)
                    .ThenSortBy(PayerDisabler ?? (PayerDisabler = Instance.ApplyPayerDisplayOrder), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// The ActiveDisplay builder callback is cached in PayerActiveDisplayKey on first use.
            /// </summary>
            internal void ApplyPayerSortKeys(GridColumnConfigurator<PayerDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, PayerActiveDisplayKey ?? (PayerActiveDisplayKey = Instance.AddPayerDefaultKey), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Caption is looked up by the same resource id as the bill-type columns.
            /// </summary>
            internal void AddPayerDefaultKey(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The ActiveDisplay builder callback is cached in PayerDisplayOrderKey, separate from
            /// the primary-sort one.
            /// </summary>
            internal void ApplyPayerDisplayOrder(GridColumnConfigurator<PayerDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, PayerDisplayOrderKey ?? (PayerDisplayOrderKey = Instance.AddPayerDisplayKey), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void AddPayerDisplayKey(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Like the bill-type filter, the payer filter grid shows only Code and Name.
            /// </summary>
            internal void ApplyPayerFilter(GridConfigurator<PayerDTO> grid)
            {
                grid
                    .AddEditableColumn(x => x.Code, null, null, null, null)
                    .AddEditableColumn(x => x.Name, null, null, null, null);
            }
        }
    }
}
