/*
 * Sets up grid columns for two row types, order rows and order-result rows, and holds a few checks
 * on result rows. Each configure method takes a typed column builder and chains calls on it that
 * set a caption from a numbered resource string, a width, visibility, a display format, alignment,
 * and whether sorting, filtering, auto-filtering or grouping is allowed. Column methods return
 * nothing, so a method's effect is only what it applies to the builder it was given. The shared
 * instance is the way in, and the methods shown read or write no instance state, so the order of
 * calls does not matter. The three bool methods all answer the same question: does a result carry
 * released-date text?
 */
namespace App.Billing {
internal partial class ReportTransmitter {
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// Built once during type initialisation and never reassigned. Calls from anywhere in the
        /// program land on this one object, which is harmless because no method shown keeps
        /// anything between calls.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

        /// <summary>
        /// Hidden id column that fixes the default order, newest id first, as the order grids of
        /// OrderResultGrid and OrderResultGridConfigurator set it.
        /// </summary>
        internal void ConfigureOrderIdColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO, int> column)
        {
            // Descending sort on an int column puts the largest value first, so rows with ids 40,
            // 41 and 39 appear as 41, 40, 39 until the user sorts by another column.
            // HideFromCustomization is chained after WithVisible(false), so the column stays out
            // of the ways the grid offers to show columns again.
            column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
        }

