/*
 * Provides small methods, shaped to be passed as delegates, that set up grid columns for
 * order-result and microbiology-result rows and that read keys or test flags from orders and
 * turnaround-violation records. Each column method takes a GridColumnBuilder2 for one row type and
 * one value type. It sets a localized caption from ResourceStrings.GetString2 by numeric key, and
 * may add width, visibility, alignment, filtering, display format or sort order in one fluent
 * chain. The other methods each read one field: key selectors return an Id or an OrderId, and
 * predicates test a string for null or empty or classify a TestType. No method reads or writes
 * instance state, so calls can come in any order and be repeated.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.Data;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    partial class ReportTransmitter
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sets a fixed width of 200 along with the caption. SetNameColumnWidth and
            /// SetMicroTestNameWidth use the same key 6776 and width, so changing only one of them
            /// makes the grids' name columns look different.
            /// </summary>
            internal void SetTestNameWidth(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            internal void ReadUnitColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                // The discard keeps only the chain's effect on the builder. The method returns
                // void, so nothing is passed back to the caller.
                var _ = builder.WithCaption(ResourceStrings.GetString2(6419));
            }

            internal void ReadFlagColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(173372));
            }

            /// <summary>
            /// Uses the key 250243 caption and hides the column by default.
            /// DisableResultColumnSorting builds the same setup, and nothing in either chain
            /// touches sort settings.
            /// </summary>
            internal void HideResultColumnSorting(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(250243)).WithVisible(false);
            }

            internal void ReadReleaseDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(396263));
            }

            internal void ReadAnalyteColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// Aligns the header and cells to the left horizontally and centers them vertically.
            /// AlignStatusColumnCentered and AlignMicroStatusColumn apply the same alignment, so
            /// status columns look the same in both result grids.
            /// </summary>
            internal void AlignStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, MIVITIX.Core.Shared.Enums.TestStatus> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center);
            }

            /// <summary>
            /// Only sets the key 6981 caption and hides the column by default. The same chain
            /// appears in DisableSortingOnNameColumnAlt and DisableMicroNameSorting.
            /// </summary>
            internal void DisableSortingOnNameColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Hides this nullable DateTime column by default and formats it with a pattern taken
            /// from resource key 13978, so the date layout comes from resources and is not fixed
            /// here. The two microbiology and result variants below use the same keys.
            /// </summary>
            internal void SetReleaseDateFormat(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, System.Nullable<System.DateTime>> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(397899)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ReadRemarksColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(397975));
            }

            /// <summary>
            /// Sets only the caption and visibility on this int column. No width, format or sort is
            /// applied.
            /// </summary>
            internal void DisableSortingOnCountColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            /// <summary>
            /// Returns true only when ReleasedDateFormatted has at least one character. Null and ""
            /// give false, while " " gives true, because IsNullOrEmpty does not trim whitespace.
            /// The result object must not be null, since its property is read directly.
            /// </summary>
            internal bool HasReleaseDate(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO result)
            {
                return !string.IsNullOrEmpty(result.ReleasedDateFormatted);
            }

            /// <summary>
            /// Hides the column and removes it from customization, yet gives it a descending sort
            /// order. The grid therefore orders rows by this int from largest to smallest (for
            /// example 7, then 3, then 1) while the column stays out of view.
            /// </summary>
            internal void SortCountColumnDescending(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// The builder's return value is dropped without a discard. This has the same effect as
            /// the var _ form used in the neighbouring methods.
            /// </summary>
            internal void ReadPatientColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(172419));
            }

            internal void SetNameColumnWidth(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            internal void ReadUnitColumnOnly(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(6419));
            }

            internal void DisableResultColumnSorting(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(250243)).WithVisible(false);
            }

            internal void TouchReleaseDateColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(396263));
            }

            internal void ReadAnalyteColumnOnly(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(17804));
            }

            /// <summary>
            /// Same caption key and alignment as AlignStatusColumn. Both target the TestStatus
            /// column of OrderResultDTO rows.
            /// </summary>
            internal void AlignStatusColumnCentered(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, MIVITIX.Core.Shared.Enums.TestStatus> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center);
            }

            internal void DisableSortingOnNameColumnAlt(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            internal void SetReleaseDateFormatOnly(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, System.Nullable<System.DateTime>> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(397899)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ReadRemarksColumnOnly(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(397975));
            }

            internal void DisableSortingOnCountColumnOnly(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false);
            }

            internal bool HasReleaseDateFormatted(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO result)
            {
                return !string.IsNullOrEmpty(result.ReleasedDateFormatted);
            }

            /// <summary>
            /// Applies the same hidden, descending, non-customizable sort setup as
            /// SortCountColumnDescending, with the same caption key 82514, to microbiology rows.
            /// </summary>
            internal void SortMicroCountColumnDescending(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
            }

            internal void ReadMicroPatientColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(172419));
            }

            internal void SetMicroTestNameWidth(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200);
            }

            /// <summary>
            /// Uses caption key 396282, which differs from the 396263 used by the release-date
            /// string columns of OrderResultDTO rows.
            /// </summary>
            internal void ReadMicroReleaseColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(396282));
            }

            /// <summary>
            /// Hides this microbiology string column by default under the key 145293 caption. No
            /// sort setting is applied.
            /// </summary>
            internal void DisableMicroSorting(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(145293)).WithVisible(false);
            }

            /// <summary>
            /// Centers this bool column in both directions and turns off both the auto-filter and
            /// the general filter flags, so the column takes no part in filtering.
            /// </summary>
            internal void ConfigureMicroFlagColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, bool> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(249879)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center).WithAutoFilter(false).WithAllowFilter(false);
            }

            internal void ReadMicroOrganismColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(249735));
            }

            internal void AlignMicroStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, MIVITIX.Core.Shared.Enums.TestStatus> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center);
            }

            internal void DisableMicroNameSorting(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// Hides the microbiology nullable-date column and formats it with the same resource
            /// pattern (key 13978) as the order-result date columns.
            /// </summary>
            internal void SetMicroReleaseDateFormat(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, System.Nullable<System.DateTime>> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(397899)).WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ReadMicroRemarksColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, string> builder)
            {
                var _ = builder.WithCaption(ResourceStrings.GetString2(397975));
            }

            /// <summary>
            /// Uses the same rule as HasReleaseDate, applied to microbiology rows. Null or "" gives
            /// false, and any other string gives true.
            /// </summary>
            internal bool HasMicroReleaseDate(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO result)
            {
                return !string.IsNullOrEmpty(result.ReleasedDateFormatted);
            }

            /// <summary>
            /// A key selector that returns Id unchanged. GetResultKey, GetResultRowId,
            /// GetResultIdentifier and GetResultRecordId return the same field, so each gives the
            /// same key for a given row.
            /// </summary>
            internal int GetResultId(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO item)
            {
                return item.Id;
            }

            internal int GetResultKey(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO item)
            {
                return item.Id;
            }

            internal int GetResultRowId(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO item)
            {
                return item.Id;
            }

            internal int GetResultIdentifier(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO item)
            {
                return item.Id;
            }

            internal int GetMicroResultId(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO item)
            {
                return item.Id;
            }

            internal int GetResultRecordId(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO item)
            {
                return item.Id;
            }

            /// <summary>
            /// Returns true when PatientCode is null or empty. A code such as "A1" gives false.
            /// </summary>
            internal bool HasNoPatientCode(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO order)
            {
                return string.IsNullOrEmpty(order.PatientCode);
            }

            /// <summary>
            /// Returns the order's Id, the same value GetOrderRecordId gives.
            /// </summary>
            internal int GetOrderId(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// An identity selector: it returns its argument as is, so 42 gives 42. It fits places
            /// that need a selector over plain int values.
            /// </summary>
            internal int PassThroughId(int id)
            {
                return id;
            }

            /// <summary>
            /// Returns the violation record's own Id, the same field GetViolationRecordId reads.
            /// </summary>
            internal int GetViolationHistoryId(MIVITIX.Core.DataTransferObjects.Results.ResultTATViolationHistoryDTO item)
            {
                return item.Id;
            }

            internal int GetViolationRecordId(MIVITIX.Core.DataTransferObjects.Results.ResultTATViolationHistoryDTO item)
            {
                return item.Id;
            }

            /// <summary>
            /// Returns the violation's OrderId, not its own Id. Its values can therefore be matched
            /// against GetOrderId or GetOrderRecordId on an OrderDTO.
            /// </summary>
            internal int GetViolationOrderId(MIVITIX.Core.DataTransferObjects.Results.ResultTATViolationHistoryDTO item)
            {
                return item.OrderId;
            }

            internal int GetOrderRecordId(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Returns whatever Results holds. The order must be non-null, because Results is read
            /// directly.
            /// </summary>
            internal IEnumerable<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO> GetOrderResults(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO item)
            {
                return item.Results;
            }

            /// <summary>
            /// Excludes exactly two types: Microbiology and Bacterial give false. Every other
            /// TestType, including Analyte and Control, gives true.
            /// </summary>
            internal bool IsStandardTestType(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO item)
            {
                return item.TestType != TestType.Microbiology && item.TestType != TestType.Bacterial;
            }

            /// <summary>
            /// Accepts exactly Analyte and Control. Neither of these is Microbiology or Bacterial,
            /// so any row that passes this test also passes IsStandardTestType.
            /// </summary>
            internal bool IsCultureTestType(MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO item)
            {
                return item.TestType == TestType.Analyte || item.TestType == TestType.Control;
            }
        }
    }
}
