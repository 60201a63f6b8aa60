/*
 * Builds the column sets and sort orders for the test-item and physician grids of the
 * autovalidation rule editor, using delegates that are created once and kept in static fields.
 * Each sorting method passes a query one column-configuration delegate and a sort direction per
 * level. Each configuration method adds the columns, and the last column gets a resource-string
 * caption through one more cached delegate. All cached delegates are bound to the shared Instance,
 * and once a field is set, later calls reuse the stored delegate instead of creating a new one.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Physicians;

namespace App.Billing
{
    internal partial class AutovalidationRuleEditor : GridForm
    {
        [Serializable]
        private sealed partial class FilterDelegates
        {
            /// <summary>
            /// Each of these public static fields starts out null. Those used below are filled on
            /// first use with a delegate bound to Instance, and after that the ?? assignment
            /// returns the stored delegate.
            /// </summary>
            public static Action<GridColumnBuilder2<TestItem, string>> CodeAscendingSortStep;
            public static Action<GridColumnConfigurator<TestItem>> CodeSortCriteria;
            public static Action<GridColumnBuilder2<TestItem, string>> NameAscendingSortStep;
            public static Action<GridColumnConfigurator<TestItem>> NameSortCriteria;
            public static Action<IDtoQuery2<TestItem>> CodeSortedSource;
            public static Action<GridConfigurator<TestItem>> CodeSortableSource;
            public static Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianNpiSortStep;
            public static Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianNpiSortCriteria;
            public static Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianNameSortStep;
            public static Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianNameSortCriteria;
            public static Action<IDtoQuery<PhysicianDTO, PhysicianGlassDTO>> PhysicianDtoSortedSource;
            public static Action<GridBinder<PhysicianDTO, PhysicianGlassDTO>> PhysicianDtoThenSortedSource;
            public static Action<GridColumnBuilder2<ClientGlassDTO, string>> ClientStatusSortHandler;
            public static Action<GridColumnConfigurator<ClientGlassDTO>> ClientSortHandler;
            public static Action<GridColumnBuilder2<ClientGlassDTO, string>> ClientNameSortHandler;
            public static Action<GridColumnConfigurator<ClientGlassDTO>> ClientGroupSortHandler;
            public static Action<IDtoQuery<ClientDTO, ClientGlassDTO>> ClientDtoSortedSource;
            public static Action<GridBinder<ClientDTO, ClientGlassDTO>> ClientDtoThenSortedSource;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeFilterCache;
            public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameFilterCache;
            public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameFilterCache;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthFilterCache;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientCodeThenSortStep;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientSortCriteria;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeSearchCache;
            public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameSearchCache;
            public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameSearchCache;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthSearchCache;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientCodeFinalSortStep;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientFinalSortCriteria;
            public static Action<IDtoQuery<PatientDTO, PatientModel2>> PatientDtoSortedSource;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeOrderCache;
            public static Action<GridColumnBuilder2<PatientModel2, string>> NameOrderCache;
            public static Action<GridBinder<PatientDTO, PatientModel2>> PatientDtoThenSortedSource;
            public static Func<ResultType, ResultTypeWrapper2> ResultTypeToSortResult;
            /// <summary>
            /// This is the single receiver for every cached delegate, created when the class is
            /// initialized, so all delegates point at one object rather than one per call.
            /// </summary>
            public static readonly FilterDelegates Instance = new FilterDelegates();

            /// <summary>
            /// Orders a test-item query in two descending levels: first by the columns from
            /// BuildCodeSortCriteria, then, through ThenSortBy, by the columns from
            /// BuildNameSortCriteria.
            /// </summary>
            internal void SortByCode(IDtoQuery2<TestItem> query)
            {
                // Both criteria delegates are created lazily, so from the second call on the query
                // receives the same delegate instances stored in CodeSortCriteria and
                // NameSortCriteria.
                query.SortBy(CodeSortCriteria ?? (CodeSortCriteria = new Action<GridColumnConfigurator<TestItem>>(Instance.BuildCodeSortCriteria)), ColumnSortOrder.Descending)
                    .ThenSortBy(NameSortCriteria ?? (NameSortCriteria = new Action<GridColumnConfigurator<TestItem>>(Instance.BuildNameSortCriteria)), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and ActiveDisplay as editable string columns, in that order. Only
            /// ActiveDisplay gets an extra configuration step, which sets its caption. Every other
            /// optional argument is left null, false or Priority2.None.
            /// </summary>
            internal void BuildCodeSortCriteria(GridColumnConfigurator<TestItem> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        CodeAscendingSortStep ?? (CodeAscendingSortStep = new Action<GridColumnBuilder2<TestItem, string>>(Instance.ApplyCodeAscendingSort)),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the ActiveDisplay column from the resource string with id 13842.
            /// </summary>
            internal void ApplyCodeAscendingSort(GridColumnBuilder2<TestItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same three columns as BuildCodeSortCriteria, but sends the ActiveDisplay
            /// caption through its own cached delegate, NameAscendingSortStep. As a result,
            /// changing one caption step leaves the other criteria untouched.
            /// </summary>
            internal void BuildNameSortCriteria(GridColumnConfigurator<TestItem> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        NameAscendingSortStep ?? (NameAscendingSortStep = new Action<GridColumnBuilder2<TestItem, string>>(Instance.ApplyNameAscendingSort)),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the same caption as ApplyCodeAscendingSort. The two methods are separate, so
            /// editing one does not change the other.
            /// </summary>
            internal void ApplyNameAscendingSort(GridColumnBuilder2<TestItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds only Code and Name, as plain columns through AddColumn on a GridConfigurator.
            /// There is no ActiveDisplay column and no caption step.
            /// </summary>
            internal void BuildCodeNameSort(GridConfigurator<TestItem> columns)
            {
                columns
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Orders a physician query descending by the NPI column set. It then applies a second
            /// descending level through ThenOrderBy, using the criteria delegate bound to
            /// SortPhysiciansByName.
            /// </summary>
            internal void SortPhysiciansByNpi(IDtoQuery<PhysicianDTO, PhysicianGlassDTO> query)
            {
                // The second-level delegate is cached in PhysicianNameSortCriteria. Once that
                // field holds a value, it is passed as is and SortPhysiciansByName is not bound
                // again.
                query.OrderBy(PhysicianNpiSortCriteria ?? (PhysicianNpiSortCriteria = new Action<GridColumnConfigurator<PhysicianGlassDTO>>(Instance.BuildPhysicianNpiSortCriteria)), ColumnSortOrder.Descending)
                    .ThenOrderBy(PhysicianNameSortCriteria ?? (PhysicianNameSortCriteria = new Action<GridColumnConfigurator<PhysicianGlassDTO>>(Instance.SortPhysiciansByName)), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds NPI, LastName, FirstName and StatusFormatted as editable string columns, in
            /// that order. Only StatusFormatted gets a configuration step,
            /// ApplyPhysicianStatusSort, which is cached in PhysicianNpiSortStep.
            /// </summary>
            internal void BuildPhysicianNpiSortCriteria(GridColumnConfigurator<PhysicianGlassDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        PhysicianNpiSortStep ?? (PhysicianNpiSortStep = new Action<GridColumnBuilder2<PhysicianGlassDTO, string>>(Instance.ApplyPhysicianStatusSort)),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Configures the StatusFormatted column of the physician grid.
            /// </summary>
            internal void ApplyPhysicianStatusSort(GridColumnBuilder2<PhysicianGlassDTO, string> column)
            {
                // Sets the caption from resource string 13842, then calls FitToBestWidth on the
                // builder that WithCaption returns, so both settings apply to this one column.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
