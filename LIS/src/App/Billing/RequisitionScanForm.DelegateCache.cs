/*
 * Holds one shared instance plus static delegate fields that cache the column setups, value
 * selectors and mappings the requisition scan form hands to its grid builders and queries. Each
 * instance method either reads one value from a RequisitionSummary or configures one grid column
 * through fluent With calls, with captions looked up in ResourceStrings by numeric key. Static
 * fields without an initializer start null. Of these, the fee-grid methods fill FeeSortApplier,
 * FeeFilterApplier and FeeDisplayColumnSetup on first use with the null-coalescing assignment
 * pattern, so later calls reuse the same delegate instead of allocating a new one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;

using LIS.Express.Forms.Orders.ViewModels;

using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.LIS.Zebra.Thermal;

namespace App.Billing
{
    internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate slots, one per callback, shared by every form instance; apart from
            /// the three fee slots named above, nothing in this class assigns them, so a reader
            /// must allow for null.
            /// </summary>
            public static Func<RequisitionSummary, int> IdSelector;
            public static Action<GridColumnBuilder2<RequisitionSummary, int>> IdColumnSort;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> NameColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> CodeColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, DateTime?>> DateColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> TitleColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> NoteColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> StatusColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, DateTime?>> ExpiryColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> LabelColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> DescriptionColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> PayerColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> ReferenceColumnSetup;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> OwnerColumnSetup;
            public static Func<RequisitionSummary, string> CodeSelector;
            public static Action<GridColumnBuilder2<RequisitionSummary, string>> RegionColumnSetup;
            public static Func<RequisitionSummary, bool> IsActiveSelector;
            public static Func<RequisitionSummary, Color> StatusColorSelector;
            public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> FeeDisplayColumnSetup;
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> FeeSortApplier;
            public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> AdditionalFeeCodeSetter;
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> FeeFilterApplier;
            public static Action<IDtoQuery2<AditionalFeeDTO>> FeeGroupSorter;
            public static Action<GridConfigurator<AditionalFeeDTO>> FeeGroupFilter;
            public static Action<GridColumnBuilder2<TravelFeeDTO, string>> TravelFeeColumnSetup;
            public static Func<TravelFeeDTO, TravelFeeVM> TravelFeeToViewModel;
            public static Action<GridBuilder<TravelFeeVM>> TravelFeeSorter;
            public static Func<RequisitionSummary, int> OrderIdSelector;
            public static Func<RequisitionToOrderDTO, bool> RequisitionIsConvertible;
            public static Func<RequisitionToOrderDTO, int> RequisitionOrderKey;
            public static Func<PayerCommentsDTO, string> PayerCommentText;
            public static Func<RequisitionSummary, bool> IsSelectedSelector;
            public static Func<TravelFeeVM, bool> TravelFeeIsValid;
            public static Func<RequisitionSummary, bool> IsLockedSelector;
            public static Func<RequisitionSummary, int> SortOrderSelector;
            public static Func<RequisitionSummary, int> QuantitySelector;
            public static Func<AditionalFeeDTO, M2MBillingAdditionalFeeOrderDTO> AdditionalFeeToOrder;
            public static Func<TravelFeeVM, M2MBillingTravelFeeOrderDTO> TravelFeeToOrder;
            public static Func<RequisitionSummary, int> PrioritySelector;
            public static Func<RequisitionSummary, bool> IsBillableSelector;
            public static Func<RequisitionSummary, bool> IsPrintedSelector;
            public static Func<RequisitionSummary, bool> IsPaidSelector;
            public static Func<RequisitionSummary, int> LineCountSelector;
            public static Func<RequisitionSummary, int> PageCountSelector;
            public static Func<ZebraLabel<ZebraOrderDataFieldSet>, string> ZebraLabelText;
            public static Func<KeyValuePair<int, string>, string> KeyValueTextSelector;

            /// <summary>
            /// The one shared instance; the class keeps no per-instance fields, so this single
            /// object can back every delegate stored in the static slots.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Key selector returning the summary's Id; like the other selectors here it
            /// dereferences the argument directly, so a null summary throws NullReferenceException.
            /// </summary>
            internal int GetId(RequisitionSummary summary)
            {
                return summary.Id;
            }

            /// <summary>
            /// The Id column is hidden and cannot take focus, yet it keeps a descending sort order,
            /// so rows are ordered by Id from highest down (Ids 7, 12, 3 list as 12, 7, 3) without
            /// the Id being shown.
            /// </summary>
            internal void SortIdColumn(GridColumnBuilder2<RequisitionSummary, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514))
                    .WithAllowFocus(false)
                    .WithVisible(false)
                    .WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sizes the column to its displayed cells and turns off user sorting on it.
            /// </summary>
            internal void ConfigureNameColumn(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(402891))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                    .WithAllowSort(false);
            }

            /// <summary>
            /// Same auto-size mode as the name column, but sorting is left at the builder's
            /// default.
            /// </summary>
            internal void SizeCodeColumn(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(146692))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// No caption is set here, so the column keeps the header the builder gives it by
            /// default.
            /// </summary>
            internal void SizeDateColumn(GridColumnBuilder2<RequisitionSummary, DateTime?> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Caption-only setups: ReadTitleColumn, ReadNoteColumn and ReadStatusColumn differ
            /// only in the resource key.
            /// </summary>
            internal void ReadTitleColumn(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void ReadNoteColumn(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ReadStatusColumn(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// The display format string is also fetched by resource key instead of being written
            /// inline, so the date format follows the resource set.
            /// </summary>
            internal void ConfigureExpiryColumn(GridColumnBuilder2<RequisitionSummary, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Caption plus displayed-cells auto-size; sorting is left at the builder's default.
            /// </summary>
            internal void SizePayerColumn(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151094))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Despite its name, this leaves the column visible: it sets only caption, auto-size
            /// and no sorting. HideColumnByKey below does the same with a different caption key.
            /// </summary>
            internal void HideColumn(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107156))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                    .WithAllowSort(false);
            }

            internal void HideColumnByKey(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(394154))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                    .WithAllowSort(false);
            }

            /// <summary>
            /// Caption and no sorting only; width and sizing stay at the builder's defaults.
            /// </summary>
            internal void DisableColumnSorting(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281))
                    .WithAllowSort(false);
            }

            /// <summary>
            /// Pins the width at 50 and marks it fixed. The settings match ConfigureCodeColumn
            /// except for the caption key.
            /// </summary>
            internal void ConfigureColumnWidth(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(110036))
                    .WithAllowSort(false)
                    .WithWidth(50)
                    .WithFixedWidth();
            }

            /// <summary>
            /// Returns OrderEntryAlertText, whatever the method name suggests.
            /// </summary>
            internal string GetCode(RequisitionSummary summary)
            {
                return summary.OrderEntryAlertText;
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<RequisitionSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(357686))
                    .WithAllowSort(false)
                    .WithWidth(50)
                    .WithFixedWidth();
            }

            /// <summary>
            /// Compares CollectionDate against DateTime.Today, which is the local date at midnight.
            /// Any moment before today counts as overdue, while any time today does not. For
            /// example, yesterday 23:59 gives true and today 00:00 gives false. If CollectionDate
            /// is a nullable DateTime, a null value compares false.
            /// </summary>
            internal bool IsCollectionOverdue(RequisitionSummary summary)
            {
                return summary.CollectionDate < DateTime.Today;
            }

            /// <summary>
            /// Returns red for every summary, whatever its fields hold; the parameter exists only
            /// so the method fits the Func&lt;RequisitionSummary, Color&gt; shape of
            /// StatusColorSelector.
            /// </summary>
            internal Color GetOverdueColor(RequisitionSummary summary)
            {
                return Color.Red;
            }

            /// <summary>
            /// Sorts fees descending by the columns ApplyFeeColumnFilters declares, then descending
            /// by BuildAdditionalFeeFilter. Each delegate is created on the first call, bound to
            /// this instance and kept in its static field. Later calls, from any instance, reuse
            /// that stored delegate.
            /// </summary>
            internal void ConfigureFeeGroupSorting(IDtoQuery2<AditionalFeeDTO> query)
            {
                query.SortBy(FeeSortApplier ?? (FeeSortApplier = ApplyFeeColumnFilters), ColumnSortOrder.Descending)
                    .ThenSortBy(FeeFilterApplier ?? (FeeFilterApplier = BuildAdditionalFeeFilter), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and ActiveDisplay as editable columns, in that order. Only
            /// ActiveDisplay gets a setup callback, cached the same lazy way. The other two pass
            /// null, false and Priority2.None for every optional argument.
            /// </summary>
            internal void ApplyFeeColumnFilters(GridColumnConfigurator<AditionalFeeDTO> configurator)
            {
                configurator
                    .AddEditableColumn(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(fee => fee.ActiveDisplay,
                        FeeDisplayColumnSetup ?? (FeeDisplayColumnSetup = ConfigureActiveDisplayColumn),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the caption of the ActiveDisplay column; ApplyFeeColumnFilters stores this
            /// method in FeeDisplayColumnSetup the first time it runs.
            /// </summary>
            internal void ConfigureActiveDisplayColumn(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
