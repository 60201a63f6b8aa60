namespace App.Billing
{
    using DevExpress.Data;
    using MIVITIX.Core.DataTransferObjects.LabManagement;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

    /// <summary>
    /// Location Edit Form.
    /// </summary>
    internal partial class LocationEditForm : GridForm
    {
        /// <summary>
        /// Configures The Employee Columns.
        /// </summary>
        /// <param name="columns">
        ///     Column Configurator.
        /// </param>
        private static void BuildEmployeeSortFilter(GridColumnConfigurator<EmployeeDto> columns)
        {
            // Columns are added in chain order with identical trailing arguments; only LastName,
            // FirstName and ActiveDisplay get a caption method, so Code and Username have none.
            columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.LastName, FormatEmployeeCodeCaption, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.FirstName, FormatEmployeeNameCaption, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.Username, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.ActiveDisplay, FormatEmployeeStatusCaption, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Employee Last Name Caption.
        /// </summary>
        /// <param name="column">
        ///     Column Builder.
        /// </param>
        private static void FormatEmployeeCodeCaption(GridColumnBuilder2<EmployeeDto, string> column)
        {
            // The caption comes from resource 151852 and is attached to the LastName column.
            column.WithCaption(ResourceStrings.GetString2(151852));
        }

        /// <summary>
        /// Employee First Name Caption.
        /// </summary>
        /// <param name="column">
        ///     Column Builder.
        /// </param>
        private static void FormatEmployeeNameCaption(GridColumnBuilder2<EmployeeDto, string> column)
        {
            // The caption comes from resource 151808 and is attached to the FirstName column.
            column.WithCaption(ResourceStrings.GetString2(151808));
        }

        /// <summary>
        /// Employee Status Caption.
        /// </summary>
        /// <param name="column">
        ///     Column Builder.
        /// </param>
        private static void FormatEmployeeStatusCaption(GridColumnBuilder2<EmployeeDto, string> column)
        {
            // Resource 13842 is the status caption ID shared with both department status columns.
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Department Sorting.
        /// </summary>
        /// <param name="query">
        ///     Department Query.
        /// </param>
        private static void ApplyDepartmentSorting(IDtoQuery2<DepartmentDTO> query)
        {
            // Departments sort by the name builder in descending order first; the code builder
            // follows as the second key with ColumnSortOrder.None, so it brings no direction of
            // its own.
            query.SortBy(BuildDepartmentNameSort, ColumnSortOrder.Descending)
                 .ThenSortBy(BuildDepartmentCodeSort, ColumnSortOrder.None);
        }

        /// <summary>
        /// Configures The Department Columns ( Primary Sort ).
        /// </summary>
        /// <param name="columns">
        ///     Column Configurator.
        /// </param>
        private static void BuildDepartmentNameSort(GridColumnConfigurator<DepartmentDTO> columns)
        {
            // Adds the same Code, Name and ActiveDisplay columns as BuildDepartmentCodeSort; the
            // two differ only in which status caption method they pass.
            columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.ActiveDisplay, FormatDepartmentStatusCaption, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Department Status Caption.
        /// </summary>
        /// <param name="column">
        ///     Column Builder.
        /// </param>
        private static void FormatDepartmentStatusCaption(GridColumnBuilder2<DepartmentDTO, string> column)
        {
            // Uses resource 13842, the same ID as the employee and secondary department status
            // captions, so every status column shares one caption; changing one ID alone makes
            // them differ.
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Configures The Department Columns ( Secondary Sort ).
        /// </summary>
        /// <param name="columns">
        ///     Column Configurator.
        /// </param>
        private static void BuildDepartmentCodeSort(GridColumnConfigurator<DepartmentDTO> columns)
        {
            // Keep this column list in step with BuildDepartmentNameSort, since both describe the
            // same department columns for the two sort keys.
            columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn(x => x.ActiveDisplay, FormatDepartmentStatusSortCaption, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Department Status Caption ( Secondary Sort ).
        /// </summary>
        /// <param name="column">
        ///     Column Builder.
        /// </param>
        private static void FormatDepartmentStatusSortCaption(GridColumnBuilder2<DepartmentDTO, string> column)
        {
            // Must stay on the same resource ID as FormatDepartmentStatusCaption so the status
            // caption reads the same under both sort builders.
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Physician Sorting.
        /// </summary>
        /// <param name="query">
        ///     Physician Query.
        /// </param>
        private static void ApplyPhysicianSorting(IDtoQuery2<PhysicianDTO> query)
        {
            // Physicians use the same two-key pattern as departments: the first chain descending,
            // the second passed ColumnSortOrder.None.
            query.SortBy(SortDelegateCache.Instance.SortByCodeAndNameChain, ColumnSortOrder.Descending)
                 .ThenSortBy(SortDelegateCache.Instance.SortByNameChainLinked, ColumnSortOrder.None);
        }
    }
}
