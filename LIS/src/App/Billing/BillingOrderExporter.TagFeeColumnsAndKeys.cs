/*
 * Supplies the callbacks that shape the tag and additional-fee pick lists and that read keys from
 * billing order search rows. Each sort setup gives a query two column-configuring callbacks, one
 * to SortBy and one to ThenSortBy, both Descending. Each of those callbacks adds Code, Name and
 * ActiveDisplay columns and passes a caption callback for the last one. Every callback is built
 * once from Instance and kept in a static field, so later calls reuse the same delegate object.
 * ToFeeOrder turns a chosen fee into an order link.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry;

namespace App.Billing
{
    internal partial class BillingOrderExporter
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Delegate caches shared by every instance; each starts null and is filled on first
            /// use by the null-coalescing assignment below.
            /// </summary>
            public static Action<GridColumnConfigurator<TagDTO>> ClearTag1;
            public static Action<GridColumnConfigurator<TagDTO>> ClearTag2;
            public static Action<GridColumnBuilder2<TagDTO, string>> SetTagText1;
            public static Action<GridColumnBuilder2<TagDTO, string>> SetTagText2;
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> ClearFee1;
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> ClearFee2;
            public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> FeeActiveDisplayOptions;
            /// <summary>
            /// On the first call, ClearTag1 and ClearTag2 are null, so delegates bound to Instance
            /// are created and stored; on later calls the stored delegates are passed as they are.
            /// </summary>
            internal void ConfigureTagCodeSort(IDtoQuery2<TagDTO> query)
            {
                query.SortBy(ClearTag1 ?? (ClearTag1 = Instance.ConfigureTagColumns), ColumnSortOrder.Descending)
                     .ThenSortBy(ClearTag2 ?? (ClearTag2 = Instance.ConfigureTagNameColumn), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// The thirteen arguments are identical for all three columns except the second one.
            /// Only ActiveDisplay gets a builder callback, which sets its caption; Code and Name
            /// pass null there.
            /// </summary>
            internal void ConfigureTagColumns(GridColumnConfigurator<TagDTO> columns)
            {
                columns.AddEditableColumn<string>(tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(tag => tag.ActiveDisplay, SetTagText1 ?? (SetTagText1 = Instance.SetTagCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// The caption text comes from the resource table by numeric id, so it follows whatever
            /// that table holds rather than a literal.
            /// </summary>
            internal void SetTagCaption(GridColumnBuilder2<TagDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same three columns as ConfigureTagColumns, but its caption callback is
            /// cached in SetTagText2 rather than SetTagText1. The two tag delegates are therefore
            /// separate objects even though they set the same caption.
            /// </summary>
            internal void ConfigureTagNameColumn(GridColumnConfigurator<TagDTO> columns)
            {
                columns.AddEditableColumn<string>(tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(tag => tag.ActiveDisplay, SetTagText2 ?? (SetTagText2 = Instance.SetTagActiveDisplayCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetTagActiveDisplayCaption(GridColumnBuilder2<TagDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// This and the other Id getters below return order.Id unchanged, so any two rows with
            /// the same Id give equal keys whatever the getter is named.
            /// </summary>
            internal int GetOrderIdKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdSortKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdGroupKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Reads PatientId instead of Id, so orders for the same patient share this key.
            /// </summary>
            internal int GetPatientIdKey(BillingOrderSearchDTO order)
            {
                return order.PatientId;
            }

            internal int GetPatientIdSortKey(BillingOrderSearchDTO order)
            {
                return order.PatientId;
            }

            internal int GetOrderIdFilterKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdDisplayKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdExportKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Returns OrderCode as stored, including null if the row has none.
            /// </summary>
            internal string GetOrderCode(BillingOrderSearchDTO order)
            {
                return order.OrderCode;
            }

            internal int GetOrderIdLookupKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdRowKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdSummaryKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdTotalKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdDetailKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdReportKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdSelectKey(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Mirrors ConfigureTagCodeSort for fees: first call creates and stores ClearFee1 and
            /// ClearFee2 from Instance, later calls reuse them.
            /// </summary>
            internal void ConfigureFeeCodeSort(IDtoQuery2<AditionalFeeDTO> query)
            {
                query.SortBy(ClearFee1 ?? (ClearFee1 = Instance.ConfigureFeeColumns), ColumnSortOrder.Descending)
                     .ThenSortBy(ClearFee2 ?? (ClearFee2 = Instance.ConfigureFeeNameColumn), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// ActiveDisplay's caption callback is cached in FeeActiveDisplayOptions, which
            /// ConfigureFeeNameColumn also reads. Whichever of the two runs first stores the
            /// delegate, and the other reuses it.
            /// </summary>
            internal void ConfigureFeeColumns(GridColumnConfigurator<AditionalFeeDTO> columns)
            {
                columns.AddEditableColumn<string>(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(fee => fee.ActiveDisplay, FeeActiveDisplayOptions ?? (FeeActiveDisplayOptions = Instance.SetFeeCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same resource id as both tag caption methods, so tag and fee ActiveDisplay
            /// columns show the same caption.
            /// </summary>
            internal void SetFeeCaption(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The same column set as ConfigureFeeColumns, used as the second sort of the fee
            /// list, as ConfigureTagNameColumn is for the tag list.
            /// </summary>
            internal void ConfigureFeeNameColumn(GridColumnConfigurator<AditionalFeeDTO> columns)
            {
                // Unlike the tag pair, this reuses FeeActiveDisplayOptions instead of a second
                // cache field.
                columns.AddEditableColumn<string>(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(fee => fee.ActiveDisplay, FeeActiveDisplayOptions ?? (FeeActiveDisplayOptions = Instance.SetFeeCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Links the chosen fee by its Id at the Client billing level, as the order actions
            /// screen does.
            /// </summary>
            internal M2MBillingAdditionalFeeOrderDTO ToFeeOrder(AditionalFeeDTO fee)
            {
                // Only AdditionalFeeId and BillingLevel are set; every other property keeps its
                // default. A null fee throws NullReferenceException when Id is read.
                return new M2MBillingAdditionalFeeOrderDTO
                {
                    AdditionalFeeId = fee.Id,
                    BillingLevel = MIVITIX.Core.Shared.Enums.BillChargeStatus.Client
                };
            }
        }
    }
}
