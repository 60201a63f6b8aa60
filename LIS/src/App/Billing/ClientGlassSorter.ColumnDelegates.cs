/*
 * Supplies the small functions that the requisition grid of ClientGlassSorter hands to its
 * filters, column builders and row styling. Filter helpers read the checked values of combo
 * editors and relation selectors and turn a cleared date selector into the lowest SQL date. Column
 * helpers set a caption from resource strings, a width, visibility and filter or sort options. Row
 * helpers mark a requisition overdue, give its color and return its Id. State is shared through
 * the static Instance and two converters that are created on first use and then kept.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Shared instance whose methods the lazily created converters are bound to, so every
            /// cached converter calls through this one object.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// Stays null until the first GetCheckedStrings call and is then reused; it is static,
            /// so every caller shares it.
            /// </summary>
            public static Converter<object, string> ObjectToText;
            /// <summary>
            /// Same lazy pattern as ObjectToText, but filled by GetCheckedStatuses.
            /// </summary>
            public static Converter<object, RequisitionStatus> ObjectToRequisitionStatus;

            /// <summary>
            /// Returns the query unchanged, for a slot that expects a query transform when no extra
            /// filtering is wanted.
            /// </summary>
            internal IQueryable<vwRequisitions> PassThroughQuery(IQueryable<vwRequisitions> query)
            {
                return query;
            }

            internal IEnumerable<string> GetCheckedStrings(CheckedComboBoxEdit edit)
            {
                // ConvertAll below builds a new list from these checked values, so the edit's own
                // items are left untouched.
                var checkedValues = edit.Properties.Items.GetCheckedValues();
                if (ObjectToText == null)
                {
                    ObjectToText = new Converter<object, string>(Instance.ObjectToString);
                }
                // Each checked value becomes text through its own ToString; for example, checked
                // values 3 and 7 give "3" and "7", and no checked items give an empty list.
                return checkedValues.ConvertAll(ObjectToText);
            }

            internal string ObjectToString(object value)
            {
                // Expects a non-null value; a null item reaches value.ToString() and throws
                // NullReferenceException.
                return value.ToString();
            }

            internal IEnumerable<int> GetSelectedIds(RelationSelector selector)
            {
                // Returns whatever CheckedIds yields; the export, filter, sort and page variants
                // below return the same property.
                return selector.CheckedIds;
            }

            internal IEnumerable<int> GetSelectedIdsForExport(RelationSelector selector)
            {
                return selector.CheckedIds;
            }

            internal IEnumerable<int> GetSelectedIdsForFilter(RelationSelector selector)
            {
                return selector.CheckedIds;
            }

            internal IEnumerable<RequisitionStatus> GetCheckedStatuses(CheckedComboBoxEdit edit)
            {
                var checkedValues = edit.Properties.Items.GetCheckedValues();
                if (ObjectToRequisitionStatus == null)
                {
                    ObjectToRequisitionStatus = new Converter<object, RequisitionStatus>(Instance.ObjectToStatus);
                }
                // Each checked item is unboxed to RequisitionStatus by ObjectToStatus, so the
                // editor's item values must hold statuses rather than display text.
                return checkedValues.ConvertAll(ObjectToRequisitionStatus);
            }

            internal RequisitionStatus ObjectToStatus(object value)
            {
                // An unboxing cast: it succeeds for a boxed RequisitionStatus or a boxed value of
                // its underlying integral type, and throws InvalidCastException for anything else,
                // such as a string.
                return (RequisitionStatus)value;
            }

            internal DateTime ToDateOrSqlMin(DateTimeSelector selector)
            {
                var value = selector.Value;
                // A cleared selector gives the lower bound of the SQL date range instead of
                // DateTime.MinValue, so the returned date still lies within what a SQL date column
                // can hold.
                if (!value.HasValue)
                {
                    return LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                }
                // Reached only when a value is present, so this returns the chosen date itself.
                return value.GetValueOrDefault();
            }

            /// <summary>
            /// Same result as ToDateOrSqlMin for every input.
            /// </summary>
            internal DateTime ToDateOrSqlMinAlt(DateTimeSelector selector)
            {
                var value = selector.Value;
                if (!value.HasValue)
                {
                    return LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                }
                return value.GetValueOrDefault();
            }

            internal IEnumerable<int> GetSelectedIdsForSort(RelationSelector selector)
            {
                return selector.CheckedIds;
            }

            internal IEnumerable<int> GetSelectedIdsForPage(RelationSelector selector)
            {
                return selector.CheckedIds;
            }

            internal void HideKeyColumn(GridColumnBuilder2<RequisitionViewDTO, int> column)
            {
                // The key column still gets a caption but starts hidden.
                column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false);
            }

            internal void ConfigureTextColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                // With the auto-size mode set to NotSet, the column takes the grid's own auto-size
                // setting, so the width of 90 holds only while that setting leaves it alone.
                column.WithCaption(ResourceStrings.GetString2(393217)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(146692)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<RequisitionViewDTO, DateTime?> column)
            {
                // Uses the same display format resource as the narrow and hidden date columns, so
                // those dates read alike.
                column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureNameColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureAutoWidthColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureNarrowDateColumn(GridColumnBuilder2<RequisitionViewDTO, DateTime?> column)
            {
                // Width 80 with no auto-size mode, so the builder's default mode applies here.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithWidth(80).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureWideTextColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(170);
            }

            internal void ConfigureLabelColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107156)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureFlagColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                // Both the auto-filter row and filtering are turned off, and sorting too, so this
                // column can't be used to narrow or reorder rows.
                column.WithCaption(ResourceStrings.GetString2(394154)).WithAutoFilter(false).WithAllowFilter(false).WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ResolveFirstColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                // Only the caption is set; width, visibility and filtering keep the builder's
                // defaults.
                column.WithCaption(ResourceStrings.GetString2(18281));
            }

            internal void HideColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                // Starts hidden, with its caption still set; the hide helpers that follow use the
                // same pattern with their own captions.
                column.WithCaption(ResourceStrings.GetString2(175095)).WithVisible(false);
            }

            internal void HideDateColumn(GridColumnBuilder2<RequisitionViewDTO, DateTime?> column)
            {
                // Hidden, yet given the shared date format, so its dates read like the visible
                // date columns whenever it is shown.
                column.WithCaption(ResourceStrings.GetString2(163954)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void HideCommentColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107056)).WithVisible(false);
            }

            internal void HideCreatedColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107394)).WithVisible(false);
            }

            internal void HideStatusColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17924)).WithVisible(false);
            }

            internal void HideBillingColumn(GridColumnBuilder2<RequisitionViewDTO, BillingType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151131)).WithVisible(false);
            }

            internal string BillingTypeToText(BillingType value)
            {
                // Builds the billing type's display text with the shared enum helper, in the same
                // call StatusToText uses for statuses.
                return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(value, true);
            }

            internal void HideClinicalInfoColumn(GridColumnBuilder2<RequisitionViewDTO, ClinicalInfo?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(260446)).WithVisible(false);
            }

            internal void ConfigureBoldColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                // Marked visible explicitly, unlike the hidden columns around it.
                column.WithCaption(ResourceStrings.GetString2(17576)).WithVisible(true).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(90);
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<RequisitionViewDTO, RequisitionStatus> column)
            {
                // DisplayedCells sizes the column to the content of the cells now shown, so status
                // text of any length fits the visible rows.
                column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal string StatusToText(RequisitionStatus value)
            {
                return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(value, true);
            }

            internal string GetCancellationReasons(RequisitionViewDTO requisition)
            {
                // Returns the DTO's CancellationReasons text unchanged.
                return requisition.CancellationReasons;
            }

            internal void ConfigureDateOnlyColumn(GridColumnBuilder2<RequisitionViewDTO, DateTime?> column)
            {
                // Hidden and excluded from both filtering and the auto-filter row, with a display
                // format resource of its own rather than the shared date format.
                column.WithCaption(ResourceStrings.GetString2(398536)).WithVisible(false).WithAllowFilter(false).WithAutoFilter(false).WithDisplayFormat(ResourceStrings.GetString2(393068));
            }

            internal void HideNotesColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160717)).WithVisible(false);
            }

            internal void HideRowNumberColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285799)).WithVisible(false);
            }

            internal void HideInternalColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285700)).WithVisible(false);
            }

            internal void HideInternalFlagColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285782)).WithVisible(false);
            }

            internal void HideReferenceColumn(GridColumnBuilder2<RequisitionViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(398567)).WithVisible(false);
            }

            internal void HideEligibilityColumn(GridColumnBuilder2<RequisitionViewDTO, EligibilityProcessingStatus?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(398596)).WithVisible(false);
            }

            /// <summary>
            /// A requisition is overdue when its collection date lies before today and it is still checked in
            /// </summary>
            internal bool IsOverdueCollection(RequisitionViewDTO requisition)
            {
                // DateTime.Today is midnight, so the test is strict: on the 10th, a collection at
                // 23:59 on the 9th counts as past, while one at 08:00 on the 10th does not.
                if (requisition.CollectionDate < DateTime.Today)
                {
                    // Example: collected on the 9th with status CheckedIn gives true; the same
                    // date with any other status gives false.
                    return requisition.Status == RequisitionStatus.CheckedIn;
                }
                return false;
            }

            internal Color OverdueColor(RequisitionViewDTO requisition)
            {
                // Returns red whatever the requisition is; the parameter is there only so the
                // method fits a per-row color delegate.
                return Color.Red;
            }

            internal int GetRowId(RequisitionViewDTO requisition)
            {
                // Returns Id; GetRowKey and GetRowIdentifier below return the same field.
                return requisition.Id;
            }

            internal int GetRowKey(RequisitionViewDTO requisition)
            {
                return requisition.Id;
            }

            internal int GetRowIdentifier(RequisitionViewDTO requisition)
            {
                return requisition.Id;
            }
        }
    }
}
