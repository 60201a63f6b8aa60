/*
 * Sets up grid columns for worksheet and employee lists and supplies the employee query that fills
 * them. Each DelegateCache configurator adds columns in a fixed order. For some columns, a
 * configurator passes a callback that sets a caption from localized resources. Each callback is
 * created from Instance once, on first use, stored in a field, and reused on later calls.
 * EmployeeGridScope ties a DataGridBindings host to the employee data it reads.
 */
namespace App.Billing;

using System.Linq;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry;

internal partial class DataGridBindings : GridForm
{
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// Adds Code, Name and ActiveDisplay columns in that order. Only ActiveDisplay gets a
        /// callback, which sets its caption.
        /// </summary>
        internal void ConfigureWorksheetFilters(GridColumnConfigurator<WorksheetDTO> configurator)
        {
            configurator
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, WorksheetCodeSortAction ?? (WorksheetCodeSortAction = Instance.ApplyWorksheetColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Resource key 13842 is also used by both employee ActiveDisplay columns, so all three
        /// status columns show the same caption.
        /// </summary>
        internal void ApplyWorksheetColumn(GridColumnBuilder2<WorksheetDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// The primary sort gets the ConfigureEmployeeColumns delegate with descending order. The
        /// secondary sort gets the ConfigureEmployeeSortColumns delegate with ColumnSortOrder.None.
        /// Both delegates are cached in fields on the first call.
        /// </summary>
        internal void SortEmployees(IDtoQuery2<EmployeeDto> query)
        {
            query
                .SortBy(EmployeeColumnSorter ?? (EmployeeColumnSorter = Instance.ConfigureEmployeeColumns), ColumnSortOrder.Descending)
                .ThenSortBy(EmployeeColumnConfigurer ?? (EmployeeColumnConfigurer = Instance.ConfigureEmployeeSortColumns), ColumnSortOrder.None);
        }

        /// <summary>
        /// Adds Code, LastName, FirstName, Username and ActiveDisplay columns. The two name columns
        /// and ActiveDisplay get caption callbacks; the others keep their defaults.
        /// EmployeeFirstNameSortAction caches ApplyLastNameColumn and EmployeeLastNameSortAction
        /// caches ApplyFirstNameColumn.
        /// </summary>
        internal void ConfigureEmployeeColumns(GridColumnConfigurator<EmployeeDto> configurator)
        {
            configurator
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.LastName, EmployeeFirstNameSortAction ?? (EmployeeFirstNameSortAction = Instance.ApplyLastNameColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.FirstName, EmployeeLastNameSortAction ?? (EmployeeLastNameSortAction = Instance.ApplyFirstNameColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Username, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, ActiveDisplayHandler ?? (ActiveDisplayHandler = Instance.ApplyActiveDisplayColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Caption key 151852 is shared with ApplyLastNameSortColumn.
        /// </summary>
        internal void ApplyLastNameColumn(GridColumnBuilder2<EmployeeDto, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(151852));
        }

        /// <summary>
        /// Caption key 151808 is shared with ApplyFirstNameSortColumn.
        /// </summary>
        internal void ApplyFirstNameColumn(GridColumnBuilder2<EmployeeDto, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(151808));
        }

        internal void ApplyActiveDisplayColumn(GridColumnBuilder2<EmployeeDto, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Adds the same five columns in the same order, with the same caption keys, as
        /// ConfigureEmployeeColumns. Its callbacks are different methods cached in their own
        /// fields, so the two configurators never share delegate instances.
        /// </summary>
        internal void ConfigureEmployeeSortColumns(GridColumnConfigurator<EmployeeDto> configurator)
        {
            configurator
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.LastName, EmployeeEmailSortAction ?? (EmployeeEmailSortAction = Instance.ApplyLastNameSortColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.FirstName, EmployeePhoneSortAction ?? (EmployeePhoneSortAction = Instance.ApplyFirstNameSortColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Username, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, ActiveDisplaySortHandler ?? (ActiveDisplaySortHandler = Instance.ApplyActiveDisplaySortColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        internal void ApplyLastNameSortColumn(GridColumnBuilder2<EmployeeDto, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(151852));
        }

        internal void ApplyFirstNameSortColumn(GridColumnBuilder2<EmployeeDto, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(151808));
        }

        internal void ApplyActiveDisplaySortColumn(GridColumnBuilder2<EmployeeDto, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }
    }

    private sealed partial class EmployeeGridScope
    {
        /// <summary>
        /// Must be set before GetAllEmployees runs, because that method reaches the employee
        /// service through it.
        /// </summary>
        public DataGridBindings Host;

        /// <summary>
        /// GetAllEmployees does not read this field; it queries the service afresh on each call.
        /// </summary>
        public IQueryable<EmployeeDto> Employees;

        internal IQueryable<EmployeeDto> GetAllEmployees()
        {
            // Returns whatever the host's employee service yields. A null Host throws
            // NullReferenceException here.
            return Host.employeeService.GetAll();
        }
    }
}
