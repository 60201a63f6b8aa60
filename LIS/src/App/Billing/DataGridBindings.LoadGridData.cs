/*
 * Loads the department grid and the location and supervisor lookups it depends on. Department
 * loading awaits location loading and then employee loading on the host form before returning the
 * department query. Each of those two loads makes a new scope object, fetches rows on a
 * thread-pool thread and stores them on that scope. It then binds the lookup through the scope's
 * build method, calls Delete and awaits LoadAsync.
 */
using System.Linq;
using System.Threading.Tasks;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;

namespace App.Billing
{
    internal partial class DataGridBindings : GridForm
    {
        private sealed partial class DepartmentGridContext
        {
            internal void BuildDepartmentGrid(EntityGrid<Department, DepartmentDTO> grid)
            {
                // Rows come from Departments and ProjectDepartments in FeedBack mode with
                // multi-select on, and each of the three string columns gets its own cached
                // delegate.
                grid.BindRows(Departments, ProjectDepartments, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn<string>(x => x.Code, DelegateCache.Instance.AutoSizeDepartmentColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.Name, DelegateCache.Instance.ApplyDepartmentSort, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(x => x.StatusFormatted, DelegateCache.Instance.ApplyDefaultDepartmentSort, null, null, null, false, Priority2.None, null, false);
            }

            internal async Task<IQueryable<Department>> LoadDepartmentsAsync()
            {
                // Both lookups finish loading, locations first, before the department query is
                // returned.
                await Host.LoadLocationsAsync();
                await Host.LoadEmployeesAsync();
                return Host.departmentService.GetAllEntities();
            }
        }

        private async Task LoadLocationsAsync()
        {
            LocationGridScope scope = new LocationGridScope();
            scope.Host = this;

            // Task.Run moves the fetch off the calling thread, and the result is stored on the
            // scope before BindList receives the scope's build method.
            IQueryable<LocationDTO> locations = await Task.Run(() => scope.FetchLocations());
            scope.Locations = locations;

            locationLookup.SetFormType(typeof(LocationEditForm)).BindList<LocationDTO>(scope.BuildLocationGrid);
            locationLookup.Delete();

            await locationLookup.LoadAsync();
        }

        private async Task LoadEmployeesAsync()
        {
            EmployeeGridScope scope = new EmployeeGridScope();
            scope.Host = this;

            // Follows the same steps as location loading, for the supervisor lookup.
            IQueryable<EmployeeDto> employees = await Task.Run(() => scope.GetAllEmployees());
            scope.Employees = employees;

            supervisorLookup.SetFormType(typeof(EmployeeDetailsForm)).BindList<EmployeeDto>(scope.BuildEmployeeGrid);
            supervisorLookup.Delete();

            await supervisorLookup.LoadAsync();
        }
    }
}
