/*
 * Builds the column and sort setup for grids of worksheet and employee rows, with every method
 * called from a nested cache inside the order entry form. The Add methods register property
 * selectors on a column configurator or binder, each paired with a callback bound to Instance that
 * sets a localized caption from ResourceStrings.GetString2 and sometimes fits the column to its
 * content. ApplySecondaryEmployeeSort combines two of these registrations into a primary ordering
 * and a tie-breaking ordering, so it relies on the employee callbacks below. GetOrderIdOfRow reads
 * an order row's Id.
 */
using DevExpress.Data;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Employees;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    internal partial class OrderEntryForm2
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sets the caption from resource 13842 and then widens the column to fit its content;
            /// FitToBestWidth runs on the builder returned by WithCaption.
            /// </summary>
            internal void ApplyCodeSortHeader(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Registers Code, Name and StatusFormatted in that chained order. Only StatusFormatted
            /// gets a caption callback; Code and Name pass null there. The later positional
            /// arguments (nulls, false, Priority2.None) are the same for all three columns, so only
            /// the selector and the callback differ.
            /// </summary>
            internal void AddWorksheetSorts(GridColumnConfigurator<WorksheetGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(e => e.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(e => e.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(e => e.StatusFormatted, Instance.ApplyCodeSort, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Callback for the StatusFormatted column above, with the same body as
            /// ApplyCodeSortHeader: caption 13842, then best-fit width.
            /// </summary>
            internal void ApplyCodeSort(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds Code and Name from WorksheetDTO rows into WorksheetGlassDTO columns. Each
            /// column gets its own caption callback, and the three trailing arguments are null.
            /// </summary>
            internal void AddWorksheetDtoSorts(GridBinder<WorksheetDTO, WorksheetGlassDTO> binder)
            {
                binder
                    .AddColumn(e => e.Code, Instance.SetCodeSortKey, null, null, null)
                    .AddColumn(e => e.Name, Instance.SetNameSortKey, null, null, null);
            }

            /// <summary>
            /// Caption only (resource 160893), without best-fit width, unlike the 13842 callbacks.
            /// </summary>
            internal void SetCodeSortKey(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SetNameSortKey(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Primary employee ordering used by ApplySecondaryEmployeeSort: LastName, then
            /// FirstName, then StatusFormatted, each with its own caption callback.
            /// </summary>
            internal void AddEmployeeNameSorts(GridColumnConfigurator<EmployeeGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(e => e.LastName, Instance.SetLastNameSortKey, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(e => e.FirstName, Instance.SetFirstNameSortKey, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(e => e.StatusFormatted, Instance.ApplyEmployeeCodeSort, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetLastNameSortKey(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFirstNameSortKey(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// StatusFormatted caption for employees, reusing resource 13842 and best-fit width,
            /// like the worksheet status column.
            /// </summary>
            internal void ApplyEmployeeCodeSort(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Tie-break ordering passed to ThenOrderBy. It registers the same three properties
            /// with captions from the same resource IDs, but through separate callback methods.
            /// </summary>
            internal void AddEmployeeNameSortsThen(GridColumnConfigurator<EmployeeGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(e => e.LastName, Instance.SetLastNameSortKeyFallback, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(e => e.FirstName, Instance.SetFirstNameSortKeyFallback, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(e => e.StatusFormatted, Instance.ApplyEmployeeCodeSortAlt, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetLastNameSortKeyFallback(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFirstNameSortKeyFallback(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ApplyEmployeeCodeSortAlt(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binder counterpart for EmployeeDto rows: only LastName and FirstName, with no status
            /// column.
            /// </summary>
            internal void AddEmployeeDtoNameSorts(GridBinder<EmployeeDto, EmployeeGlassDTO> binder)
            {
                binder
                    .AddColumn(e => e.LastName, Instance.SetLastNameDtoSortKey, null, null, null)
                    .AddColumn(e => e.FirstName, Instance.SetFirstNameDtoSortKey, null, null, null);
            }

            internal void SetLastNameDtoSortKey(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFirstNameDtoSortKey(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Sort of the secondary employee lookup: AddEmployeeNameSorts first, AddEmployeeNameSortsThen
            /// only to break ties, both descending like ApplyEmployeeSort.
            /// </summary>
            internal void ApplySecondaryEmployeeSort(IDtoQuery<EmployeeDto, EmployeeGlassDTO> query)
            {
                // OrderBy has to come before ThenOrderBy so the second set applies only where the
                // first set ties. Both calls pass ColumnSortOrder.Descending, so Z sorts before A
                // in both passes.
                query.OrderBy(Instance.AddEmployeeNameSorts, ColumnSortOrder.Descending)
                     .ThenOrderBy(Instance.AddEmployeeNameSortsThen, ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Expression-bodied accessor that returns the row's Id unchanged; a null order throws
            /// NullReferenceException here.
            /// </summary>
            internal int GetOrderIdOfRow(OrderViewDTO order) => order.Id;
        }
    }
}
