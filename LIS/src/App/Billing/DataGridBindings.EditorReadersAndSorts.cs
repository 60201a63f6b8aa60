/*
 * Holds one shared helper object whose small instance methods back static delegate fields. These
 * delegates are used when building grids and queries for departments, employees, locations,
 * contacts, instruments and worksheets. The methods fall into a few shapes: an IQueryable
 * projection from Department entities to DepartmentDTO, a pass-through query, getters that read an
 * editor's Text, a lookup control's SelectedId or an entity's Id, and column-builder callbacks
 * that set a caption or an auto-size mode. Contact sorting is the one place where these methods
 * chain: SortContactsByName gives the query two configurator callbacks, and one of them adds four
 * columns and attaches a caption callback to the last. The delegate fields start null, and the
 * contact methods fill theirs on first use by binding to Instance, so later calls reuse the same
 * delegate objects.
 */
using DevExpress.Data;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class DataGridBindings : global::App.Billing.GridForm
    {
        [global::System.Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The single shared instance. Each delegate that the contact methods create through
            /// their ?? assignments is bound to this object, so each one is created once and then
            /// reused.
            /// </summary>
            public static readonly global::App.Billing.DataGridBindings.DelegateCache Instance = new global::App.Billing.DataGridBindings.DelegateCache();

            /// <summary>
            /// Slots for query transforms over Department entities; ProjectDepartmentsToDtos and
            /// PassThroughDepartments have matching signatures.
            /// </summary>
            public static global::System.Func<global::System.Linq.IQueryable<global::MIVITIX.Core.Domain.Data.Entities.LabManagement.Department>, global::System.Linq.IQueryable<global::MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO>> DepartmentDtoSelector;

            public static global::System.Func<global::System.Linq.IQueryable<global::MIVITIX.Core.Domain.Data.Entities.LabManagement.Department>, global::System.Linq.IQueryable<global::MIVITIX.Core.Domain.Data.Entities.LabManagement.Department>> DepartmentIdentity;

            /// <summary>
            /// String getters over an AdvancedTextEdit that share one signature; each matching
            /// method below returns the editor's Text, not a separate display or caption value.
            /// </summary>
            public static global::System.Func<global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit, string> EditorTextGetter;

            public static global::System.Func<global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit, string> EditorDisplayTextGetter;

            /// <summary>
            /// Nullable-int getters over a SearchLookUpControl; both matching methods return
            /// SelectedId as it is, so a null selection stays null.
            /// </summary>
            public static global::System.Func<global::App.Billing.SearchLookUpControl, global::System.Nullable<int>> RowOptionalIdGetter;

            public static global::System.Func<global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit, string> EditorCaptionGetter;

            public static global::System.Func<global::App.Billing.SearchLookUpControl, global::System.Nullable<int>> RowOptionalSortGetter;

            /// <summary>
            /// Column-builder callbacks for DepartmentDTO string columns; each matching method
            /// changes one setting on the builder it is given.
            /// </summary>
            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO, string>> DepartmentAutoSizeAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO, string>> DepartmentCodeSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO, string>> DepartmentDefaultSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> EmployeeNameSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> EmployeeCodeSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> EmployeeDefaultSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO, string>> LocationSortAction;

            /// <summary>
            /// Id getters for domain entities, matched by the GetContactId to GetEmployeeId methods
            /// further down.
            /// </summary>
            public static global::System.Func<global::MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Contact, int> ContactIdGetter;

            public static global::System.Func<global::MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments.Instrument, int> InstrumentIdGetter;

            public static global::System.Func<global::MIVITIX.Core.Domain.Data.Entities.OrderEntry.Worksheet, int> WorksheetIdGetter;

            public static global::System.Func<global::MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees.Employee, int> EmployeeIdGetter;

            /// <summary>
            /// Filled lazily by ApplyContactSortAndGroup with ApplyContactDefaultSort, the callback
            /// for the ActiveDisplay column.
            /// </summary>
            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> ContactNameSortAction;

            /// <summary>
            /// Filled lazily by SortContactsByName with ApplyContactSortAndGroup, then reused on
            /// later calls.
            /// </summary>
            public static global::System.Action<global::App.Billing.GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO>> ContactGroupSetupAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> ContactNameSortHandler;

            /// <summary>
            /// Filled lazily by SortContactsByName with Instance.ApplyContactSort.
            /// </summary>
            public static global::System.Action<global::App.Billing.GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO>> ContactFilterSetupAction;

            public static global::System.Action<global::App.Billing.IDtoQuery2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO>> ContactDataSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO, string>> InstrumentNameDisplayHandler;

            public static global::System.Action<global::App.Billing.GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO>> InstrumentCodeSortHandler;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO, string>> InstrumentCodeSortAction;

            public static global::System.Action<global::App.Billing.GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO>> InstrumentFilterSetupAction;

            public static global::System.Action<global::App.Billing.IDtoQuery2<MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO>> InstrumentDataSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.WorksheetDTO, string>> WorksheetDisplayHandler;

            public static global::System.Action<global::App.Billing.GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.WorksheetDTO>> WorksheetCodeSortHandler;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.WorksheetDTO, string>> WorksheetCodeSortAction;

            public static global::System.Action<global::App.Billing.GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.WorksheetDTO>> WorksheetFilterSetupAction;

            public static global::System.Action<global::App.Billing.IDtoQuery2<MIVITIX.Core.DataTransferObjects.OrderEntry.WorksheetDTO>> WorksheetDataSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> EmployeeFirstNameSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> EmployeeLastNameSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> ActiveDisplayHandler;

            public static global::System.Action<global::App.Billing.GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto>> EmployeeColumnSorter;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> EmployeeEmailSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> EmployeePhoneSortAction;

            public static global::System.Action<global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> ActiveDisplaySortHandler;

            public static global::System.Action<global::App.Billing.GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto>> EmployeeColumnConfigurer;

            public static global::System.Action<global::App.Billing.IDtoQuery2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto>> EmployeeDataSortAction;

            /// <summary>
            /// Projects each Department to a DepartmentDTO, copying Id, Code, Name and Active, and
            /// fills StatusFormatted with one of two resource strings. For example, a department
            /// with Active true gets the first string, and one with Active false gets the second.
            /// </summary>
            internal global::System.Linq.IQueryable<global::MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO> ProjectDepartmentsToDtos(global::System.Linq.IQueryable<global::MIVITIX.Core.Domain.Data.Entities.LabManagement.Department> source)
            {
                // Both strings are read once before the projection is built, so the expression
                // tree refers to two captured values rather than holding a ResourceStrings call
                // for each row.
                string activeText = ResourceStrings.GetString2(323052);
                string inactiveText = ResourceStrings.GetString2(323065);
                // Select on an IQueryable only composes onto the source query; no rows are read
                // until the result is enumerated.
                return source.Select(department => new global::MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO
                {
                    Id = department.Id,
                    Code = department.Code,
                    Name = department.Name,
                    Active = department.Active,
                    StatusFormatted = department.Active ? activeText : inactiveText
                });
            }

            /// <summary>
            /// Returns the same query object unchanged, for callers that need a
            /// Department-to-Department transform with the same shape as DepartmentIdentity.
            /// </summary>
            internal global::System.Linq.IQueryable<global::MIVITIX.Core.Domain.Data.Entities.LabManagement.Department> PassThroughDepartments(global::System.Linq.IQueryable<global::MIVITIX.Core.Domain.Data.Entities.LabManagement.Department> source)
            {
                return source;
            }

            /// <summary>
            /// Returns Text as it is. GetEditorDisplayText and GetEditorCaption read the same
            /// property, so all three give equal results for the same editor.
            /// </summary>
            internal string GetEditorText(global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit editor)
            {
                return editor.Text;
            }

            internal string GetEditorDisplayText(global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit editor)
            {
                return editor.Text;
            }

            /// <summary>
            /// Returns SelectedId unchanged. GetOptionalRowSortKey reads the same property, so the
            /// id and the sort key are equal at any given moment.
            /// </summary>
            internal int? GetOptionalRowId(global::App.Billing.SearchLookUpControl control)
            {
                return control.SelectedId;
            }

            internal string GetEditorCaption(global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit editor)
            {
                return editor.Text;
            }

            internal int? GetOptionalRowSortKey(global::App.Billing.SearchLookUpControl control)
            {
                return control.SelectedId;
            }

            /// <summary>
            /// Sets DataGridViewAutoSizeColumnMode.DisplayedCells. Under this mode a WinForms
            /// column sizes itself to fit the header and the cells of the rows currently shown, so
            /// its width can change as the user scrolls.
            /// </summary>
            internal void AutoSizeDepartmentColumn(global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO, string> builder)
            {
                _ = builder.WithAutoSizeMode(global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Its only effect is to set the column caption from a resource string.
            /// </summary>
            internal void ApplyDepartmentSort(global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(285997));
            }

            /// <summary>
            /// Uses resource 13842, the same caption id as the employee default, location and
            /// contact ActiveDisplay callbacks, so all of these columns show one caption text.
            /// </summary>
            internal void ApplyDefaultDepartmentSort(global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Caption-only callback for an EmployeeDto column; the code-column callback below
            /// follows the same pattern with its own resource id.
            /// </summary>
            internal void ApplyEmployeeNameSort(global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyEmployeeCodeSort(global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Caption-only callback that uses the shared 13842 caption.
            /// </summary>
            internal void ApplyEmployeeDefaultSort(global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Caption-only callback for a LocationDTO column, also using the shared 13842 caption.
            /// </summary>
            internal void ApplyLocationSort(global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Returns the entity's Id. This getter and the three below differ only in the entity
            /// type they accept.
            /// </summary>
            internal int GetContactId(global::MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Contact entity)
            {
                return entity.Id;
            }

            internal int GetInstrumentId(global::MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments.Instrument entity)
            {
                return entity.Id;
            }

            internal int GetWorksheetId(global::MIVITIX.Core.Domain.Data.Entities.OrderEntry.Worksheet entity)
            {
                return entity.Id;
            }

            internal int GetEmployeeId(global::MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees.Employee entity)
            {
                return entity.Id;
            }

            /// <summary>
            /// Applies a two-level sort: the first configurator callback is passed with Descending,
            /// and the second with ColumnSortOrder.None. Each callback comes from its static field.
            /// If that field is still null, the ?? assignment binds the method to Instance and
            /// stores it, so the second and later calls reuse the stored delegate.
            /// </summary>
            internal void SortContactsByName(global::App.Billing.IDtoQuery2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO> query)
            {
                _ = query
                    .SortBy(ContactGroupSetupAction ?? (ContactGroupSetupAction = Instance.ApplyContactSortAndGroup), ColumnSortOrder.Descending)
                    .ThenSortBy(ContactFilterSetupAction ?? (ContactFilterSetupAction = Instance.ApplyContactSort), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds four editable string columns in this order: LastName, FirstName, Phone, then
            /// ActiveDisplay. The positional arguments are the same for all four except the second.
            /// That argument is null for the first three columns, while ActiveDisplay gets a
            /// builder callback that sets its caption.
            /// </summary>
            internal void ApplyContactSortAndGroup(global::App.Billing.GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(contact => contact.LastName, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(contact => contact.FirstName, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(contact => contact.Phone, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(contact => contact.ActiveDisplay, ContactNameSortAction ?? (ContactNameSortAction = Instance.ApplyContactDefaultSort), null, null, null, null, false, global::App.Billing.Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the ActiveDisplay contact column from resource 13842 and changes
            /// nothing else.
            /// </summary>
            internal void ApplyContactDefaultSort(global::App.Billing.GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
