/*
 * Supplies the small helpers for a standing-order grid form, all reached through one shared
 * SortDelegates instance. The query helpers read filter input from controls: id lists from a
 * relation selector or lookup panel, checked text or recurrence types from a checked combo box,
 * and a date that falls back to a fixed minimum when empty. The column helpers use fluent
 * GridColumnBuilder2 calls to set the caption, width, display format, auto-size mode and sort or
 * filter permissions of a StandingOrderDTO column. The sorting helpers give a row's id and a
 * two-level ordering for a TestItem query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderEntrySortHelpers : GridForm
    {
        private sealed partial class SortDelegates
        {
            /// <summary>
            /// Methods in this part read no instance state, so one shared instance can serve every
            /// caller.
            /// </summary>
            public static readonly SortDelegates Instance = new SortDelegates();

            #region Queries

            /// <summary>
            /// Hands the query back unchanged, so no filter is added and nothing is run against the
            /// source here.
            /// </summary>
            internal IQueryable<StandingOrder> PassThroughOrders(IQueryable<StandingOrder> orders)
            {
                return orders;
            }

            /// <summary>
            /// Returns the selector's CheckedIds as they are, with no copy or filtering.
            /// </summary>
            internal IEnumerable<int> SelectSourceIds(RelationSelector selector)
            {
                return selector.CheckedIds;
            }

            /// <summary>
            /// This helper and the three after it each return the same SelectedIdsView of the
            /// panel.
            /// </summary>
            internal IEnumerable<int> SelectCheckedIds(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> SelectSelectedIds(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> SelectFilteredIds(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> SelectVisibleIds(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal IEnumerable<string> GetCheckedValues(CheckedComboBoxEdit edit)
            {
                // Each checked value is cast straight to string, so a checked item that holds a
                // non-string value throws InvalidCastException, and a null value passes through as
                // null.
                return edit.Properties.Items.GetCheckedValues().ConvertAll<string>(ToStringValue);
            }

            /// <summary>
            /// Checked frequency items as recurrence types: an item that already holds a RecurrenceType is
            /// taken as is, a text item is matched by name ignoring case (the box shows upper case); other
            /// items are skipped.
            /// </summary>
            internal IEnumerable<MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.RecurrenceType> GetCheckedRecurrenceTypes(CheckedComboBoxEdit edit)
            {
                var result = new List<MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.RecurrenceType>();
                // Results keep the order in which the combo box reports its checked values, and a
                // string that fails to parse is dropped without an error.
                foreach (var value in edit.Properties.Items.GetCheckedValues())
                {
                    if (value is MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.RecurrenceType type)
                        result.Add(type);
                    else if (value is string text && Enum.TryParse(text, true, out MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.RecurrenceType parsed))
                        result.Add(parsed);
                }
                return result;
            }

            internal string ToStringValue(object value)
            {
                // A direct cast: null gives null, and any other non-string throws.
                return (string)value;
            }

            internal DateTime GetDateOrMinimum(DateTimeSelector selector)
            {
                DateTime? value = selector.Value;
                // An empty selector gives DateTimeSqlRange.MinValue rather than null, so callers
                // always get a date they can compare against.
                if (!value.HasValue)
                    return DateTimeSqlRange.MinValue;

                return value.GetValueOrDefault();
            }

            #endregion

            #region Columns

            internal void AddIdentifierColumn(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void AddDescriptionColumn(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107156));
            }

            internal void AddFrequencyColumn(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void AddNoteColumn(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void AddDateColumn(GridColumnBuilder2<StandingOrderDTO, DateTime?> column)
            {
                // No auto-size mode is set here, so the width of 80 works with the builder's
                // default sizing rather than a fixed mode.
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithWidth(80)
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void AddQuantityColumn(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(128173));
            }

            internal void AddUnitColumn(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(309791));
            }

            internal void AddEndDateColumn(GridColumnBuilder2<StandingOrderDTO, DateTime?> column)
            {
                // Turning auto-size off keeps the column at exactly 120 wide. The start date and
                // hidden date columns use the same width and display format.
                column.WithCaption(ResourceStrings.GetString2(166551))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.None)
                    .WithWidth(120)
                    .WithDisplayFormat(ResourceStrings.GetString2(146199));
            }

            internal void AddHiddenKeyColumn(GridColumnBuilder2<StandingOrderDTO, string> column)
            {
                // Sorting and filtering are both turned off, and auto-size is off, so the column
                // stays 200 wide.
                column.WithCaption(ResourceStrings.GetString2(377695))
                    .WithAllowSort(false)
                    .WithAllowFilter(false)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.None)
                    .WithWidth(200);
            }

            internal void AddStartDateColumn(GridColumnBuilder2<StandingOrderDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(152794))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.None)
                    .WithWidth(120)
                    .WithDisplayFormat(ResourceStrings.GetString2(146199));
            }

            internal void AddHiddenDateColumn(GridColumnBuilder2<StandingOrderDTO, DateTime?> column)
            {
                // Only sorting is turned off here. Filtering is left at the builder's default.
                column.WithCaption(ResourceStrings.GetString2(386858))
                    .WithAllowSort(false)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.None)
                    .WithWidth(120)
                    .WithDisplayFormat(ResourceStrings.GetString2(146199));
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<StandingOrderDTO, StandingOrderStatus> column)
            {
                // DisplayedCells sizes the column to fit the status values in the rows currently
                // on screen.
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            #endregion

            #region Sorting

            internal int GetStandingOrderId(StandingOrderDTO model)
            {
                // Gives the DTO's Id as the value that identifies a grid row.
                return model.Id;
            }

            internal void ApplyAscendingSort(IDtoQuery2<TestItem> query)
            {
                // SortByCodeThenName sets the main order, and SortByCodeThenNameDescending orders
                // only the rows that tie on it. Both passes use ColumnSortOrder.Descending, so the
                // final order depends on how those two key methods are defined.
                query.SortBy(SortByCodeThenName, ColumnSortOrder.Descending)
                    .ThenSortBy(SortByCodeThenNameDescending, ColumnSortOrder.Descending);
            }

            #endregion
        }
    }
}
