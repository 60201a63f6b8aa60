/*
 * Lazily builds and caches the column-setup callbacks that several employee grids share, and
 * applies them. Each Apply method adds LastName and FirstName columns, plus StatusFormatted in the
 * configurator variants, and passes a callback that only sets the column caption from
 * ResourceStrings.GetString2; the status callbacks also call FitToBestWidth. Every callback is
 * stored in a static field the first time it is needed and reused on later calls. ApplySortOrder
 * ties this together by passing ApplyQuaternaryFilters, itself one of the cached callbacks, as the
 * primary sort callback.
 */
using DevExpress.Data;

using LIS.Express.ViewModels.Employees;

using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate slots shared by every call. Each is null until the Apply method that
            /// uses it first runs, and is assigned once. The status slots are numbered one step
            /// behind the methods: StatusFilterTertiary holds ResetStatusCriteriaQuaternary.
            /// </summary>
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> FirstNameFilterPrimary;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> FirstNameFilterQuaternary;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> FirstNameFilterSecondary;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> FirstNameFilterTertiary;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> LastNameFilterPrimary;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> LastNameFilterQuaternary;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> LastNameFilterSecondary;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> LastNameFilterTertiary;
            public static System.Action<GridColumnConfigurator<EmployeeGlassDTO>> SortCallbackPrimary;
            public static System.Action<GridColumnConfigurator<EmployeeGlassDTO>> SortCallbackSecondary;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> StatusFilterPrimary;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> StatusFilterSecondary;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> StatusFilterTertiary;
            /// <summary>
            /// Chains three editable columns onto the configurator: LastName, then FirstName, then
            /// StatusFormatted. Each editable column in this file passes the same fixed options
            /// (null, false and Priority2.None), so only the callback differs.
            /// </summary>
            internal void ApplyNameAndStatusFilters(GridColumnConfigurator<EmployeeGlassDTO> configurator)
            {
                // On the first call LastNameFilterPrimary is null, so ?? stores
                // Instance.ClearLastNameCriteria in it and passes that delegate. On a second call
                // the field is already set, and the same delegate is passed again without a new
                // allocation.
                configurator
                    .AddEditableColumn(f => f.LastName,
                        LastNameFilterPrimary ?? (LastNameFilterPrimary = Instance.ClearLastNameCriteria),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.FirstName,
                        FirstNameFilterPrimary ?? (FirstNameFilterPrimary = Instance.ReadFirstNameCriteria),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.StatusFormatted,
                        StatusFilterPrimary ?? (StatusFilterPrimary = Instance.ResetStatusCriteria),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the caption, looked up through ResourceStrings.GetString2 so it follows the string
            /// table.
            /// </summary>
            internal void ClearLastNameCriteria(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            /// <summary>
            /// Sets only the FirstName caption. It uses the same string id as the other FirstName
            /// callbacks.
            /// </summary>
            internal void ReadFirstNameCriteria(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Sets the caption on the builder, then calls FitToBestWidth on the builder that
            /// WithCaption returns.
            /// </summary>
            internal void ResetStatusCriteria(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Builds the same three columns as ApplyNameAndStatusFilters, with the same captions.
            /// It fills its own Secondary slots instead, so the two configurations keep separate
            /// cached delegates.
            /// </summary>
            internal void ApplySecondaryFilters(GridColumnConfigurator<EmployeeGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(f => f.LastName,
                        LastNameFilterSecondary ?? (LastNameFilterSecondary = Instance.ClearLastNameCriteriaSecondary),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.FirstName,
                        FirstNameFilterSecondary ?? (FirstNameFilterSecondary = Instance.ReadFirstNameCriteriaSecondary),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.StatusFormatted,
                        StatusFilterSecondary ?? (StatusFilterSecondary = Instance.ResetStatusCriteriaSecondary),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same string id as ClearLastNameCriteria, so both configurations get
            /// identical LastName captions.
            /// </summary>
            internal void ClearLastNameCriteriaSecondary(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ReadFirstNameCriteriaSecondary(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Does the same as ResetStatusCriteria: sets the caption and fits the column width.
            /// </summary>
            internal void ResetStatusCriteriaSecondary(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds EmployeeDto data to EmployeeGlassDTO columns through AddColumn, not
            /// AddEditableColumn. It adds only the LastName and FirstName columns, with no status
            /// column, and passes three trailing nulls.
            /// </summary>
            internal void ApplyTertiaryFilters(GridBinder<EmployeeDto, EmployeeGlassDTO> binder)
            {
                binder
                    .AddColumn(f => f.LastName,
                        LastNameFilterTertiary ?? (LastNameFilterTertiary = Instance.ClearLastNameCriteriaTertiary),
                        null, null, null)
                    .AddColumn(f => f.FirstName,
                        FirstNameFilterTertiary ?? (FirstNameFilterTertiary = Instance.ReadFirstNameCriteriaTertiary),
                        null, null, null);
            }

            /// <summary>
            /// Gives the binder's LastName column the same caption as the configurator variants.
            /// </summary>
            internal void ClearLastNameCriteriaTertiary(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ReadFirstNameCriteriaTertiary(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Sorts descending using ApplyQuaternaryFilters as the OrderBy callback. ThenOrderBy
            /// is chained on that result with SortEmployeeGlassRows, also descending. Both
            /// delegates are cached in the SortCallback slots on first use.
            /// </summary>
            internal void ApplySortOrder(IDtoQuery<EmployeeDto, EmployeeGlassDTO> query)
            {
                query
                    .OrderBy(SortCallbackPrimary ?? (SortCallbackPrimary = Instance.ApplyQuaternaryFilters), ColumnSortOrder.Descending)
                    .ThenOrderBy(SortCallbackSecondary ?? (SortCallbackSecondary = Instance.SortEmployeeGlassRows), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Runs as the primary sort callback from ApplySortOrder, and adds the same three
            /// editable columns. Its status callback is cached in StatusFilterTertiary, not in a
            /// quaternary slot.
            /// </summary>
            internal void ApplyQuaternaryFilters(GridColumnConfigurator<EmployeeGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(f => f.LastName,
                        LastNameFilterQuaternary ?? (LastNameFilterQuaternary = Instance.ClearLastNameCriteriaQuaternary),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.FirstName,
                        FirstNameFilterQuaternary ?? (FirstNameFilterQuaternary = Instance.ReadFirstNameCriteriaQuaternary),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(f => f.StatusFormatted,
                        StatusFilterTertiary ?? (StatusFilterTertiary = Instance.ResetStatusCriteriaQuaternary),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same caption id as every other LastName callback here.
            /// </summary>
            internal void ClearLastNameCriteriaQuaternary(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ReadFirstNameCriteriaQuaternary(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Matches the other status callbacks: it sets the caption, then calls FitToBestWidth.
            /// </summary>
            internal void ResetStatusCriteriaQuaternary(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
