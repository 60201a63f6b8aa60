/*
 * Holds the delegate targets and lazily cached delegates that configure billing-order grids. These
 * cover column layouts for tag and additional-fee lists, key and patient selectors over billing
 * order search rows, and a factory that links a chosen fee to an order. Each column method adds
 * editable Code, Name and ActiveDisplay columns. It hands the ActiveDisplay column a caption
 * callback, which is stored in a static field the first time it is needed. ApplyAdditionalFeeSort
 * passes the two fee column configurators to a query's SortBy and ThenSortBy, both descending. The
 * Id, PatientId and OrderCode getters are plain projections with no checks.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            public static Func<BillingOrderSearchDTO, string> BillingOrderStringGetterA;
            /// <summary>
            /// Static slots for delegates bound to Instance. Each is filled on first use by the ??
            /// assignment in the methods below and reused on later calls, so the same delegate
            /// object reaches the grid builder every time.
            /// </summary>
            public static Action<GridColumnBuilder2<TagDTO, string>> TagCodeSort;
            public static Action<GridColumnBuilder2<TagDTO, string>> TagNameSort;
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> AdditionalFeeResetterA;
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> AdditionalFeeResetterB;
            public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> AdditionalFeeStringSetterA;
            public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> AdditionalFeeStringSetterB;
            /// <summary>
            /// Adds three editable string columns in a fixed order: Code, Name, then ActiveDisplay.
            /// Every optional argument is null or false, with Priority2.None. Only ActiveDisplay
            /// gets a builder callback. ThenOrderTagsByName builds the same layout but caches its
            /// callback in TagNameSort instead of TagCodeSort.
            /// </summary>
            internal void ApplyTagSortChain(GridColumnConfigurator<TagDTO> configurator)
            {
                // The ?? assignment evaluates TagCodeSort once. On the first call it is null, so a
                // delegate to Instance.ApplyTagDisplayOrder is created and stored. Later calls
                // pass the stored delegate.
                configurator
                    .AddEditableColumn<string>(t => t.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(t => t.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(t => t.ActiveDisplay, TagCodeSort ?? (TagCodeSort = Instance.ApplyTagDisplayOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyTagDisplayOrder(GridColumnBuilder2<TagDTO, string> column)
            {
                // Sets only the caption, read from resource string 13842. All four caption
                // callbacks here use this same resource id, so the tag and fee grids show the same
                // ActiveDisplay header.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ThenOrderTagsByName(GridColumnConfigurator<TagDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(t => t.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(t => t.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(t => t.ActiveDisplay, TagNameSort ?? (TagNameSort = Instance.ApplyTagNameOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyTagNameOrder(GridColumnBuilder2<TagDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Returns Id unchanged. The Id getters in this class are identical projections, each
            /// usable as its own delegate target. A null order throws NullReferenceException.
            /// </summary>
            internal int GetOrderRecordId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetOrderSearchId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetBillingSearchId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Returns the patient key, not the order key, unlike the Id getters around it.
            /// </summary>
            internal int GetPatientId(BillingOrderSearchDTO order)
            {
                return order.PatientId;
            }

            internal int GetSearchPatientId(BillingOrderSearchDTO order)
            {
                return order.PatientId;
            }

            internal int GetLookupId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetSelectedId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetRowId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetKeyId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetEntryId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetCandidateId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetTargetId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Returns OrderCode as stored, with no trimming or formatting.
            /// </summary>
            internal string GetOrderCode(BillingOrderSearchDTO order)
            {
                return order.OrderCode;
            }

            internal int GetAnchorId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetParentId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            internal int GetReferenceId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Passes the fee column configurators to SortBy and then ThenSortBy, both with
            /// ColumnSortOrder.Descending. The two delegates are created on the first call and
            /// reused afterwards from AdditionalFeeResetterA and AdditionalFeeResetterB.
            /// </summary>
            internal void ApplyAdditionalFeeSort(IDtoQuery2<AditionalFeeDTO> query)
            {
                query
                    .SortBy(AdditionalFeeResetterA ?? (AdditionalFeeResetterA = Instance.ApplyFeeCodeSort), ColumnSortOrder.Descending)
                    .ThenSortBy(AdditionalFeeResetterB ?? (AdditionalFeeResetterB = Instance.ThenOrderFeesByName), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Same three-column layout as the tag grid, applied to fees. ApplyFeeCodeSort and
            /// ThenOrderFeesByName differ only in which cached field, AdditionalFeeStringSetterA or
            /// B, holds the ActiveDisplay caption callback.
            /// </summary>
            internal void ApplyFeeCodeSort(GridColumnConfigurator<AditionalFeeDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(f => f.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(f => f.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(f => f.ActiveDisplay, AdditionalFeeStringSetterA ?? (AdditionalFeeStringSetterA = Instance.ApplyFeeDisplayOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyFeeDisplayOrder(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ThenOrderFeesByName(GridColumnConfigurator<AditionalFeeDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(f => f.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(f => f.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(f => f.ActiveDisplay, AdditionalFeeStringSetterB ?? (AdditionalFeeStringSetterB = Instance.ApplyFeeNameOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyFeeNameOrder(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds a link record for the given fee, with BillingLevel fixed to
            /// BillChargeStatus.Client. Only AdditionalFeeId and BillingLevel are set, so every
            /// other property keeps its default. For example, a fee with Id 42 yields
            /// AdditionalFeeId 42 at the Client level. A null fee throws NullReferenceException.
            /// </summary>
            internal M2MBillingAdditionalFeeOrderDTO CreateAdditionalFeeOrder(AditionalFeeDTO fee)
            {
                return new M2MBillingAdditionalFeeOrderDTO
                {
                    AdditionalFeeId = fee.Id,
                    BillingLevel = BillChargeStatus.Client
                };
            }

            /// <summary>
            /// Another plain Id projection, identical to GetOrderRecordId.
            /// </summary>
            internal int GetDetailId(BillingOrderSearchDTO order)
            {
                return order.Id;
            }
        }
    }
}
