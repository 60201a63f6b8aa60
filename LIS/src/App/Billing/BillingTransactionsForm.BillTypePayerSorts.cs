/*
 * Supplies column layouts and sort orders for the bill type, payer and client summary grids on the
 * billing transactions form. Column configurators add Code, Name and ActiveDisplay columns and
 * give ActiveDisplay a builder callback; grid configurators add only Code and Name. The sort
 * methods pass column-configurator methods as their sort keys, all descending. Each callback
 * passed out comes from Instance, is stored in a field on first use and is reused while that field
 * stays set.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Only the third column gets a builder callback, created from Instance on the first
            /// call and reused afterwards.
            /// </summary>
            internal void BuildBillTypeFilter(GridColumnConfigurator<BillTypeDTO> columns)
            {
                columns
                    .AddEditableColumn(b => b.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(b => b.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(b => b.ActiveDisplay, BillTypeCodeSelector ?? (BillTypeCodeSelector = Instance.BindBillTypeDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the caption, from resource string 13842; the payer callbacks use the same
            /// id, so these ActiveDisplay columns share one caption.
            /// </summary>
            internal void BindBillTypeDisplay(GridColumnBuilder2<BillTypeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Uses the shorter overload and adds Code then Name, with no ActiveDisplay column,
            /// unlike BuildBillTypeFilter.
            /// </summary>
            internal void SortBillTypes(GridConfigurator<BillTypeDTO> grid)
            {
                grid
                    .AddEditableColumn(b => b.Code, null, null, null, null)
                    .AddEditableColumn(b => b.Name, null, null, null, null);
            }

            /// <summary>
            /// The primary key is the FilterPayers delegate and the secondary key is
            /// FilterPayersByName, both descending; swapping SortBy and ThenSortBy would change
            /// which one is primary.
            /// </summary>
            internal void SortPayersByCode(IDtoQuery2<PayerDTO> query)
            {
                query
                    .SortBy(PayerCodeOrder ?? (PayerCodeOrder = Instance.FilterPayers), ColumnSortOrder.Descending)
                    .ThenSortBy(PayerNameOrder ?? (PayerNameOrder = Instance.FilterPayersByName), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Builds the same three columns as FilterPayersByName, but caches its caption callback
            /// in a separate field.
            /// </summary>
            internal void FilterPayers(GridColumnConfigurator<PayerDTO> columns)
            {
                columns
                    .AddEditableColumn(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.ActiveDisplay, PayerDisplaySelector ?? (PayerDisplaySelector = Instance.BindPayerDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Used only as the cached ActiveDisplay callback of FilterPayers.
            /// </summary>
            internal void BindPayerDisplay(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void FilterPayersByName(GridColumnConfigurator<PayerDTO> columns)
            {
                columns
                    .AddEditableColumn(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.ActiveDisplay, PayerDisplayNameSelector ?? (PayerDisplayNameSelector = Instance.BindPayerDisplayName), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Used only as the cached ActiveDisplay callback of FilterPayersByName.
            /// </summary>
            internal void BindPayerDisplayName(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Payer counterpart of SortBillTypes: Code then Name, no ActiveDisplay column.
            /// </summary>
            internal void SortPayers(GridConfigurator<PayerDTO> grid)
            {
                grid
                    .AddEditableColumn(p => p.Code, null, null, null, null)
                    .AddEditableColumn(p => p.Name, null, null, null, null);
            }

            /// <summary>
            /// Follows the same pattern as SortPayersByCode for client summaries, keeping its key
            /// delegates in their own fields, apart from the payer ones.
            /// </summary>
            internal void SortGridRows(IDtoQuery2<ClientSummary> query)
            {
                query
                    .SortBy(GridRowCodeOrder ?? (GridRowCodeOrder = Instance.FilterGridRows), ColumnSortOrder.Descending)
                    .ThenSortBy(GridRowNameOrder ?? (GridRowNameOrder = Instance.BuildCodeNameFilters), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// ActiveDisplay is given SetPlaceholderText as its builder callback rather than a
            /// caption method from this class.
            /// </summary>
            internal void FilterGridRows(GridColumnConfigurator<ClientSummary> columns)
            {
                columns
                    .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.ActiveDisplay, GridRowDisplaySelector ?? (GridRowDisplaySelector = Instance.SetPlaceholderText), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
        }
    }
}
