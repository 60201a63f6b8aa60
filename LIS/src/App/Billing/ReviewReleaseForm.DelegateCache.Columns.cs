/*
 * Configures grid columns for the review and release form: each internal method receives a
 * GridColumnBuilder2 for one OrderResultDTO column and chains settings onto it, such as caption,
 * visibility, focus, alignment, width, sort order or filtering. Every column method sets its
 * caption through ResourceStrings.GetString2 with a numeric key, so the text comes from the
 * resource table when the method runs. The static Func fields are shared delegate slots typed over
 * CaseReleaseDTO, OrderResultDTO, ReviewReleaseOrderDTO and strings. GetCaseId2 has the shape of a
 * CaseReleaseDTO-to-int delegate. None of the methods reads or writes the static fields.
 */
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate slots, shared by every DelegateCache instance. As delegate fields
            /// they hold null until something assigns them, and invoking one while it is null
            /// throws NullReferenceException. The type arguments give the input and the result; for
            /// example, CaseCountA takes a CaseReleaseDTO and returns an int.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseReleaseDTO, int> CaseCountA;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseReleaseDTO, bool> CasePredicateA;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseReleaseDTO, string> CaseTextA;
            /// <summary>
            /// Takes two strings and returns one string. JoinTextB has the same signature, so
            /// either delegate's value can be assigned to the other.
            /// </summary>
            public static System.Func<string, string, string> JoinTextA;
            public static System.Func<string, string, string> JoinTextB;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> ResultCountG;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> ResultCountH;
            /// <summary>
            /// Maps one ReviewReleaseOrderDTO to a sequence of CaseReleaseDTO items. The other
            /// ReviewOrder slots take the same input and return a count, a true/false test or text.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseReleaseDTO>> ReviewOrderCasesA;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO, int> ReviewOrderCountB;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO, bool> ReviewOrderPredicateB;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO, bool> ReviewOrderPredicateC;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO, string> ReviewOrderTextA;

            /// <summary>
            /// Returns Id straight from the release. Its signature, CaseReleaseDTO in and int out,
            /// matches the type held by CaseCountA, so it can be passed as a method group wherever
            /// that delegate type is expected.
            /// </summary>
            internal int GetCaseId2(CaseReleaseDTO caseRelease)
            {
                return caseRelease.Id;
            }

            /// <summary>
            /// The column is never shown and is removed from the customization list, yet it still
            /// sorts the grid descending by its int value, so higher values come first (9, 5, 2).
            /// The chain's return value is discarded, so every setting must take effect on the
            /// builder that was passed in.
            /// </summary>
            internal void SortNumberColumnDescending(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sets only the caption. Every other column property keeps whatever the builder
            /// already holds.
            /// </summary>
            internal void ResolveNoteColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            /// <summary>
            /// The width of 200 is set here directly. SetNoteColumnWidth, SetTitleColumnWidth and
            /// SetSubjectColumnWidth use the same caption key and the same width, so changing this
            /// method leaves them unchanged.
            /// </summary>
            internal void SetTextColumnWidth(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            internal void ResolveDescriptionColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(249735));
            }

            /// <summary>
            /// WithAllowFocus(false) stops cells in this bool column from taking focus, so focus
            /// does not land on it; the column itself stays visible.
            /// </summary>
            internal void HideFlagColumn(GridColumnBuilder2<OrderResultDTO, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(211449)).WithAllowFocus(false);
            }

            internal void HideSecondFlagColumn(GridColumnBuilder2<OrderResultDTO, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(213153)).WithAllowFocus(false);
            }

            /// <summary>
            /// Sets near horizontal and centered vertical alignment for both the header and the
            /// cells, then hides the column. The alignment shows only once the column is made
            /// visible again.
            /// </summary>
            internal void AlignStatusColumn(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithVisible(false);
            }

            internal void HideNameColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Uses the same chain and caption key as SortNumberColumnDescending: hidden, removed
            /// from customization, and sorted descending.
            /// </summary>
            internal void SortKeyColumnDescending(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ResolveStatusTextColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            internal void SetNoteColumnWidth(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            internal void TouchCodeColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6419));
            }

            internal void ResolveCommentColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(173372));
            }

            /// <summary>
            /// Turns off filtering, the auto-filter row, grouping and sorting for this column, so
            /// the user can only read its values. Nothing in the chain sets visibility, so the
            /// builder's default applies.
            /// </summary>
            internal void ConfigureSummaryColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(200405)).WithAllowFilter(false).WithAutoFilter(false).WithAllowGroup(false).WithAllowSort(false);
            }

            internal void ResolveLinkColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// A bool column that cannot take focus. It uses the same caption key and chain as
            /// HideFlagColumn.
            /// </summary>
            internal void HideActiveFlagColumn(GridColumnBuilder2<OrderResultDTO, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(211449)).WithAllowFocus(false);
            }

            internal void HideReviewFlagColumn(GridColumnBuilder2<OrderResultDTO, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(213153)).WithAllowFocus(false);
            }

            /// <summary>
            /// Runs the same chain as AlignStatusColumn on a TestStatus column. The column is
            /// aligned near and centered, then hidden.
            /// </summary>
            internal void AlignStatusIconColumn(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithVisible(false);
            }

            internal void HideSubjectColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Hides an int column but, unlike the sort methods, does not call
            /// HideFromCustomization. The column is therefore not removed from the customization
            /// list by this method.
            /// </summary>
            internal void HideIdColumn(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            internal void SortIdColumnDescending(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ResolveTitleColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            internal void SetTitleColumnWidth(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            internal void TouchLabelColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6419));
            }

            internal void ResolveOwnerColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// Another bool column with focus disabled, using the same caption key as
            /// HideFlagColumn.
            /// </summary>
            internal void HideDeletedFlagColumn(GridColumnBuilder2<OrderResultDTO, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(211449)).WithAllowFocus(false);
            }

            internal void HideArchivedFlagColumn(GridColumnBuilder2<OrderResultDTO, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(213153)).WithAllowFocus(false);
            }

            /// <summary>
            /// When visible, TestStatus values sit near and vertically centered. AlignStatusColumn,
            /// AlignStatusIconColumn, AlignResultColumn and AlignVerdictColumn run this identical
            /// chain.
            /// </summary>
            internal void AlignResultColumn(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithVisible(false);
            }

            internal void HideRemarkColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            internal void HideRowNumberColumn(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// This is the fourth hidden descending sort column on the same caption key.
            /// SortNumberColumnDescending, SortKeyColumnDescending and SortIdColumnDescending all
            /// take int OrderResultDTO columns as well.
            /// </summary>
            internal void SortCreatedColumnDescending(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ResolveSubjectColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            internal void SetSubjectColumnWidth(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            internal void TouchReferenceColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6419));
            }

            /// <summary>
            /// Sets only the caption, using the same key as ResolveCommentColumn.
            /// </summary>
            internal void ResolveTotalColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(173372));
            }

            /// <summary>
            /// Hides a string column under a caption key that no other method here uses.
            /// </summary>
            internal void HideInternalColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(250243)).WithVisible(false);
            }

            /// <summary>
            /// Sets only the caption, with a key no other method shares. Visibility, width and
            /// sorting stay at the builder's defaults.
            /// </summary>
            internal void ResolveExtraColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396263));
            }

            internal void TouchOwnerColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// A bool column with focus disabled. The caption key is shared with HideFlagColumn and
            /// the other focus-disabled flag columns.
            /// </summary>
            internal void HideLockFlagColumn(GridColumnBuilder2<OrderResultDTO, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(211449)).WithAllowFocus(false);
            }

            internal void HideHoldFlagColumn(GridColumnBuilder2<OrderResultDTO, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(213153)).WithAllowFocus(false);
            }

            internal void AlignVerdictColumn(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithVisible(false);
            }

            /// <summary>
            /// Like HideNameColumn, HideSubjectColumn and HideRemarkColumn, this reuses one caption
            /// key and only turns visibility off. The column can still be shown later.
            /// </summary>
            internal void HideCommentColumn(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }
        }
    }
}
