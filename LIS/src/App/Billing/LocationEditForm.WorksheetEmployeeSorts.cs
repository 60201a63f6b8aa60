/*
 * Builds grid column layouts for worksheet and employee rows, plus a two-level employee query
 * sort, inside a nested helper of the location edit form. Each layout method chains
 * AddEditableColumn calls and passes null as a column's setup delegate unless that column needs a
 * localized caption. Those caption delegates are made from the shared Instance on first use and
 * stored in fields, so later calls reuse the same delegate. ApplyEmployeeSort passes both employee
 * column layouts to the query: the first as the descending primary sort and the second as the
 * follow-up sort.
 */
namespace App.Billing {
    using DevExpress.Data;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
    using MIVITIX.Core.DataTransferObjects.OrderEntry;

    internal partial class LocationEditForm : GridForm {
        private sealed partial class SortDelegateCache {
            /// <summary>
            /// This is the single shared instance; every delegate created lazily in this class is
            /// bound to it, whichever instance made the call.
            /// </summary>
            public static readonly SortDelegateCache Instance = new SortDelegateCache();

            internal void ApplyWorksheetCodeNameSort(GridColumnConfigurator<WorksheetDTO> columns) {
                // Columns are added in the order Code, Name, ActiveDisplay. Only the last one gets
                // a setup delegate, for its caption, and every other argument stays null, false or
                // Priority2.None.
                columns
                    .AddEditableColumn(worksheet => worksheet.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(worksheet => worksheet.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(worksheet => worksheet.ActiveDisplay, WorksheetCodeNameSortSetter ?? (WorksheetCodeNameSortSetter = Instance.SetWorksheetActiveDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetWorksheetActiveDisplay(GridColumnBuilder2<WorksheetDTO, string> column) {
                // Resource 13842 is also the caption key that SetEmployeeActiveDisplay uses for
                // the employee ActiveDisplay column.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns as ApplyWorksheetCodeNameSort, but caches its caption
            /// delegate in a separate field, so the two methods never share a delegate.
            /// </summary>
            internal void ApplyWorksheetCodeNameSortCached(GridColumnConfigurator<WorksheetDTO> columns) {
                columns
                    .AddEditableColumn(worksheet => worksheet.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(worksheet => worksheet.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(worksheet => worksheet.ActiveDisplay, WorksheetCodeNameSortSetterCached ?? (WorksheetCodeNameSortSetterCached = Instance.SetWorksheetActiveDisplayCached), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetWorksheetActiveDisplayCached(GridColumnBuilder2<WorksheetDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The primary sort uses ColumnSortOrder.Descending and the follow-up uses
            /// ColumnSortOrder.None. Both delegates are cached on the first call.
            /// </summary>
            internal void ApplyEmployeeSort(IDtoQuery2<EmployeeDto> query) {
                query
                    .SortBy(EmployeeDtoSortAscending ?? (EmployeeDtoSortAscending = Instance.BuildEmployeeSortChain), ColumnSortOrder.Descending)
                    .ThenSortBy(EmployeeDtoSortDescending ?? (EmployeeDtoSortDescending = Instance.BuildEmployeeSortFilter), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds five columns in order. Code and Username get no setup delegate, while LastName,
            /// FirstName and ActiveDisplay each get a caption delegate cached in its own field.
            /// </summary>
            internal void BuildEmployeeSortChain(GridColumnConfigurator<EmployeeDto> columns) {
                columns
                    .AddEditableColumn(emp => emp.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(emp => emp.LastName, EmployeeDtoLabelSetup1 ?? (EmployeeDtoLabelSetup1 = Instance.SetEmployeeLastName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(emp => emp.FirstName, EmployeeDtoLabelSetup2 ?? (EmployeeDtoLabelSetup2 = Instance.SetEmployeeFirstName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(emp => emp.Username, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(emp => emp.ActiveDisplay, EmployeeActiveDisplaySetter ?? (EmployeeActiveDisplaySetter = Instance.SetEmployeeActiveDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Tie-break of ApplyEmployeeSort: the same employee columns as the chain.
            /// </summary>
            internal void BuildEmployeeSortFilter(GridColumnConfigurator<EmployeeDto> columns) => BuildEmployeeSortChain(columns);

            internal void SetEmployeeLastName(GridColumnBuilder2<EmployeeDto, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetEmployeeFirstName(GridColumnBuilder2<EmployeeDto, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// This caption uses resource key 13842, the same key as the worksheet ActiveDisplay
            /// column.
            /// </summary>
            internal void SetEmployeeActiveDisplay(GridColumnBuilder2<EmployeeDto, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
