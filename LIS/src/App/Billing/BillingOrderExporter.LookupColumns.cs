/*
 * Defines the grid columns, query columns and sort order for the bill-type and payer lookups, and
 * the id selectors for billing order search rows. Each column-setup method adds Code, Name and
 * ActiveDisplay columns and passes a caption callback for the third column only. Each callback is
 * created from Instance on first use and kept in a static field, so later calls reuse the same
 * delegate. The payer sort chains two of these column setups, and the three search-row selectors
 * all return the row's Id.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These four slots have the same signatures as the query, sort and search-row methods
            /// below, but no method shown here assigns or reads them.
            /// </summary>
            public static Action<GridConfigurator<BillTypeDTO>> RemoveBillTypeValue1;
            public static Action<IDtoQuery2<PayerDTO>> AddPayerValue1;
            public static Action<GridConfigurator<PayerDTO>> RemovePayerValue1;
            public static Func<BillingOrderSearchDTO, int> OrderSearchCount2;
            /// <summary>
            /// Each cached delegate stays null until its method first runs. The `??` assignment
            /// then stores a delegate bound to Instance, and every later call reuses that same
            /// instance.
            /// </summary>
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> CachedBillTypeCodeAction;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> CachedBillTypeNameAction;
            public static Action<GridColumnConfigurator<PayerDTO>> CachedPayerSortAction;
            public static Action<GridColumnConfigurator<PayerDTO>> CachedPayerSortOrderAction;
            public static Action<GridColumnBuilder2<PayerDTO, string>> CachedPayerNameAction;
            public static Action<GridColumnBuilder2<PayerDTO, string>> CachedPayerCodeAction;
            #region Bill types

            /// <summary>
            /// Builds the bill-type grid columns. The caption callback is read from
            /// CachedBillTypeCodeAction, and it is created on the first call only.
            /// </summary>
            internal void ApplyBillTypeCodeFilter(GridColumnConfigurator<BillTypeDTO> columns)
            {
                // The column order is code, name, then active state. The trailing false and
                // Priority2.None arguments are the same for all three columns, so only the third
                // column's callback differs.
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        CachedBillTypeCodeAction ?? (CachedBillTypeCodeAction = Instance.ApplyBillTypeCodeColumn),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Runs through CachedBillTypeCodeAction and only for the ActiveDisplay column.
            /// </summary>
            internal void ApplyBillTypeCodeColumn(GridColumnBuilder2<BillTypeDTO, string> column)
            {
                // Only the active-state column gets a caption, and it comes from the resource
                // table by number. The code and name columns keep whatever caption the
                // configurator gives them by default.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyBillTypeNameFilter(GridColumnConfigurator<BillTypeDTO> columns)
            {
                // Adds the same three columns as ApplyBillTypeCodeFilter, but caches its callback
                // in CachedBillTypeNameAction. The two methods therefore never share a stored
                // delegate.
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        CachedBillTypeNameAction ?? (CachedBillTypeNameAction = Instance.ApplyBillTypeNameColumn),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyBillTypeNameColumn(GridColumnBuilder2<BillTypeDTO, string> column)
            {
                // Uses the same resource number as the other three ActiveDisplay callbacks, so all
                // four lookups show one caption for that column.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void DefineBillTypeQuery(GridConfigurator<BillTypeDTO> query)
            {
                // The query shape lists code and name only. The active-state display exists only
                // in the grid columns.
                query
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null);
            }

            #endregion

            #region Payers

            /// <summary>
            /// The two cached sort delegates are kept separate, so each key has its own stored
            /// instance.
            /// </summary>
            internal void ApplyPayerSortOrder(IDtoQuery2<PayerDTO> query)
            {
                // The primary sort comes from the columns that ApplyPayerCodeFilter sets up, and
                // the tie-breaker comes from ApplyPayerNameFilter. Both are descending, and both
                // delegates are stored on first call.
                query
                    .SortBy(CachedPayerSortAction ?? (CachedPayerSortAction = Instance.ApplyPayerCodeFilter), ColumnSortOrder.Descending)
                    .ThenSortBy(CachedPayerSortOrderAction ?? (CachedPayerSortOrderAction = Instance.ApplyPayerNameFilter), ColumnSortOrder.Descending);
            }

            internal void ApplyPayerCodeFilter(GridColumnConfigurator<PayerDTO> columns)
            {
                // This payer column set mirrors the bill-type one. The field named
                // CachedPayerNameAction holds the ApplyPayerCodeColumn delegate, so the field name
                // and the method name do not line up here.
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        CachedPayerNameAction ?? (CachedPayerNameAction = Instance.ApplyPayerCodeColumn),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyPayerCodeColumn(GridColumnBuilder2<PayerDTO, string> column)
            {
                // Sets the same caption number as the bill-type callbacks.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyPayerNameFilter(GridColumnConfigurator<PayerDTO> columns)
            {
                // Same columns as ApplyPayerCodeFilter, but the callback is stored in
                // CachedPayerCodeAction and points at ApplyPayerNameColumn.
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        CachedPayerCodeAction ?? (CachedPayerCodeAction = Instance.ApplyPayerNameColumn),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyPayerNameColumn(GridColumnBuilder2<PayerDTO, string> column)
            {
                // Sets the same caption as ApplyPayerCodeColumn, so the payer ActiveDisplay column
                // reads the same under either setup.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void DefinePayerQuery(GridConfigurator<PayerDTO> query)
            {
                // As with bill types, the payer query lists only code and name, without the
                // ActiveDisplay column.
                query
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null);
            }

            #endregion

            #region Search orders

            /// <summary>
            /// The id, key and sort key of a search row all return the same Id. Changing one of
            /// them alone would make selection and sorting disagree about which row is which.
            /// </summary>
            internal int GetSearchOrderId(BillingOrderSearchDTO order)
            {
                // There is no null check, so a null order throws a NullReferenceException here
                // instead of returning a value.
                return order.Id;
            }

            internal int GetSearchOrderKey(BillingOrderSearchDTO order)
            {
                // Returns the same Id as GetSearchOrderId. Row identity and row key therefore
                // match for every search row.
                return order.Id;
            }

            internal int GetSearchOrderSortKey(BillingOrderSearchDTO order)
            {
                // Sorting by this key orders search rows by Id. For example, rows with Id 7 and 3
                // sort as 3 then 7 under an ascending sort.
                return order.Id;
            }

            #endregion
        }
    }
}
