/*
 * Holds the callbacks that configure the order requisition grid and its results grid: column setup
 * actions, row predicates, a row color and key and child accessors. ApplyColumnFilters hands the
 * column setup methods to a GridColumnBuilder5 chain, and the other members take a DTO and return
 * a flag, color, id or collection. The class has no fields, so the shared Instance keeps no state
 * between calls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderRequisitionForm : ScannerForm
    {
        private sealed partial class ColumnSetupHandlers
        {
            /// <summary>
            /// Since every method reads only its argument, one shared instance is enough for all
            /// method groups taken from it.
            /// </summary>
            public static readonly ColumnSetupHandlers Instance = new ColumnSetupHandlers();

            /// <summary>
            /// Adds eight text columns by chaining AddTextColumn calls; each call returns the
            /// builder for the next one. The second argument is the per-column setup method defined
            /// below, and the trailing arguments are passed as null, false and Priority2.None for
            /// every column.
            /// </summary>
            internal void ApplyColumnFilters(GridColumnBuilder5<OrderRequisitionDTO> builder)
            {
                builder.AddTextColumn(dto => dto.Id, SortByIdDescending, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Code, AutoSizeCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.LastName, SetupLastNameColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.FirstName, SetupFirstNameColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Client, SetupClientColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Unit, SetupUnitColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.TestDisplay, AutoSizeTestDisplayColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.StatusFormatted, SetupStatusColumn, null, null, null, null, false, Priority2.None, null, false);
            }

            /// <summary>
            /// Hides the Id column and keeps it out of customization, but still sorts on it
            /// descending, so rows with ids 5, 12 and 9 appear as 12, 9, 5.
            /// </summary>
            internal void SortByIdDescending(GridColumnBuilder2<OrderRequisitionDTO, int> column)
            {
                column.WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// DisplayedCells sizes the column to fit the cells currently on screen, not every row.
            /// </summary>
            internal void AutoSizeCodeColumn(GridColumnBuilder2<OrderRequisitionDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void SetupLastNameColumn(GridColumnBuilder2<OrderRequisitionDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetupFirstNameColumn(GridColumnBuilder2<OrderRequisitionDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void SetupClientColumn(GridColumnBuilder2<OrderRequisitionDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            /// <summary>
            /// This is the one requisition column given no caption here; it gets only a fixed width
            /// of 80.
            /// </summary>
            internal void SetupUnitColumn(GridColumnBuilder2<OrderRequisitionDTO, string> column)
            {
                column.WithWidth(80);
            }

            /// <summary>
            /// The test display column cannot be filtered or sorted, even though it is sized like
            /// the Code column.
            /// </summary>
            internal void AutoSizeTestDisplayColumn(GridColumnBuilder2<OrderRequisitionDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithAllowFilter(false).WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void SetupStatusColumn(GridColumnBuilder2<OrderRequisitionDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Always returns true, so no requisition is ever excluded.
            /// </summary>
            internal bool AllowAllRequisitions(OrderRequisitionDTO dto)
            {
                return true;
            }

            /// <summary>
            /// IsNotRequisition2 and IsRequisition are exact complements, so for any dto exactly
            /// one of them is true.
            /// </summary>
            internal bool IsNotRequisition2(OrderRequisitionDTO dto)
            {
                return !dto.IsRequisition;
            }

            internal bool IsRequisition(OrderRequisitionDTO dto)
            {
                return dto.IsRequisition;
            }

            /// <summary>
            /// The callbacks from here down serve the results grid; this one uses the same caption
            /// id and sizing as the Code column.
            /// </summary>
            internal void AutoSizeResultCodeColumn(GridColumnBuilder2<OrderRequisitionResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void AutoSizeResultDisplayedColumn(GridColumnBuilder2<OrderRequisitionResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void FillResultColumn(GridColumnBuilder2<OrderRequisitionResultDTO, string> column)
            {
                // Fill mode lets this column take the width the auto-sized columns leave over.
                column.WithCaption(ResourceStrings.GetString2(6776)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            /// <summary>
            /// The bool column is hidden and kept out of customization, so it is never shown.
            /// </summary>
            internal void ConfigureBoolResultColumn(GridColumnBuilder2<OrderRequisitionResultDTO, bool> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Uses the same caption id as the requisition status column, with near horizontal and
            /// center vertical alignment for both header and cells.
            /// </summary>
            internal void AlignTestStatusColumn(GridColumnBuilder2<OrderRequisitionResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            internal bool IsAssociated(OrderRequisitionResultDTO result)
            {
                return result.Associated;
            }

            /// <summary>
            /// Returns LightSkyBlue whatever the result is, so any choice of which rows to color
            /// has to come from a predicate such as IsAssociated.
            /// </summary>
            internal Color GetAssociatedRowColor(OrderRequisitionResultDTO result)
            {
                return Color.LightSkyBlue;
            }

            /// <summary>
            /// Always returns true, so no result is ever excluded.
            /// </summary>
            internal bool AllowAllResults(OrderRequisitionResultDTO result)
            {
                return true;
            }

            internal bool ShowWhenAssociated(OrderRequisitionResultDTO result)
            {
                return result.Associated;
            }

            /// <summary>
            /// HideWhenAssociated returns the opposite of ShowWhenAssociated, so for any result
            /// exactly one of them is true.
            /// </summary>
            internal bool HideWhenAssociated(OrderRequisitionResultDTO result)
            {
                return !result.Associated;
            }

            /// <summary>
            /// Edit and delete both depend only on Associated, so a result that is not associated
            /// fails both checks.
            /// </summary>
            internal bool CanEditWhenAssociated(OrderRequisitionResultDTO result)
            {
                return result.Associated;
            }

            internal bool CanDeleteWhenAssociated(OrderRequisitionResultDTO result)
            {
                return result.Associated;
            }

            internal int GetOwnerId(OrderRequisitionResultDTO result)
            {
                return result.OwnerId;
            }

            internal int GetRequisitionId(OrderRequisitionDTO dto)
            {
                return dto.Id;
            }

            /// <summary>
            /// Returns dto.Results as it stands, with no filtering or copy made here.
            /// </summary>
            internal IEnumerable<OrderRequisitionResultDTO> GetResults(OrderRequisitionDTO dto)
            {
                return dto.Results;
            }

            /// <summary>
            /// Returns false for Panel and Profile and true for every other TestType. For example,
            /// Panel skips the outer branch and returns false, while a non-Panel, non-Profile type
            /// returns !(false), which is true.
            /// </summary>
            internal bool IsSelectableTestType(OrderRequisitionResultDTO result)
            {
                if (result.TestType != TestType.Panel)
                {
                    return !(result.TestType == TestType.Profile);
                }
                return false;
            }
        }
    }
}
