/*
 * Builds cached delegates that set up lookup grids for bill types and payers. Three-column
 * configurators add code, name and active-display columns, and caption callbacks label the active
 * column from a resource string. Two-column configurators add code and name only, and a descending
 * sort is applied to the payer query. Each callback handed onward is stored in a field on first
 * use, so later calls reuse the same delegate. The payer methods mirror the bill-type ones except
 * for the DTO type and the cache fields they fill.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing
{
    internal partial class PermittedDiagnosisForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            ///     Adds the code, name and active columns of the bill type grid.
            /// </summary>
            internal void SortBillTypesByCodeNameActive(GridColumnConfigurator<BillTypeDTO> columns)
            {
                // The active column receives a caption callback; the null-coalescing assignment
                // creates the delegate from Instance on the first call only and reuses
                // BillTypeAddHandler afterwards, so repeated grid setups share one delegate.
                columns
                    .AddEditableColumn(b => b.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(b => b.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(b => b.ActiveDisplay,
                        BillTypeAddHandler ?? (BillTypeAddHandler = Instance.SetBillTypeActiveText),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Passed as the caption callback of the active column, so the caption text comes from
            /// the resource table rather than a literal.
            /// </summary>
            internal void SetBillTypeActiveText(GridColumnBuilder2<BillTypeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns as SortBillTypesByCodeNameActive; only the cache field
            /// that holds the caption callback differs, here BillTypeEditHandler.
            /// </summary>
            internal void OrderBillTypesByCodeName(GridColumnConfigurator<BillTypeDTO> columns)
            {
                columns
                    .AddEditableColumn(b => b.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(b => b.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(b => b.ActiveDisplay,
                        BillTypeEditHandler ?? (BillTypeEditHandler = Instance.SetBillTypeNameText),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the same resource caption as SetBillTypeActiveText, so both bill-type
            /// configurators label the active column alike.
            /// </summary>
            internal void SetBillTypeNameText(GridColumnBuilder2<BillTypeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            ///     Adds the code and name lookup columns for bill types.
            /// </summary>
            internal void FilterBillTypesByCodeName(GridConfigurator<BillTypeDTO> columns)
            {
                // Unlike the three-column configurators, this uses GridConfigurator with the
                // five-argument overload and attaches no active column or caption callback.
                columns
                    .AddEditableColumn(b => b.Code, null, null, null, null)
                    .AddEditableColumn(b => b.Name, null, null, null, null);
            }

            /// <summary>
            ///     Sorts the payer query descending by its column sets.
            /// </summary>
            internal void ApplyPayerSortOrder(IDtoQuery2<PayerDTO> query)
            {
                // SortBy sets the primary key and ThenSortBy only breaks ties, so swapping the
                // calls changes which column set decides the order; both delegates are cached on
                // first use in PayerCodeSortCache and PayerOrderCache.
                query
                    .SortBy(PayerCodeSortCache ?? (PayerCodeSortCache = Instance.OrderPayersByCodeNameActive), ColumnSortOrder.Descending)
                    .ThenSortBy(PayerOrderCache ?? (PayerOrderCache = Instance.OrderPayersByCodeName), ColumnSortOrder.Descending);
            }

            internal void OrderPayersByCodeNameActive(GridColumnConfigurator<PayerDTO> columns)
            {
                // Same column layout as the bill-type configurator, for PayerDTO; the caption
                // callback is cached in PayerActiveSortCache.
                columns
                    .AddEditableColumn(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.ActiveDisplay,
                        PayerActiveSortCache ?? (PayerActiveSortCache = Instance.SetPayerActiveText),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Caption callback for the payer active column, reading the same resource entry as the
            /// bill-type captions.
            /// </summary>
            internal void SetPayerActiveText(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void OrderPayersByCodeName(GridColumnConfigurator<PayerDTO> columns)
            {
                // Same columns as OrderPayersByCodeNameActive, but its caption callback is cached
                // separately in PayerEditHandler.
                columns
                    .AddEditableColumn(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.ActiveDisplay,
                        PayerEditHandler ?? (PayerEditHandler = Instance.SetPayerNameText),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Gives the active column the same caption as SetPayerActiveText.
            /// </summary>
            internal void SetPayerNameText(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            ///     Adds the code and name lookup columns for payers.
            /// </summary>
            internal void FilterPayersByCodeName(GridConfigurator<PayerDTO> columns)
            {
                // Two-column payer lookup matching FilterBillTypesByCodeName; no caption callback
                // is attached.
                columns
                    .AddEditableColumn(p => p.Code, null, null, null, null)
                    .AddEditableColumn(p => p.Name, null, null, null, null);
            }
        }
    }
}
