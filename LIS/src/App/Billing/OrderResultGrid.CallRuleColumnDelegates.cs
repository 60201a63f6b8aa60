/*
 * Supplies column-configuration callbacks and row helpers for the order result grids, as instance
 * methods on the nested DelegateCache. Each column callback takes a GridColumnBuilder2 typed by
 * row DTO and column value type, and chains settings onto it. Every one of these callbacks starts
 * with a caption read from ResourceStrings.GetString2 by numeric key. Most target OrderResultDTO
 * rows; the last five target OrderMicrobiologyResultDTO rows. The remaining methods read a row's
 * CallRules or return a colour, and none reads a field, so they can be called in any order and any
 * number of times.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderResultGrid
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sets the caption, then aligns header and cells to the near edge horizontally and to
            /// the centre vertically, so only the vertical axis is centred.
            /// </summary>
            internal void AlignStatusColumnCenter(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Sets the caption and hides the column; nothing here changes editing, so the column
            /// only drops out of view.
            /// </summary>
            internal void DisableColumnEditingText(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Same as DisableColumnEditingText but for an integer column: it sets a caption and
            /// hides the column.
            /// </summary>
            internal void DisableColumnEditingInt(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// True only when CallRules is non-null and has at least one element. The null test
            /// runs first, so a row with no collection gives false instead of throwing from Any().
            /// </summary>
            internal bool HasCallRules(OrderResultDTO result)
            {
                return result.CallRules != null && result.CallRules.Any();
            }

            /// <summary>
            /// The row argument is not read, so every row gets Color.Red.
            /// </summary>
            internal Color GetRedHighlightColor(OrderResultDTO result)
            {
                return Color.Red;
            }

            /// <summary>
            /// Hides the column, keeps it out of the customization list so the user cannot show it
            /// again, and sorts by it descending. A hidden column can still order rows, so keys 3,
            /// 7, 5 display in the order 7, 5, 3.
            /// </summary>
            internal void SortIntColumnDescending(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sets the caption only, leaving width, visibility and alignment at the builder's
            /// defaults.
            /// </summary>
            internal void ReadTextColumnA(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            /// <summary>
            /// Sets the caption and fixes the width at 200.
            /// </summary>
            internal void SetTextColumnWidth200(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            /// <summary>
            /// Sets the caption for a TestType column and fixes its width at 100.
            /// </summary>
            internal void SetTestTypeColumnWidth100(GridColumnBuilder2<OrderResultDTO, TestType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172760)).WithWidth(100);
            }

            /// <summary>
            /// Sets the caption only.
            /// </summary>
            internal void ReadTextColumnB(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// Same settings as AlignStatusColumnCenter: near horizontal, centred vertical.
            /// </summary>
            internal void AlignStatusColumnCenterCopy(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Sets the caption only.
            /// </summary>
            internal void ReadTextColumnC(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(398399));
            }

            /// <summary>
            /// Same settings as DisableColumnEditingText: caption, then hidden.
            /// </summary>
            internal void DisableColumnEditingTextCopy(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Same settings as DisableColumnEditingInt: caption, then hidden.
            /// </summary>
            internal void DisableColumnEditingIntCopy(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// Returns the collection as stored, which may be null. Check with HasCallRules before
            /// enumerating it.
            /// </summary>
            internal IEnumerable<CallOrderResultDTO> GetCallRules(OrderResultDTO result)
            {
                return result.CallRules;
            }

            /// <summary>
            /// Reads the rule's CallRuleId directly; a null rule throws NullReferenceException.
            /// </summary>
            internal int GetCallRuleId(CallOrderResultDTO callRule)
            {
                return callRule.CallRuleId;
            }

            /// <summary>
            /// Same hidden, non-customizable, descending-sort setup as SortIntColumnDescending.
            /// </summary>
            internal void SortIntColumnDescendingCopy(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Uses the same caption key as ReadTextColumnA and sets nothing else.
            /// </summary>
            internal void ReadTextColumnD(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            /// <summary>
            /// Same caption key and 200 width as SetTextColumnWidth200.
            /// </summary>
            internal void SetTextColumnWidth200Copy(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            /// <summary>
            /// Sets the caption only.
            /// </summary>
            internal void ReadTextColumnE(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6419));
            }

            /// <summary>
            /// Sets the caption only.
            /// </summary>
            internal void ReadTextColumnF(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(173372));
            }

            /// <summary>
            /// Sets the caption and hides the column; the caption key differs from
            /// DisableColumnEditingText.
            /// </summary>
            internal void DisableColumnEditingTextB(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(250243)).WithVisible(false);
            }

            /// <summary>
            /// Sets the caption only; nothing here sets selection behaviour.
            /// </summary>
            internal void SelectTextColumnA(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396263));
            }

            /// <summary>
            /// Uses the same caption key as ReadTextColumnB.
            /// </summary>
            internal void ReadTextColumnG(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// Same near/centre alignment setup as AlignStatusColumnCenter.
            /// </summary>
            internal void AlignStatusColumnCenterB(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Caption then hidden, as in DisableColumnEditingText.
            /// </summary>
            internal void DisableColumnEditingTextC(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Caption then hidden, for an integer column.
            /// </summary>
            internal void DisableColumnEditingIntB(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// Same null-then-empty test as HasCallRules.
            /// </summary>
            internal bool HasCallRulesCopy(OrderResultDTO result)
            {
                return result.CallRules != null && result.CallRules.Any();
            }

            /// <summary>
            /// Returns Color.Red without reading the row.
            /// </summary>
            internal Color GetRedHighlightColorCopy(OrderResultDTO result)
            {
                return Color.Red;
            }

            /// <summary>
            /// Hidden, non-customizable column sorted descending, as in SortIntColumnDescending.
            /// </summary>
            internal void SortIntColumnDescendingB(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sets the caption only.
            /// </summary>
            internal void ReadTextColumnH(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            /// <summary>
            /// Caption and a fixed 200 width.
            /// </summary>
            internal void SetTextColumnWidth200B(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            /// <summary>
            /// Uses the same caption key as ReadTextColumnE.
            /// </summary>
            internal void ReadTextColumnI(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6419));
            }

            /// <summary>
            /// Caption then hidden, same key as DisableColumnEditingTextB.
            /// </summary>
            internal void DisableColumnEditingTextD(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(250243)).WithVisible(false);
            }

            /// <summary>
            /// Sets the caption only, same key as SelectTextColumnA.
            /// </summary>
            internal void SelectTextColumnB(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396263));
            }

            /// <summary>
            /// Sets the caption only.
            /// </summary>
            internal void ReadTextColumnJ(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// Near horizontal, centred vertical alignment, as in AlignStatusColumnCenter.
            /// </summary>
            internal void AlignStatusColumnCenterC(GridColumnBuilder2<OrderResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Caption then hidden.
            /// </summary>
            internal void DisableColumnEditingTextE(GridColumnBuilder2<OrderResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Caption then hidden, for an integer column.
            /// </summary>
            internal void DisableColumnEditingIntC(GridColumnBuilder2<OrderResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// False for a null or empty CallRules collection, true otherwise.
            /// </summary>
            internal bool HasCallRulesB(OrderResultDTO result)
            {
                return result.CallRules != null && result.CallRules.Any();
            }

            /// <summary>
            /// Returns Color.Red for any row.
            /// </summary>
            internal Color GetRedHighlightColorB(OrderResultDTO result)
            {
                return Color.Red;
            }

            /// <summary>
            /// Microbiology version of SortIntColumnDescending. It gives a hidden, non-customizable
            /// integer column that still orders rows descending.
            /// </summary>
            internal void SortMicroIntColumnDescending(GridColumnBuilder2<OrderMicrobiologyResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Sets the caption only, using the same key as ReadTextColumnA.
            /// </summary>
            internal void SelectMicroTextColumnA(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419));
            }

            /// <summary>
            /// Caption and a fixed 200 width for a microbiology text column.
            /// </summary>
            internal void SetMicroTextColumnWidth200(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            /// <summary>
            /// Sets the caption only.
            /// </summary>
            internal void ReadMicroTextColumnA(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396282));
            }

            /// <summary>
            /// Sets the caption and hides the column; editing is not touched.
            /// </summary>
            internal void DisableMicroTextColumnEditing(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(145293)).WithVisible(false);
            }
        }
    }
}
