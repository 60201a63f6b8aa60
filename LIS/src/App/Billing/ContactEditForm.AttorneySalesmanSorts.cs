/*
 * Builds grid column layouts and sort definitions for client summaries, attorneys and salesmen,
 * kept as instance methods so they can be passed by method group. OrderAttorneys and OrderSalesmen
 * each give a query two column configurators: one for the descending primary sort and one for the
 * follow-up sort with order None. Each configurator adds text columns, and only the ActiveDisplay
 * column gets a per-column callback.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;

namespace App.Billing
{
    internal partial class ContactEditForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            internal void ApplyCodeNameFilter(GridColumnConfigurator<ClientSummary> columns)
            {
                // Columns are added in chain order Code, Name, ActiveDisplay. Every other argument
                // is null, false or Priority2.None, so the columns differ only in their expression
                // and in the caption callback on ActiveDisplay.
                columns
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.ActiveDisplay, BindDisplayValue, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void BindDisplayValue(GridColumnBuilder2<ClientSummary, string> column)
            {
                // Attorney caption callbacks use the same resource id, 13842, so changing the id
                // here affects only the client summary column.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void OrderAttorneys(IDtoQuery2<AttorneyDTO> query)
            {
                // ApplyAttorneyFilter is passed with Descending for the primary sort and
                // ThenOrderAttorneys with None for the follow-up. Both add the same four columns
                // and differ only in the ActiveDisplay callback.
                query
                    .SortBy(ApplyAttorneyFilter, ColumnSortOrder.Descending)
                    .ThenSortBy(ThenOrderAttorneys, ColumnSortOrder.None);
            }

            internal void ApplyAttorneyFilter(GridColumnConfigurator<AttorneyDTO> columns)
            {
                // The column order is Code, LastName, FirstName, ActiveDisplay. ThenOrderAttorneys
                // repeats this list, so editing one without the other leaves the two sort levels
                // with different columns.
                columns
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.ActiveDisplay, BindAttorneyDisplay, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void BindAttorneyDisplay(GridColumnBuilder2<AttorneyDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ThenOrderAttorneys(GridColumnConfigurator<AttorneyDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.ActiveDisplay, BindAttorneyValue, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void BindAttorneyValue(GridColumnBuilder2<AttorneyDTO, string> column)
            {
                // This is the third caption callback reading resource 13842. It is attached to the
                // follow-up sort's ActiveDisplay column.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void OrderSalesmen(IDtoQuery2<SalesmanDTO> query)
            {
                // This mirrors OrderAttorneys for SalesmanDTO. ApplySalesmanFilter drives the
                // descending primary sort and AddSalesmanNameSort drives the follow-up with order
                // None.
                query
                    .SortBy(ApplySalesmanFilter, ColumnSortOrder.Descending)
                    .ThenSortBy(AddSalesmanNameSort, ColumnSortOrder.None);
            }

            internal void ApplySalesmanFilter(GridColumnConfigurator<SalesmanDTO> columns)
            {
                // These are the same four columns as the attorney configurators. Here the
                // ActiveDisplay column takes RequestSalesmanCodeSort as its callback instead of a
                // caption binder.
                columns
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.ActiveDisplay, RequestSalesmanCodeSort, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
        }
    }
}
