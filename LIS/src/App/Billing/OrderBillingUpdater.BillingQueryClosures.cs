/*
 * Small private holder classes carry the values that OrderBillingUpdater's queries and deferred
 * actions need, and expose the predicate and projection methods those queries call. Two builders
 * turn a queried order or requisition row, its requisition billing links and a preloaded array of
 * patient billing records into an OrderBillingUpdateDTO. To fill in bill type, payer, physician
 * and billing-summary text, they call back into the owning updater. Filter objects are created per
 * row, so their predicates compare patient billing records against that row's patient id. Batch
 * and retry holders forward a stored request and contract id to the updater's bulk billing
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderBillingUpdater : IDisposable
    {
        /// <summary>
        /// Holds the state shared by one order query so that CreateOrderBillingDto can map each
        /// order row with the same preloaded patient billing records.
        /// </summary>
        private sealed class BillingQueryState
        {
            public int[] OrderIds;
            public int[] PatientIds;
            /// <summary>
            /// Every DTO built here filters this array by the row's patient id, so it must be set
            /// before CreateOrderBillingDto runs; a null array makes the Where calls throw.
            /// </summary>
            public PatientBillingInformation[] PatientBillingInfos;
            /// <summary>
            /// The updater's formatting helpers are reached through this object's owner field, so
            /// it must be set before any DTO is built.
            /// </summary>
            public AsyncBillingUpdate Owner;

            /// <summary>
            /// A fresh OrderPatientFilter is made for each row so its predicates see that row's
            /// patient id. BillTo and Status are enum member names upper-cased, and BillTo becomes
            /// null when the value has no name. BirthDate is a current-culture short date, or empty
            /// when missing. Both dates use one resource format string, and tests are joined with a
            /// resource separator. The three insurance slots use the same patient match and differ
            /// only by the rank 1, 2 or 3 passed to FindBillTypeName.
            /// </summary>
            internal OrderBillingUpdateDTO CreateOrderBillingDto(OrderRecord3<int, string, BillingType, string, string, DateTime?, string, string, DateTime, DateTime, bool, RequisitionStatus, IEnumerable<string>, int, ICollection<Physician>> order, IEnumerable<M2MRequisitionBillingInformation> billings)
            {
                var filter = new OrderPatientFilter();
                filter.Order = order;
                var dto = new OrderBillingUpdateDTO(){Id = filter.Order.Id,Code = filter.Order.CodeValue,BillTo = Enum.GetName(typeof(BillingType),filter.Order.BillingInfoType)?.ToUpperInvariant(),Insurance = Owner.owner.GetRequisitionBillType(billings),Payer = Owner.owner.GetRequisitionPayerName(billings),PatientLastName = filter.Order.PatientLastName,PatientFirstName = filter.Order.PatientFirstName,BirthDate = filter.Order.BirthDate.HasValue?filter.Order.BirthDate.Value.ToShortDateString():string.Empty,PatientClient = filter.Order.PatientClient,PatientRoom = filter.Order.PatientRoom,Physicians = Owner.owner.JoinPhysicianNames(filter.Order.Physicians),OrderDate = filter.Order.OrderDate.ToString(ResourceStrings.GetString2(13975)),CollectionDate = filter.Order.CollectionDate.ToString(ResourceStrings.GetString2(13975)),Active = filter.Order.Active,Status = Enum.GetName(typeof(RequisitionStatus),filter.Order.Status).ToUpperInvariant(),isRequisition = true,Tests = string.Join(ResourceStrings.GetString2(6230),filter.Order.Tests),PrimaryIns = Owner.owner.FindBillTypeName(PatientBillingInfos.Where(filter.IsPrimaryPatientMatch),1),SecundaryIns = Owner.owner.FindBillTypeName(PatientBillingInfos.Where(filter.IsSecondaryPatientMatch),2),tertiaryIns = Owner.owner.FindBillTypeName(PatientBillingInfos.Where(filter.IsTertiaryPatientMatch),3),PatientID = filter.Order.PatientId,PatientBillingInfo = Owner.owner.BuildBillingSummary(PatientBillingInfos.Where(filter.IsPatientBillingMatch))};
                return dto;
            }
        }

        /// <summary>
        /// Captures one order row so that its methods can serve as Where predicates over patient
        /// billing records.
        /// </summary>
        private sealed class OrderPatientFilter
        {
            public OrderRecord3<int, string, BillingType, string, string, DateTime?, string, string, DateTime, DateTime, bool, RequisitionStatus, IEnumerable<string>, int, ICollection<Physician>> Order;

            /// <summary>
            /// Each predicate here compares only the patient id. For example, with Order.PatientId
            /// 42, a record for patient 42 passes all four, and the rank argument passed alongside
            /// decides which insurance is picked.
            /// </summary>
            internal bool IsPrimaryPatientMatch(PatientBillingInformation billingInfo)
            {
                return billingInfo.PatientId == Order.PatientId;
            }

            internal bool IsSecondaryPatientMatch(PatientBillingInformation billingInfo)
            {
                return billingInfo.PatientId == Order.PatientId;
            }

            internal bool IsTertiaryPatientMatch(PatientBillingInformation billingInfo)
            {
                return billingInfo.PatientId == Order.PatientId;
            }

            internal bool IsPatientBillingMatch(PatientBillingInformation billingInfo)
            {
                return billingInfo.PatientId == Order.PatientId;
            }
        }

        /// <summary>
        /// Pairs a set of order ids with the updater whose helpers QueryScope calls through
        /// Owner.Owner.
        /// </summary>
        private sealed class OrderIdHolder
        {
            public IEnumerable<int> OrderIds;
            public OrderBillingUpdater Owner;
        }

        /// <summary>
        /// Requisition counterpart of BillingQueryState, holding requisition ids and the preloaded
        /// patient billing records that every built DTO filters.
        /// </summary>
        private sealed class QueryScope
        {
            public int[] RequisitionIds;
            public PatientBillingInformation[] PatientBillingInfos;
            public OrderIdHolder Owner;

            /// <summary>
            /// Maps a requisition row the same way CreateOrderBillingDto maps an order row. Here
            /// the row carries RequisitionTest entities, so each is turned into text by the cached
            /// GetRequisitionTestDisplayName delegate before joining. PatientBillingInfos and Owner
            /// must both be set first.
            /// </summary>
            internal OrderBillingUpdateDTO CreateRequisitionBillingDto(BillingProjection<int, string, BillingType, string, string, DateTime?, string, string, DateTime, DateTime, bool, RequisitionStatus, ICollection<RequisitionTest>, int, ICollection<Physician>, ICollection<MIVITIX.Core.Domain.Data.Entities.Archive.BillingInformation>> requisition, IEnumerable<M2MRequisitionBillingInformation> billings)
            {
                var filter = new RequisitionPatientFilter();
                filter.Requisition = requisition;
                var dto = new OrderBillingUpdateDTO(){Id = filter.Requisition.Id,Code = filter.Requisition.CodeValue,BillTo = Enum.GetName(typeof(BillingType),filter.Requisition.BillingInfoType)?.ToUpperInvariant(),Insurance = Owner.Owner.GetRequisitionBillType(billings),Payer = Owner.Owner.GetRequisitionPayerName(billings),PatientLastName = filter.Requisition.PatientLastName,PatientFirstName = filter.Requisition.PatientFirstName,BirthDate = filter.Requisition.BirthDate.HasValue?filter.Requisition.BirthDate.Value.ToShortDateString():string.Empty,PatientClient = filter.Requisition.PatientClient,PatientRoom = filter.Requisition.PatientRoom,Physicians = Owner.Owner.JoinPhysicianNames(filter.Requisition.Physicians),OrderDate = filter.Requisition.OrderDate.ToString(ResourceStrings.GetString2(13975)),CollectionDate = filter.Requisition.CollectionDate.ToString(ResourceStrings.GetString2(13975)),Active = filter.Requisition.Active,Status = Enum.GetName(typeof(RequisitionStatus),filter.Requisition.Status).ToUpperInvariant(),isRequisition = true,Tests = string.Join(ResourceStrings.GetString2(6230),filter.Requisition.Tests.Select(DelegateCache.Instance.GetRequisitionTestDisplayName)),PrimaryIns = Owner.Owner.FindBillTypeName(PatientBillingInfos.Where(filter.IsPrimaryRequisitionPatient),1),SecundaryIns = Owner.Owner.FindBillTypeName(PatientBillingInfos.Where(filter.IsSecondaryRequisitionPatient),2),tertiaryIns = Owner.Owner.FindBillTypeName(PatientBillingInfos.Where(filter.IsTertiaryRequisitionPatient),3),PatientID = filter.Requisition.PatientId,PatientBillingInfo = Owner.Owner.BuildBillingSummary(PatientBillingInfos.Where(filter.IsRequisitionPatientBillingMatch))};
                return dto;
            }
        }

        /// <summary>
        /// Per-requisition counterpart of OrderPatientFilter: each predicate passes patient billing
        /// records whose patient id equals the requisition's.
        /// </summary>
        private sealed class RequisitionPatientFilter
        {
            public BillingProjection<int, string, BillingType, string, string, DateTime?, string, string, DateTime, DateTime, bool, RequisitionStatus, ICollection<RequisitionTest>, int, ICollection<Physician>, ICollection<MIVITIX.Core.Domain.Data.Entities.Archive.BillingInformation>> Requisition;

            internal bool IsPrimaryRequisitionPatient(PatientBillingInformation billingInfo)
            {
                return billingInfo.PatientId == Requisition.PatientId;
            }

            internal bool IsSecondaryRequisitionPatient(PatientBillingInformation billingInfo)
            {
                return billingInfo.PatientId == Requisition.PatientId;
            }

            internal bool IsTertiaryRequisitionPatient(PatientBillingInformation billingInfo)
            {
                return billingInfo.PatientId == Requisition.PatientId;
            }

            internal bool IsRequisitionPatientBillingMatch(PatientBillingInformation billingInfo)
            {
                return billingInfo.PatientId == Requisition.PatientId;
            }
        }

        /// <summary>
        /// Defers an order billing update: the request and contract id are stored first, and
        /// SubmitOrderBilling forwards them later.
        /// </summary>
        private sealed class OrderBillingBatch
        {
            public OrderBillingUpdater Owner;
            public BillingRequest Request;
            public int? ContractId;

            internal void SubmitOrderBilling()
            {
                // Request fields are read when this runs, not when the batch is set up, so Request
                // must be non-null by then. The location passed is always WaiveOffOnly.
                Owner.UpdateOrdersBilling(Request.OrderIds,Request.BillTo,ContractId,Request.BillTypeId,Request.PayerId,LocationType.WaiveOffOnly);
            }
        }

        /// <summary>
        /// Requisition counterpart of OrderBillingBatch, forwarding the request's requisition ids
        /// instead of order ids.
        /// </summary>
        private sealed class RequisitionBillingBatch
        {
            public OrderBillingUpdater Owner;
            public BillingRequest Request;
            public int? ContractId;

            internal void SubmitRequisitionBilling()
            {
                // As with orders, the stored Request is read only at call time, and WaiveOffOnly
                // is always passed.
                Owner.UpdateRequisitionsBilling(Request.RequisitionIds,Request.BillTo,ContractId,Request.BillTypeId,Request.PayerId,LocationType.WaiveOffOnly);
            }
        }

        /// <summary>
        /// Holds the order ids for a deferred waive call.
        /// </summary>
        private sealed class OrderWaiveContext
        {
            public IEnumerable<int> OrderIds;

            internal void WaiveOrders()
            {
                // The billing order service is created from the global provider service for this
                // one call, and the using block disposes it even if WaiveOrders throws.
                using (var billingOrderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderService>())
                {
                    billingOrderService.WaiveOrders(OrderIds);
                }
            }
        }

        /// <summary>
        /// Carries a single bill type id for a lookup.
        /// </summary>
        private sealed class BillTypeContext
        {
            public int BillTypeId;
        }

        /// <summary>
        /// Matches a requisition billing link only when both its bill type and its payer equal the
        /// stored ones.
        /// </summary>
        private sealed class BillTypePayerScope
        {
            public int BillTypeId;
            public int? PayerId;

            internal bool MatchesRequisitionBilling(M2MRequisitionBillingInformation billingInfo)
            {
                // Equality on the nullable payer is lifted, so a null PayerId equals only a null
                // payer. With BillTypeId 3 and PayerId null, a link with bill type 3 and payer 7
                // does not match.
                return billingInfo.Billing.BillTypeId == BillTypeId && billingInfo.Billing.PayerId == PayerId;
            }
        }

        /// <summary>
        /// Selects every billing link except the current one.
        /// </summary>
        private sealed class OtherRequisitionSelector
        {
            public M2MRequisitionBillingInformation CurrentRequisition;

            internal bool IsOtherRequisition(M2MRequisitionBillingInformation billingInfo)
            {
                // Links are told apart by Id, so CurrentRequisition must be set or this throws.
                return billingInfo.Id != CurrentRequisition.Id;
            }
        }

        /// <summary>
        /// Same bill-type-and-payer test as BillTypePayerScope, applied to patient billing records
        /// instead of requisition links.
        /// </summary>
        private sealed class PatientBillingMatcher
        {
            public MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions.Requisition Requisition;
            public int BillTypeId;
            public int? PayerId;

            internal bool MatchesPatientBilling(PatientBillingInformation billingInfo)
            {
                // A null PayerId matches only patient billing records whose payer is also null.
                return billingInfo.BillTypeId == BillTypeId && billingInfo.PayerId == PayerId;
            }
        }

        /// <summary>
        /// Holds the same values as OrderBillingBatch for a later order billing call.
        /// </summary>
        private sealed class OrderBillingRetry
        {
            public OrderBillingUpdater Owner;
            public BillingRequest Request;
            public int? ContractId;

            internal void RetryOrderBilling()
            {
                // Forwards exactly what SubmitOrderBilling forwards: the stored request's order
                // ids, bill-to, bill type and payer, plus the stored contract id and WaiveOffOnly.
                Owner.UpdateOrdersBilling(Request.OrderIds,Request.BillTo,ContractId,Request.BillTypeId,Request.PayerId,LocationType.WaiveOffOnly);
            }
        }

        private sealed partial class BillingLookupContext
        {
            /// <summary>
            /// Updater, bill-to value, location and contract id shared by the lookups that run
            /// against this context.
            /// </summary>
            public OrderBillingUpdater Owner;
            public string BillTo;
            public LocationType Location;
            public int? ContractId;
        }
    }
}
