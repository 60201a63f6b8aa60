/*
 * Configures the two grids of the clinical numeric range form: one editor shows the upper normal
 * and critical limits, the other the lower limits, and each is filtered by a source predicate
 * built by the owning form. Each Configure method hooks the owner's save, change, load and
 * validation handlers onto an editor, then registers an Apply method that runs when that editor's
 * grid loads. The Apply method sets the source filter and adds six columns, formatting the decimal
 * ones with this handler's precision. Column callbacks are cached in static fields shared by every
 * form instance, while grid-loaded callbacks are cached per handler instance.
 */
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ClinicalRangeNumericForm : EntityEditForm
    {
        private sealed partial class ColumnHandlers
        {
            /// <summary>
            /// Holds the grid-loaded callback for ConfigureGridColumns. It stays null until that
            /// method first runs, and the same delegate is reused on later configuration.
            /// </summary>
            public global::System.Action<EntityGridController<ClinicalRangeNumericDTO, ClinicalRangeNumericGrid>> ApplyDefaultsAction;
            public global::System.Action<EntityGridController<ClinicalRangeNumericDTO, ClinicalRangeNumericGrid>> ApplyFinalAction;
            /// <summary>
            /// Plays the same caching role as ApplyDefaultsAction, but for ConfigureDetailColumns
            /// and ApplyDetailFilters.
            /// </summary>
            public global::System.Action<EntityGridController<ClinicalRangeNumericDTO, ClinicalRangeNumericGrid>> ApplyInitialAction;
            /// <summary>
            /// Must be assigned before any Configure or Apply method is called, because each one
            /// dereferences it for the comment button, the handlers and the filter builders. A null
            /// owner makes those calls throw NullReferenceException.
            /// </summary>
            public ClinicalRangeNumericForm Owner;
            /// <summary>
            /// FormatDecimal reads this on every call, so a change after the grid loads affects
            /// only cells formatted afterwards.
            /// </summary>
            public int DecimalPlaces;

            /// <summary>
            /// Shows a range value in the grid rounded to the form's precision.
            /// </summary>
            internal string FormatDecimal(decimal? value)
            {
                // A null range value is passed unchanged to the static helper, which decides how
                // an empty limit is shown.
                return ClinicalRangeNumericForm.FormatDecimal(value, DecimalPlaces);
            }

            /// <summary>
            /// Differs from ConfigureDetailColumns only in the grid-loaded callback. Here it is
            /// ApplyGridFilters, which builds the maximum-limit view.
            /// </summary>
            internal void ConfigureGridColumns(
                EntityEditor2<ClinicalRangeNumericDTO, ClinicalRangeNumericDetails, ClinicalRangeNumericGrid> editor
            )
            {
                // The hooks are chained exactly as in ConfigureDetailColumns, so both editors
                // react the same way to save, edit, load and validation. When adding a hook, keep
                // the two chains in step.
                editor
                    .AddNewControls(new Control[] { Owner.commentButton })
                    .AddSaved(Owner.ShowDetails)
                    .AddValueChanged(Owner.CopyToDetails)
                    .AddLoaded(Owner.ValidateDetails)
                    .AddValidating(Owner.ClearInputs, true)
                    .AddPredicate(Owner.BuildDetailsTestFilter)
                    .AddGridLoaded(
                        ApplyDefaultsAction ?? (ApplyDefaultsAction = ApplyGridFilters)
                    )
                ;
            }

            internal void ApplyGridFilters(
                EntityGridController<ClinicalRangeNumericDTO, ClinicalRangeNumericGrid> grid
            )
            {
                // The source filter is set before any column is added. Columns are added in this
                // order: age range, maximum normal, maximum critical, unit, effective date,
                // status. Only the two limit columns use FormatDecimal, and the trailing arguments
                // are the same for every column.
                grid
                    .WithSourceFilter(Owner.BuildMultiTypeFilter())
                    .AddColumn(
                        row => row.AgeRange,
                        DelegateCache.HideIdColumnAction
                            ?? (DelegateCache.HideIdColumnAction = HideLeadingColumn),
                        null, null, null, false, Priority2.None, null, false
                    )
                    .AddColumn(
                        row => row.MaxNormal,
                        null, null, FormatDecimal, null, false, Priority2.None, null, false
                    )
                    .AddColumn(
                        row => row.MaxCritical,
                        null, null, FormatDecimal, null, false, Priority2.None, null, false
                    )
                    .AddColumn(
                        row => row.MeasuringUnit,
                        DelegateCache.ConfigureColumnsAction
                            ?? (DelegateCache.ConfigureColumnsAction = DisableColumnSorting),
                        null, null, null, false, Priority2.None, null, false
                    )
                    .AddColumn(
                        row => row.EffectiveDate,
                        null, null,
                        DelegateCache.FormatDateFunc
                            ?? (DelegateCache.FormatDateFunc = FormatShortDate),
                        null, false, Priority2.None, null, false
                    )
                    .AddColumn(
                        row => row.StatusFormatted,
                        DelegateCache.HideLeadingColumnAction
                            ?? (DelegateCache.HideLeadingColumnAction = ConfigureNumericGrid),
                        null, null, null, false, Priority2.None, null, false
                    )
                ;
            }

            /// <summary>
            /// Counterpart of ConfigureGridColumns whose grid-loaded callback is
            /// ApplyDetailFilters, which builds the minimum-limit view.
            /// </summary>
            internal void ConfigureDetailColumns(
                EntityEditor2<ClinicalRangeNumericDTO, ClinicalRangeNumericDetails, ClinicalRangeNumericGrid> editor
            )
            {
                editor
                    .AddNewControls(new Control[] { Owner.commentButton })
                    .AddSaved(Owner.ShowDetails)
                    .AddValueChanged(Owner.CopyToDetails)
                    .AddLoaded(Owner.ValidateDetails)
                    .AddValidating(Owner.ClearInputs, true)
                    .AddPredicate(Owner.BuildDetailsTestFilter)
                    .AddGridLoaded(
                        ApplyInitialAction ?? (ApplyInitialAction = ApplyDetailFilters)
                    )
                ;
            }

            /// <summary>
            /// Mirrors ApplyGridFilters column for column, except that the source filter comes from
            /// BuildRangeTypeFilter and the two decimal columns are MinNormal and MinCritical
            /// instead of the maxima.
            /// </summary>
            internal void ApplyDetailFilters(
                EntityGridController<ClinicalRangeNumericDTO, ClinicalRangeNumericGrid> grid
            )
            {
                // The age range, unit and status columns get their own cached configuration
                // callbacks, separate from those in ApplyGridFilters. The date column uses
                // FormatShortDateText rather than FormatShortDate.
                grid
                    .WithSourceFilter(Owner.BuildRangeTypeFilter())
                    .AddColumn(
                        row => row.AgeRange,
                        DelegateCache.ResetSortAction
                            ?? (DelegateCache.ResetSortAction = HideDisplayedColumn),
                        null, null, null, false, Priority2.None, null, false
                    )
                    .AddColumn(
                        row => row.MinNormal,
                        null, null, FormatDecimal, null, false, Priority2.None, null, false
                    )
                    .AddColumn(
                        row => row.MinCritical,
                        null, null, FormatDecimal, null, false, Priority2.None, null, false
                    )
                    .AddColumn(
                        row => row.MeasuringUnit,
                        DelegateCache.ClearSortAction
                            ?? (DelegateCache.ClearSortAction = DisableSortingForRange),
                        null, null, null, false, Priority2.None, null, false
                    )
                    .AddColumn(
                        row => row.EffectiveDate,
                        null, null,
                        DelegateCache.FormatShortDateFunc
                            ?? (DelegateCache.FormatShortDateFunc = FormatShortDateText),
                        null, false, Priority2.None, null, false
                    )
                    .AddColumn(
                        row => row.StatusFormatted,
                        DelegateCache.HideCommentColumnAction
                            ?? (DelegateCache.HideCommentColumnAction = ConfigureNumericGridWidth),
                        null, null, null, false, Priority2.None, null, false
                    )
                ;
            }
        }

        /// <summary>
        /// Because these fields are static, each delegate is created by the first grid load of any
        /// form instance and then reused by every later one. The null-coalescing assignment at each
        /// use site fills a field only while it is still null.
        /// </summary>
        private static class DelegateCache
        {
            public static global::System.Action<GridColumnBuilder2<ClinicalRangeNumericGrid, string>> ClearSortAction;
            public static global::System.Action<GridColumnBuilder2<ClinicalRangeNumericGrid, string>> ConfigureColumnsAction;
            /// <summary>
            /// Used only by the EffectiveDate column in ApplyGridFilters. FormatShortDateFunc
            /// serves the same column in ApplyDetailFilters.
            /// </summary>
            public static global::System.Func<global::System.DateTime, string> FormatDateFunc;
            public static global::System.Func<global::System.DateTime, string> FormatShortDateFunc;
            public static global::System.Action<GridColumnBuilder2<ClinicalRangeNumericGrid, string>> HideCommentColumnAction;
            /// <summary>
            /// Holds the age range column callback for ApplyGridFilters. ResetSortAction holds the
            /// age range column callback for ApplyDetailFilters.
            /// </summary>
            public static global::System.Action<GridColumnBuilder2<ClinicalRangeNumericGrid, string>> HideIdColumnAction;
            public static global::System.Action<GridColumnBuilder2<ClinicalRangeNumericGrid, string>> HideLeadingColumnAction;
            public static global::System.Action<GridColumnBuilder2<ClinicalRangeNumericGrid, string>> ResetSortAction;
        }
    }
}
