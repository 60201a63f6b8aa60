/*
 * Builds the column layout of the microbiology results grid on the review and release form.
 * BuildResultFilters adds one column for each OrderMicrobiologyResultDTO property, and each column
 * gets a private setter that sets its caption from a resource string. Some setters also set
 * visibility, width, alignment, focus or filtering.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// Each AddTextColumn returns the builder, so columns appear in chain order. The three bool
        /// columns and Status pass a display converter as the fourth argument, and only the bool
        /// columns use Priority2.Urgent.
        /// </summary>
        private void BuildResultFilters(GridColumnBuilder5<OrderMicrobiologyResultDTO> builder)
        {
            GridColumnBuilder5<OrderMicrobiologyResultDTO> c = builder;
            // The hidden Id column still drives the default sort, so rows with Ids 5, 9 and 7 are
            // listed as 9, 7, 5.
            c.AddTextColumn<int>(x => x.Id, SortMicrobiologyByOrderId, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.TestCode, GetMicroTestNameColumn, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.TestName, SetMicroTestNameColumnWidth, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.Organism, null, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.Quantity, GetMicroResultValueColumn, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.Flag, HideMicroUnitColumn, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<bool>(x => x.HaveSensitivity, ConfigureMicroReviewedColumn, null, GetYesNoText, null, null, false, Priority2.Urgent, null, false)
             .AddTextColumn<string>(x => x.CollectionSiteFormatted, GetMicroReferenceRangeColumn, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<bool>(x => x.Reviewed, SetMicroReviewedColumnReadOnly, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
             .AddTextColumn<bool>(x => x.Released, SetMicroReleasedColumnReadOnly, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
             .AddTextColumn<TestStatus>(x => x.Status, ConfigureMicroStatusColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.OrderCode, HideMicroLabelColumn, null, null, null, null, false, Priority2.None, null, false);
        }

        // Column setters of the microbiology grid: the captions are those the results grid
        // (DelegateCache.Columns) and the transmitter's microbiology grid give the same columns.
        private void SortMicrobiologyByOrderId(GridColumnBuilder2<OrderMicrobiologyResultDTO, int> column) =>
            column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);

        /// <summary>
        /// Used for the TestCode column, which gets only a caption.
        /// </summary>
        private void GetMicroTestNameColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column) =>
            column.WithCaption(ResourceStrings.GetString2(172419));

        /// <summary>
        /// Used for the TestName column, the only column given a fixed width (200); the others keep
        /// the grid's default width.
        /// </summary>
        private void SetMicroTestNameColumnWidth(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column) =>
            column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);

        private void GetMicroResultValueColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column) =>
            column.WithCaption(ResourceStrings.GetString2(396282));

        /// <summary>
        /// Used for the Flag column, which starts hidden.
        /// </summary>
        private void HideMicroUnitColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column) =>
            column.WithCaption(ResourceStrings.GetString2(145293)).WithVisible(false);

        /// <summary>
        /// Used for HaveSensitivity: centres header and cells and turns off both the auto-filter
        /// row entry and column filtering.
        /// </summary>
        private void ConfigureMicroReviewedColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, bool> column) =>
            column.WithCaption(ResourceStrings.GetString2(249879)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center).WithAutoFilter(false).WithAllowFilter(false);

        private void GetMicroReferenceRangeColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column) =>
            column.WithCaption(ResourceStrings.GetString2(249735));

        /// <summary>
        /// Used for Reviewed: disabling focus means its cells cannot take the cursor.
        /// </summary>
        private void SetMicroReviewedColumnReadOnly(GridColumnBuilder2<OrderMicrobiologyResultDTO, bool> column) =>
            column.WithCaption(ResourceStrings.GetString2(211449)).WithAllowFocus(false);

        /// <summary>
        /// Same focus rule as the Reviewed column, applied to Released.
        /// </summary>
        private void SetMicroReleasedColumnReadOnly(GridColumnBuilder2<OrderMicrobiologyResultDTO, bool> column) =>
            column.WithCaption(ResourceStrings.GetString2(213153)).WithAllowFocus(false);

        /// <summary>
        /// Status starts hidden. Unlike the Id column, it is not removed from customization, so its
        /// near alignment applies if it is shown.
        /// </summary>
        private void ConfigureMicroStatusColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, TestStatus> column) =>
            column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center).WithVisible(false);

        /// <summary>
        /// Used for OrderCode, which starts hidden.
        /// </summary>
        private void HideMicroLabelColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column) =>
            column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
    }
}