        internal void ConfigureOrderTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO, string> column)
        {
            // Caption plus a fixed width of 90. Filtering and sorting are left as the builder
            // already has them.
            column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
        }

        internal void LimitNumberLength(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO, string> column)
        {
            // Sets only the width, 80, and no caption, so the header text is whatever the builder
            // already carries for this column.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO,string> configured = column.WithWidth(80);
        }
        internal void FormatReleasedDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO, System.Nullable<System.DateTime>> column)
        {
            // Nullable date column with a caption and the shared date format resource. Every date
            // column in this file uses that same resource id for its display format, so changing
            // the resource string changes all of them together.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO,System.Nullable<System.DateTime>> configured = column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
        }
        internal void FormatDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO, System.DateTime> column)
        {
            // Non-nullable DateTime counterpart of the released-date method. It sets the shared
            // date format but no caption.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO,System.DateTime> configured = column.WithDisplayFormat(ResourceStrings.GetString2(13978));
        }
        internal void ConfigureDescriptionColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO, string> column)
        {
            // Sorting, filtering and auto-filter are all turned off. DisplayedCells is the Windows
            // Forms auto-size mode that fits the width to the header and the cells of the rows
            // currently on screen, so the width can change as the user scrolls.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(18281)).WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
        }
        internal void ConfigureCustomerColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO, string> column)
        {
            // Caption with sorting, filtering and auto-filter turned off. Calling
            // WithAllowSort(false) again at the end of the chain leaves the setting the same.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(17804)).WithAllowSort(false).WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false);
        }
        internal void ConfigureStatusTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO, string> column)
        {
            // Hidden by default, and unlike the id column it is not removed from customization. If
            // a user shows it, it still cannot be sorted or filtered.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(151094)).WithVisible(false).WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false);
        }
        internal void AlignOrderStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO,MIVITIX.Core.Shared.Enums.OrderStatus> column)
        {
            // Header and cells sit at the near edge horizontally and are centred vertically. Only
            // auto-filter is turned off, so sorting and ordinary filtering stay as the builder has
            // them.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO,MIVITIX.Core.Shared.Enums.OrderStatus> configured = column.WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center).WithAutoFilter(false);
        }
        internal void ConfigureShippedDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO,System.Nullable<System.DateTime>> column)
        {
            // No caption is set here, so the header text comes from whatever the builder already
            // holds. The column is hidden, uses the shared date format, and cannot be sorted or
            // filtered.
            column.WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false);
        }
        internal void SortResultNumberColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,int> column)
        {
            // Same hidden, descending, customization-hidden setup as the order id column, applied
            // to result rows so results also list the highest value first.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,int> configured = column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
        }
        internal void BindResultNameColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(172419));
        }
        internal void LimitResultNameLength(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> column)
        {
            // Caption plus a width of 200. LimitResultTitleLength and LimitResultSerialLength
            // apply the same caption resource and the same width.
            column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
        }
        internal void BindResultCodeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(249735));
        }
        internal void AlignTestStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,MIVITIX.Core.Shared.Enums.TestStatus> column)
        {
            // HorzAlignment.Near with VertAlignment.Center. The caption comes from the same
            // resource the other test-status methods use.
            column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center);
        }
        internal void ConfigureResultNotesColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> column)
        {
            // Hidden by default but left in customization, so a user can still choose to show it.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
        }
        internal void ConfigureReleasedDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,System.Nullable<System.DateTime>> column)
        {
            // Hidden date column using the shared caption and date format that
            // ConfigureResultDateFilter and ConfigureResultShipDateColumn also apply.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, System.Nullable<System.DateTime>> configured = column.WithCaption(ResourceStrings.GetString2(397899)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
        }
        internal void BindResultLabelColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(397926));
        }
        internal bool CanShowReleasedDate(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO result)
        {
            // True only when the formatted released date has at least one character. Null or ""
            // gives false, while " " gives true because IsNullOrEmpty does not trim whitespace. A
            // null result argument throws when its property is read.
            return !string.IsNullOrEmpty(result.ReleasedDateFormatted);
        }
        internal void SortResultCountColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,int> column)
        {
            // Another hidden descending int column. Values 5, 9, 2 display as 9, 5, 2 while no
            // other sort is chosen.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> configured = column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
        }
        internal void BindResultTitleColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(172419));
        }
        internal void LimitResultTitleLength(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
        }
        internal void BindResultRemarksColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(6419));
        }
        internal void BindResultSourceColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(173372));
        }
        internal void ConfigureResultFlagsColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> column)
        {
            // This is the only column in the file that also turns off grouping. Sorting, filtering
            // and auto-filter are off as well, so users can do nothing with it but view its
            // values.
            column.WithCaption(ResourceStrings.GetString2(200405)).WithAllowFilter(false).WithAutoFilter(false).WithAllowGroup(false).WithAllowSort(false);
        }
        internal void ConfigureResultIdentityColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> column)
        {
            // Only a caption is set, so sorting, filtering and visibility stay as the builder
            // already has them.
            column.WithCaption(ResourceStrings.GetString2(17804));
        }
        internal void AlignResultStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,MIVITIX.Core.Shared.Enums.TestStatus> column)
        {
            // Status alignment identical to AlignTestStatusColumn and CenterResultStatusColumn, so
            // all three status columns line up the same way.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,MIVITIX.Core.Shared.Enums.TestStatus> configured = column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center);
        }
        internal void ConfigureResultCodeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
        }
        internal void ConfigureResultDateFilter(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,System.Nullable<System.DateTime>> column)
        {
            // Despite the filter in its name, the only settings applied are a caption, hidden
            // visibility and the shared date format. No filter option is changed.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,System.Nullable<System.DateTime>> configured = column.WithCaption(ResourceStrings.GetString2(397899)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
        }
        internal void BindResultCommentColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(397975));
        }
        internal void ConfigureResultQuantityColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,int> column)
        {
            // Hidden int column with a caption. ConfigureResultPriorityColumn applies the same
            // caption resource and the same visibility.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,int> configured = column.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
        }
        internal bool HasReleasedDateText(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO result)
        {
            // Same test as CanShowReleasedDate and IsReleasedDateFilled: for example, "" gives
            // false and any non-empty text, even a single space, gives true.
            return !string.IsNullOrEmpty(result.ReleasedDateFormatted);
        }
        internal void SortResultQuantityColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,int> column)
        {
            // Hidden and sorted descending like the other id-style int columns, so the
            // newest-first default order holds for this grid too.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,int> configured = column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
        }
        internal void BindResultSerialColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(172419));
        }
        internal void LimitResultSerialLength(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> column)
        {
            // Caption from the shared resource and a width of 200, held at that starting width.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
        }
        internal void BindResultBatchColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(6419));
        }
        internal void BindResultLotColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,string> configured = column.WithCaption(ResourceStrings.GetString2(17804));
        }
        internal void CenterResultStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,MIVITIX.Core.Shared.Enums.TestStatus> column)
        {
            // Although the name says centre, the horizontal alignment is Near, so text starts at
            // the cell's leading edge. Only the vertical position is centred.
            column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center);
        }
        internal void ConfigureResultOwnerColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
        }
        internal void ConfigureResultShipDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,System.Nullable<System.DateTime>> column)
        {
            // Hidden nullable date column. It uses the same caption resource and display format as
            // ConfigureReleasedDateColumn.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, System.Nullable<System.DateTime>> configured = column.WithCaption(ResourceStrings.GetString2(397899)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
        }
        internal void BindResultSupplierColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(397975));
        }
        internal void ConfigureResultPriorityColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,int> column)
        {
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO,int> configured = column.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
        }
        internal bool IsReleasedDateFilled(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO result)
        {
            // Returns the same value as the other two released-date checks for every input, since
            // all three evaluate the identical expression.
            return !string.IsNullOrEmpty(result.ReleasedDateFormatted);
        }
        internal void SortResultRankColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> column)
        {
            // Keeps result rows ordered by this int descending, for example 3, 8, 1 shown as 8, 3,
            // 1, with the column hidden and kept out of customization.
            column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
        }
        internal void BindResultNoteColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> column)
        {
            // Caption only, from the same resource id used by BindResultNameColumn,
            // BindResultTitleColumn and BindResultSerialColumn, so these headers read alike.
            GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(172419));
        }
    }
}
}
