/*
 * Sets up grid columns, captions and sort orders for physician, worksheet and employee grids
 * through the nested DelegateCache class. Each column callback is kept in a static Action field.
 * Methods that need a callback read the field and, while it is still null, assign a delegate bound
 * to a method on Instance, so later calls reuse the same delegate. Column methods add Code, Name
 * and StatusFormatted style columns, builder callbacks set captions from ResourceStrings, and
 * query methods chain a descending OrderBy with a descending ThenOrderBy. The fields start null
 * and fill on first use, so no call order is required.
 */
using DevExpress.Data;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Employees;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate cache shared by every caller. A field stays null until a method
            /// below fills it with the null-coalescing assignment pattern, and from then on that
            /// stored delegate is handed out unchanged.
            /// </summary>
            public static global::System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientEmail;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientName;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientNotes;
            public static global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO, string>> AdditionalFeeCodeDisplayHandler;
            public static global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO>> AdditionalFeeCodeGroupHandler;
            public static global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO, string>> AdditionalFeeDisplayHandler;
            public static global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO>> AdditionalFeeGroupCodeHandler;
            public static global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO, string>> AdditionalFeeNameDisplayHandler;
            public static global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO>> AdditionalFeeNameGroupHandler;
            public static global::System.Action<GridColumnConfigurator<ClientGlassDTO>> ClearClient;
            public static global::System.Action<GridColumnConfigurator<TestSummary>> ClearFormItem;
            public static global::System.Action<GridColumnConfigurator<PatientModel2>> ClearPatient;
            public static global::System.Action<GridColumnConfigurator<PhysicianGlassDTO>> ClearPhysician;
            public static global::System.Action<GridColumnConfigurator<UnitGlassDTO>> ClearUnit;
            public static global::System.Action<GridColumnConfigurator<WorksheetGlassDTO>> ClearWorksheet;
            public static global::System.Action<GridColumnConfigurator<ClientGlassDTO>> ClientCodeSortAction;
            public static global::System.Action<GridColumnBuilder2<ClientGlassDTO, string>> ClientStatusKeyAction;
            public static global::System.Action<GridColumnBuilder2<ClientGlassDTO, string>> ClientStatusThenAction;
            public static global::System.Action<GridColumnConfigurator<TestSummary>> CodeSortAction;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeFirstNameCallback;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeFirstNameHandler;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeLastNameCaptionCallback;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeLastNameHandler;
            public static global::System.Action<GridColumnConfigurator<EmployeeGlassDTO>> EmployeeSortCallback;
            public static global::System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> EmployeeStatusCallback;
            public static global::System.Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianSortHandler;
            public static global::System.Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianStatusFilterHandler;
            public static global::System.Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianStatusHandler;
            public static global::System.Action<GridColumnConfigurator<PatientModel2>> ResetPatient;
            public static global::System.Action<GridColumnConfigurator<UnitGlassDTO>> ResetUnit;
            public static global::System.Action<GridColumnConfigurator<WorksheetGlassDTO>> ResetWorksheet;
            public static global::System.Action<GridColumnBuilder2<TestSummary, string>> SetFormLabel;
            public static global::System.Action<GridColumnBuilder2<TestSummary, string>> SetFormText;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientAddress;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, global::System.DateTime?>> SetPatientBirthDate;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientCode;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, global::System.DateTime?>> SetPatientCollectedDate;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientFax;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientMrn;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientPhone;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientRace;
            public static global::System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientSex;
            public static global::System.Action<GridColumnBuilder2<UnitGlassDTO, string>> SetUnitAddress;
            public static global::System.Action<GridColumnBuilder2<UnitGlassDTO, string>> SetUnitCode;
            public static global::System.Action<GridColumnBuilder2<UnitGlassDTO, string>> SetUnitName;
            public static global::System.Action<GridColumnBuilder2<UnitGlassDTO, string>> SetUnitPhone;
            public static global::System.Action<GridColumnBuilder2<WorksheetGlassDTO, string>> SetWorksheetCode;
            public static global::System.Action<GridColumnBuilder2<WorksheetGlassDTO, string>> SetWorksheetDate;
            public static global::System.Action<GridColumnBuilder2<WorksheetGlassDTO, string>> SetWorksheetName;
            public static global::System.Action<GridColumnBuilder2<WorksheetGlassDTO, string>> SetWorksheetStatus;
            /// <summary>
            /// Adds the NPI, last name and first name columns in that order, which sets their
            /// left-to-right order in the physician grid.
            /// </summary>
            internal void BuildPhysicianFilters(GridBinder<PhysicianDTO, PhysicianGlassDTO> binder)
            {
                // The second argument is the per-column builder callback, as
                // FilterWorksheetsByCodeAndName shows by passing delegates there. Passing null
                // keeps each column's default caption and width.
                binder
                    .AddColumn(c => c.NPI, null, null, null, null)
                    .AddColumn(c => c.LastName, null, null, null, null)
                    .AddColumn(c => c.FirstName, null, null, null, null);
            }

            /// <summary>
            /// Gives the worksheet query two sort passes, both descending. Each pass gets a
            /// configurator callback that chooses its columns.
            /// </summary>
            internal void SortWorksheetsByCode(IDtoQuery<WorksheetDTO, WorksheetGlassDTO> query)
            {
                // On the first call ResetWorksheet is null, so it is set to a delegate for
                // FilterWorksheetColumns, and ClearWorksheet is set to one for
                // AddWorksheetFilters. Later calls skip both assignments. Both configurators add
                // the same three columns.
                query
                    .OrderBy(ResetWorksheet ?? (ResetWorksheet = Instance.FilterWorksheetColumns), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClearWorksheet ?? (ClearWorksheet = Instance.AddWorksheetFilters), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Configurator for the primary sort. It adds Code, Name and StatusFormatted as
            /// editable columns, and only the status column gets a builder callback.
            /// </summary>
            internal void FilterWorksheetColumns(GridColumnConfigurator<WorksheetGlassDTO> columns)
            {
                // Each call passes false for both boolean parameters and Priority2.None. Code and
                // Name get no builder, so their captions stay at the default.
                columns
                    .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.StatusFormatted, SetWorksheetName ?? (SetWorksheetName = Instance.ConfigureWorksheetStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Builder for the status column of the primary sort. It sets a localized caption, then
            /// sizes the column to fit its content.
            /// </summary>
            internal void ConfigureWorksheetStatus(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                // Resource key 13842 is also the caption used by ConfigureWorksheetStatusFallback
                // and ConfigureEmployeeStatus, so the three status columns share the same text.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Configurator for the secondary sort. It matches FilterWorksheetColumns column for
            /// column, but its status builder is cached in SetWorksheetCode instead of
            /// SetWorksheetName.
            /// </summary>
            internal void AddWorksheetFilters(GridColumnConfigurator<WorksheetGlassDTO> columns)
            {
                // Because this chain has its own cached delegate, changing the status caption in
                // one configurator leaves the other unchanged. The two must be edited together to
                // keep them alike.
                columns
                    .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.StatusFormatted, SetWorksheetCode ?? (SetWorksheetCode = Instance.ConfigureWorksheetStatusFallback), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Does the same as ConfigureWorksheetStatus: the same caption key, then a best-fit
            /// width.
            /// </summary>
            internal void ConfigureWorksheetStatusFallback(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds the worksheet grid to two columns, Code then Name. Each has its own caption
            /// callback, cached in SetWorksheetDate and SetWorksheetStatus.
            /// </summary>
            internal void FilterWorksheetsByCodeAndName(GridBinder<WorksheetDTO, WorksheetGlassDTO> binder)
            {
                // Here the builder goes in the second argument of AddColumn, the slot
                // BuildPhysicianFilters leaves null. Each cached field is filled on the first
                // call.
                binder
                    .AddColumn(c => c.Code, SetWorksheetDate ?? (SetWorksheetDate = Instance.ApplyWorksheetCaption), null, null, null)
                    .AddColumn(c => c.Name, SetWorksheetStatus ?? (SetWorksheetStatus = Instance.ApplyWorksheetFooter), null, null, null);
            }

            /// <summary>
            /// Sets the caption of the worksheet Code column. The width is left unchanged, unlike
            /// the status builders.
            /// </summary>
            internal void ApplyWorksheetCaption(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Sets the caption of the worksheet Name column. Apart from the resource key, it
            /// matches ApplyWorksheetCaption.
            /// </summary>
            internal void ApplyWorksheetFooter(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Employee version of SortWorksheetsByCode: a descending primary sort followed by a
            /// descending secondary sort.
            /// </summary>
            internal void SortEmployees(IDtoQuery<EmployeeDto, EmployeeGlassDTO> query)
            {
                // EmployeeSortCallback is bound to FilterEmployeeColumns on Instance.
                // ClearEmployee is bound to BuildFilterCriteria without an Instance qualifier, so
                // it is resolved against the object that runs this call.
                query
                    .OrderBy(EmployeeSortCallback ?? (EmployeeSortCallback = Instance.FilterEmployeeColumns), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClearEmployee ?? (ClearEmployee = BuildFilterCriteria), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds LastName, FirstName and StatusFormatted. Each has its own caption builder,
            /// unlike the worksheet configurators, which leave Code and Name uncaptioned.
            /// </summary>
            internal void FilterEmployeeColumns(GridColumnConfigurator<EmployeeGlassDTO> columns)
            {
                // Last name comes before first name, so the employee grid lists surname first. The
                // three builder fields fill on the first call.
                columns
                    .AddEditableColumn(c => c.LastName, EmployeeLastNameCaptionCallback ?? (EmployeeLastNameCaptionCallback = Instance.ApplyEmployeeLastNameCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.FirstName, EmployeeFirstNameCallback ?? (EmployeeFirstNameCallback = Instance.ApplyEmployeeFirstNameCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.StatusFormatted, EmployeeStatusCallback ?? (EmployeeStatusCallback = Instance.ConfigureEmployeeStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Gives the employee LastName column its localized caption, with no width change.
            /// </summary>
            internal void ApplyEmployeeLastNameCaption(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            /// <summary>
            /// Gives the employee FirstName column its localized caption, with no width change.
            /// </summary>
            internal void ApplyEmployeeFirstNameCaption(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Status builder for employees. It uses the same caption key as the worksheet status
            /// columns.
            /// </summary>
            internal void ConfigureEmployeeStatus(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                // FitToBestWidth runs after WithCaption on the returned builder, so both settings
                // apply to the same column.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
