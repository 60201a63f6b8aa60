namespace App.Billing
{
    using DevExpress.Data;
    using LIS.Express.Forms.MasterFiles.Employees;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.LabManagement;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
    using MIVITIX.Core.Shared.Enums;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    internal partial class EmployeeDetailsForm : EntityEditForm
    {
        private sealed partial class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal void FillEmployeeTextColumn(GridColumnBuilder2<EmployeeGrid, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void FillEmployeeColumn(GridColumnBuilder2<EmployeeGrid, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void FillEmployeeLookupColumn(GridColumnBuilder2<EmployeeGrid, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285997))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void FillEmployeeDateColumn(GridColumnBuilder2<EmployeeGrid, DateTime> column)
            {
                column.WithCaption(ResourceStrings.GetString2(405111))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void FillEmployeeSizedColumn(GridColumnBuilder2<EmployeeGrid, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                    .WithWidth(60);
            }

            // Staff grid columns: code, names, department, start date and the active state, each
            // with its fill setup above.
            internal void BuildEmployeeFilters(EntityGridController<EmployeeWithoutRelationsDTO, EmployeeGrid> grid)
            {
                grid
                    .AddColumn(x => x.Code, FillEmployeeTextColumn, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(x => x.LastName, FillEmployeeColumn, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(x => x.FirstName, FillEmployeeColumn, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(x => x.DepartmentName, FillEmployeeLookupColumn, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(x => x.StartedDate, FillEmployeeDateColumn, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(x => x.ActiveDisplay, FillEmployeeSizedColumn, null, null, null, false, Priority2.None, null, false);
            }

            internal bool IsValidGender(Gender gender)
            {
                return gender != Gender.Unknown && gender != Gender.Undefined;
            }

            internal EnumItem CreateGenderItem(Gender gender)
            {
                return new EnumItem(EnumHelper.ValueToString<Gender>(gender, true), gender);
            }

            internal void FillLocationColumn(GridColumnBuilder2<LocationDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void FillDepartmentColumn(GridColumnBuilder2<DepartmentDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal int GetClientSortOrder(M2MClientEmployeeDTO client)
            {
                return client.Sort;
            }

            internal int GetClientId(M2MClientEmployeeDTO client)
            {
                return client.ClientId;
            }

            internal void ApplySortOrder(IDtoQuery2<ClientSummary> query)
            {
                query.SortBy(BuildSortByCode, ColumnSortOrder.Descending)
                    .ThenSortBy(BuildSortByName, ColumnSortOrder.None);
            }

            internal void BuildSortByCode(GridColumnConfigurator<ClientSummary> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, FillActiveDisplayColumn, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void FillActiveDisplayColumn(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void BuildSortByName(GridColumnConfigurator<ClientSummary> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, FillDisplayNameColumn, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void FillDisplayNameColumn(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }

        private sealed class LocationLookupContext
        {
            public IQueryable<LocationDTO> Locations;

            internal void BuildLocationLookup(LookupEditor<LocationDTO> lookup)
            {
                lookup.SetSource(Locations, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ExpressionHelper.GetExpressionPath<LocationDTO, string>(x => x.Name))
                    .SetValueMember(ExpressionHelper.GetExpressionPath<LocationDTO, int>(x => x.Id))
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddColumn(x => x.ActiveDisplay, DelegateCache.Instance.FillLocationColumn, null, null, null);
            }
        }

        private sealed partial class DepartmentFilter
        {
            public IQueryable<DepartmentDTO> Departments;
        }
    }
}
