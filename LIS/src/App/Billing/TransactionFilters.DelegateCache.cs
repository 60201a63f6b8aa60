/*
 * Sets up billing filter grids for bill types, payers and client summaries, and orders the payer
 * and client summary queries. Each query gets two descending keys. Each key is passed as a
 * delegate that adds Code, Name and ActiveDisplay columns, and a further callback sets the
 * ActiveDisplay caption. Each delegate is built from Instance on first use and kept in a field, so
 * later calls reuse that delegate object.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing
{
    internal partial class TransactionFilters
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Bill type lookup grid with two plain string columns, Code then Name, passing null
            /// for the other four arguments of each column.
            /// </summary>
            internal void SetupBillTypeLookup(GridConfigurator<BillTypeDTO> configurator)
            {
                configurator
                    .AddColumn<string>(b => b.Code, null, null, null, null)
                    .AddColumn<string>(b => b.Name, null, null, null, null);
            }

            /// <summary>
            /// Applies a primary and a secondary descending key, each given as a column-configuring
            /// delegate. The ?? assignment creates a delegate only while its field is still null,
            /// so repeated calls reuse the stored one.
            /// </summary>
            internal void SortPayers(IDtoQuery2<PayerDTO> query)
            {
                query
                    .SortBy(PayerSortAction ?? (PayerSortAction = Instance.FilterPayersByCodeAndName), ColumnSortOrder.Descending)
                    .ThenSortBy(PayerFilterAction ?? (PayerFilterAction = Instance.SortPayersByCodeAndName), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Three editable string columns with identical trailing arguments. Only ActiveDisplay
            /// gets a builder callback, which is cached the same lazy way.
            /// </summary>
            internal void FilterPayersByCodeAndName(GridColumnConfigurator<PayerDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay,
                        PayerDisplayValueAction ?? (PayerDisplayValueAction = Instance.ApplyPayerDisplayValue),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// The caption comes from a resource lookup by numeric key. The same key is used by all
            /// four caption callbacks, so changing it here alone makes these columns' captions
            /// differ.
            /// </summary>
            internal void ApplyPayerDisplayValue(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same column set as FilterPayersByCodeAndName and is the secondary key in
            /// SortPayers. The only difference is which field and callback supply the ActiveDisplay
            /// caption.
            /// </summary>
            internal void SortPayersByCodeAndName(GridColumnConfigurator<PayerDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay,
                        PayerDisplayOrderAction ?? (PayerDisplayOrderAction = Instance.ApplyPayerDisplayOrder),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the same caption as ApplyPayerDisplayValue, reached through its own cached
            /// delegate.
            /// </summary>
            internal void ApplyPayerDisplayOrder(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Payer lookup grid matching the bill type lookup: Code and Name only, with no
            /// ActiveDisplay column.
            /// </summary>
            internal void BuildPayerLookup(GridConfigurator<PayerDTO> configurator)
            {
                configurator
                    .AddColumn<string>(p => p.Code, null, null, null, null)
                    .AddColumn<string>(p => p.Name, null, null, null, null);
            }

            /// <summary>
            /// Follows the same pattern as SortPayers for ClientSummary queries. It uses separate
            /// cached fields, so payer and client summary delegates are never shared.
            /// </summary>
            internal void SortItemsByCode(IDtoQuery2<ClientSummary> query)
            {
                query
                    .SortBy(ItemSortAction ?? (ItemSortAction = Instance.FilterItemsByCodeAndName), ColumnSortOrder.Descending)
                    .ThenSortBy(ItemFilterAction ?? (ItemFilterAction = Instance.OrderItemsByCodeOrName), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Primary-key column set for client summaries: Code, Name and a captioned
            /// ActiveDisplay, all editable with identical options.
            /// </summary>
            internal void FilterItemsByCodeAndName(GridColumnConfigurator<ClientSummary> columns)
            {
                columns
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.ActiveDisplay,
                        ItemDisplayValueAction ?? (ItemDisplayValueAction = Instance.ApplyItemDisplayValue),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same resource key as the payer caption callbacks.
            /// </summary>
            internal void ApplyItemDisplayValue(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Secondary-key column set, identical to FilterItemsByCodeAndName except for the field
            /// caching its caption callback.
            /// </summary>
            internal void OrderItemsByCodeOrName(GridColumnConfigurator<ClientSummary> columns)
            {
                columns
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.ActiveDisplay,
                        ItemDisplayOrderAction ?? (ItemDisplayOrderAction = Instance.ApplyItemDisplayOrder),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption through ItemDisplayOrderAction, with the same resource key as the
            /// other three callbacks.
            /// </summary>
            internal void ApplyItemDisplayOrder(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
