/*
 * Sets up grid columns for rows of OrderResultDTO and, in the last three methods,
 * OrderMicrobiologyResultDTO. Every method takes a GridColumnBuilder2 for one column and sets its
 * caption from ResourceStrings.GetString2 with a fixed numeric id. Some methods then chain more
 * settings on the same builder: visibility, width, sort order, alignment or turning features off.
 * Many methods repeat another's chain exactly under a ForDetail, ForSummary, ForExport, ForPrint
 * or ForMicrobiology suffix, so a change to one leaves the others as they were. None of these
 * methods returns a value or touches a field; all their effect goes through the builder passed in.
 */
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Caption id 6981 and an invisible column; HideNotesColumnForDetail, ForSummary,
            /// ForExport and ForPrint run this same chain.
            /// </summary>
            internal void HideNotesColumn(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Caption id 82514; the column is hidden, kept out of customization and sorted
            /// descending.
            /// </summary>
            internal void SortSequenceColumnDescending(GridColumnBuilder2<OrderResultDTO, int> builder)
            {
                // The column is both invisible and hidden from customization, yet it keeps its
                // descending sort order. DevExpress grids sort by hidden columns too, so rows
                // still follow this column in descending order while users cannot see or re-add
                // it. Dropping WithSortOrder would leave row order to other columns or to the data
                // source.
                var column = builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Only sets caption id 172419. ConfigureCommentColumnForDetail, ForSummary, ForExport
            /// and ForMicrobiology do the same.
            /// </summary>
            internal void ConfigureCommentColumn(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(172419));
            }

            /// <summary>
            /// Caption id 6776 with a fixed starting width of 200; the Detail, Summary, Export and
            /// Microbiology variants match it.
            /// </summary>
            internal void SetNameColumnWidth(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            /// <summary>
            /// Caption id 6419 and nothing else; the Detail, Summary and Export variants match.
            /// </summary>
            internal void ConfigureFieldColumn(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(6419));
            }

            /// <summary>
            /// Caption id 173372 only; ConfigureStatusTextColumnForDetail matches it.
            /// </summary>
            internal void ConfigureStatusTextColumn(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(173372));
            }

            /// <summary>
            /// Caption id 200405. Filtering, the auto-filter entry, grouping and sorting are all
            /// switched off, so users can only view this column as delivered. No other method in
            /// this class disables these features.
            /// </summary>
            internal void DisableColumnFeatures(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(200405)).WithAllowFilter(false).WithAutoFilter(false).WithAllowGroup(false).WithAllowSort(false);
            }

            /// <summary>
            /// Despite the name, the builder's value type here is string, not a date type, so
            /// values are treated as text.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// The builder's value type is the TestStatus enum. Header and cells are set together,
            /// with Near horizontally (the leading edge, left in left-to-right layouts) and
            /// centered vertically.
            /// </summary>
            internal void AlignTestStatusColumn(GridColumnBuilder2<OrderResultDTO, TestStatus> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Same chain as HideNotesColumn: caption id 6981, not visible.
            /// </summary>
            internal void HideNotesColumnForDetail(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Caption id 221224 and hidden. There is no sort order, unlike the 82514 columns, so
            /// hiding it does not change row order.
            /// </summary>
            internal void HideSequenceNumberColumn(GridColumnBuilder2<OrderResultDTO, int> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// Same as SortSequenceColumnDescending: hidden, out of customization, descending.
            /// </summary>
            internal void SortSequenceColumnDescendingForDetail(GridColumnBuilder2<OrderResultDTO, int> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Caption id 172419 only, as in ConfigureCommentColumn.
            /// </summary>
            internal void ConfigureCommentColumnForDetail(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(172419));
            }

            /// <summary>
            /// Caption id 6776 with width 200.
            /// </summary>
            internal void SetNameColumnWidthForDetail(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            /// <summary>
            /// Caption id 6419 only.
            /// </summary>
            internal void ConfigureFieldColumnForDetail(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(6419));
            }

            /// <summary>
            /// Caption id 17804 on a string-valued column.
            /// </summary>
            internal void ConfigureDateColumnForDetail(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// Near/center alignment for header and cells on the TestStatus column.
            /// </summary>
            internal void AlignTestStatusColumnForDetail(GridColumnBuilder2<OrderResultDTO, TestStatus> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Caption id 6981, not visible.
            /// </summary>
            internal void HideNotesColumnForSummary(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Caption id 221224, not visible.
            /// </summary>
            internal void HideSequenceNumberColumnForDetail(GridColumnBuilder2<OrderResultDTO, int> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// Caption id 82514, hidden, out of customization, descending sort.
            /// </summary>
            internal void SortSequenceColumnDescendingForSummary(GridColumnBuilder2<OrderResultDTO, int> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Caption id 172419 only.
            /// </summary>
            internal void ConfigureCommentColumnForSummary(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(172419));
            }

            /// <summary>
            /// Caption id 6776 with width 200.
            /// </summary>
            internal void SetNameColumnWidthForSummary(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            /// <summary>
            /// Caption id 6419 only.
            /// </summary>
            internal void ConfigureFieldColumnForSummary(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(6419));
            }

            /// <summary>
            /// Caption id 173372 only, matching ConfigureStatusTextColumn.
            /// </summary>
            internal void ConfigureStatusTextColumnForDetail(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(173372));
            }

            /// <summary>
            /// Caption id 250243 with the column hidden; HideAmountColumnForDetail does the same.
            /// </summary>
            internal void HideAmountColumn(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(250243)).WithVisible(false);
            }

            /// <summary>
            /// Caption id 396263 only; ConfigureRemarkColumnForDetail is the one other user of this
            /// id.
            /// </summary>
            internal void ConfigureRemarkColumn(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(396263));
            }

            /// <summary>
            /// Caption id 17804 on a string-valued column.
            /// </summary>
            internal void ConfigureDateColumnForSummary(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// Near/center alignment on the TestStatus column.
            /// </summary>
            internal void AlignTestStatusColumnForSummary(GridColumnBuilder2<OrderResultDTO, TestStatus> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Caption id 6981, not visible.
            /// </summary>
            internal void HideNotesColumnForExport(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Caption id 221224, not visible.
            /// </summary>
            internal void HideSequenceNumberColumnForSummary(GridColumnBuilder2<OrderResultDTO, int> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// Caption id 82514, hidden, out of customization, descending sort.
            /// </summary>
            internal void SortSequenceColumnDescendingForExport(GridColumnBuilder2<OrderResultDTO, int> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Caption id 172419 only.
            /// </summary>
            internal void ConfigureCommentColumnForExport(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(172419));
            }

            /// <summary>
            /// Caption id 6776 with width 200.
            /// </summary>
            internal void SetNameColumnWidthForExport(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            /// <summary>
            /// Caption id 6419 only.
            /// </summary>
            internal void ConfigureFieldColumnForExport(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(6419));
            }

            /// <summary>
            /// Caption id 250243, hidden.
            /// </summary>
            internal void HideAmountColumnForDetail(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(250243)).WithVisible(false);
            }

            /// <summary>
            /// Caption id 396263 only.
            /// </summary>
            internal void ConfigureRemarkColumnForDetail(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(396263));
            }

            /// <summary>
            /// Caption id 17804 on a string-valued column.
            /// </summary>
            internal void ConfigureDateColumnForExport(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// Near/center alignment on the TestStatus column.
            /// </summary>
            internal void AlignTestStatusColumnForExport(GridColumnBuilder2<OrderResultDTO, TestStatus> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Caption id 6981, not visible; this is the only ForPrint method here.
            /// </summary>
            internal void HideNotesColumnForPrint(GridColumnBuilder2<OrderResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Caption id 221224, not visible.
            /// </summary>
            internal void HideSequenceNumberColumnForExport(GridColumnBuilder2<OrderResultDTO, int> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// The row type changes to OrderMicrobiologyResultDTO, so this builder is for a
            /// different grid from the methods above. The chain matches the other 82514 methods:
            /// hidden, out of customization and sorted descending.
            /// </summary>
            internal void SortSequenceColumnDescendingForMicrobiology(GridColumnBuilder2<OrderMicrobiologyResultDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Caption id 172419 on the microbiology row type.
            /// </summary>
            internal void ConfigureCommentColumnForMicrobiology(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(172419));
            }

            /// <summary>
            /// Caption id 6776 with width 200 on the microbiology row type.
            /// </summary>
            internal void SetNameColumnWidthForMicrobiology(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> builder)
            {
                var column = builder.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }
        }
    }
}
