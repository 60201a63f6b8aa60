/*
 * Configures employee, location and department editors through fluent call chains on the editor
 * passed in. Each nested scope object carries what its build needs: a Host reference to the
 * enclosing form, whose service and controls it reaches, and the query the grid lists. Callers
 * must fill these fields before calling a build method, because the methods read them as they are.
 */
namespace App.Billing
{
    internal partial class DataGridBindings : GridForm
    {
        private sealed partial class EmployeeGridScope
        {
            /// <summary>
            /// Binds the editor to the Employees query and adds Code, LastName, FirstName, Username
            /// and ActiveDisplay columns in that call order. Only LastName, FirstName and
            /// ActiveDisplay get a sort delegate, each taken from the shared DelegateCache
            /// instance.
            /// </summary>
            internal void BuildEmployeeGrid(LookupEditor<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto> editor)
            {
                // The same resource string lookup is the third SetSource argument and the value
                // member, so changing one without the other makes them differ.
                editor.SetSource(Employees, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(205119))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(employee => employee.Code, null, null, null, null)
                    .AddColumn<string>(employee => employee.LastName, DelegateCache.Instance.ApplyEmployeeNameSort, null, null, null)
                    .AddColumn<string>(employee => employee.FirstName, DelegateCache.Instance.ApplyEmployeeCodeSort, null, null, null)
                    .AddColumn<string>(employee => employee.Username, null, null, null, null)
                    .AddColumn<string>(employee => employee.ActiveDisplay, DelegateCache.Instance.ApplyEmployeeDefaultSort, null, null, null);
            }
        }

        private sealed class LocationGridScope
        {
            /// <summary>
            /// The enclosing form. It must be assigned before FetchLocations runs, or that call
            /// throws NullReferenceException.
            /// </summary>
            public DataGridBindings Host;
            /// <summary>
            /// BuildLocationGrid passes this query to SetSource unchanged, so it must be set before
            /// that call, for example from FetchLocations.
            /// </summary>
            public System.Linq.IQueryable<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO> Locations;

            internal System.Linq.IQueryable<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO> FetchLocations()
            {
                // Returns the result of locationService.GetAll with no filtering or projection.
                return Host.locationService.GetAll();
            }

            internal void BuildLocationGrid(LookupEditor<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO> editor)
            {
                // Code and Name get no sort delegate. ActiveDisplay gets one from DelegateCache.
                editor.SetSource(Locations, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(location => location.Code, null, null, null, null)
                    .AddColumn<string>(location => location.Name, null, null, null, null)
                    .AddColumn<string>(location => location.ActiveDisplay, DelegateCache.Instance.ApplyLocationSort, null, null, null);
            }
        }

        private sealed partial class DepartmentGridContext
        {
            /// <summary>
            /// The enclosing form that supplies the edit controls, buttons and handlers the
            /// department editor is wired to.
            /// </summary>
            public DataGridBindings Host;
            public System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Entities.LabManagement.Department> Departments;
            public System.Func<System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Entities.LabManagement.Department>, System.Linq.IQueryable<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO>> ProjectDepartments;
            /// <summary>
            /// The delegate handed to OnQueryBuilt. It is created on the first BuildDepartmentGrid
            /// call that finds it null and reused after that.
            /// </summary>
            public System.Action<EntityGrid<MIVITIX.Core.Domain.Data.Entities.LabManagement.Department, MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO>> MapDepartment;

            internal void BuildDepartmentGrid(EntityEditor<MIVITIX.Core.Domain.Data.Entities.LabManagement.Department, MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO> editor)
            {
                // Places codeEdit in the header and five controls in the toolbar. It then attaches
                // Host callbacks for a loaded department, a row action taking a bool, form
                // clearing and validation. Code is bound twice, once as a control binding and once
                // as a value read through GetEditorText. Name, SupervisorId, Category and
                // LocationId each read their control through their own DelegateCache reader.
                editor.AddHeaderControls(new System.Windows.Forms.Control[] { Host.codeEdit })
                    .AddToolbarControls(new System.Windows.Forms.Control[] { Host.contactsButton, Host.instrumentsButton, Host.worksheetQuantityButton, Host.employeeQuantityButton, Host.commentsEditor })
                    .OnDtoLoaded(new System.Action<MIVITIX.Core.Domain.Data.Entities.LabManagement.Department>(Host.ShowDepartment))
                    .AddRowAction(new System.Action<MIVITIX.Core.Domain.Data.Entities.LabManagement.Department, bool>(Host.ApplyFormToDepartment))
                    .AddEventHandler(new System.Action<object, System.EventArgs>(Host.ClearForm), true)
                    .OnResultLoaded(new System.Action<ValidationState>(Host.ValidateInput))
                    .BindControl(department => department.Code, Host.codeEdit, "", false, "", false, false)
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(department => department.Code, Host.codeEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(department => department.Name, Host.nameEdit, DelegateCache.Instance.GetEditorDisplayText)
                    .BindValue<int?, SearchLookUpControl>(department => department.SupervisorId, Host.supervisorLookup, DelegateCache.Instance.GetOptionalRowId)
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(department => department.Category, Host.categoryEdit, DelegateCache.Instance.GetEditorCaption)
                    .BindValue<int?, SearchLookUpControl>(department => department.LocationId, Host.locationLookup, DelegateCache.Instance.GetOptionalRowSortKey)
                    .OnQueryBuilt(MapDepartment ?? (MapDepartment = new System.Action<EntityGrid<MIVITIX.Core.Domain.Data.Entities.LabManagement.Department, MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO>>(BuildDepartmentGrid)));
            }
        }
    }
}
