/*
 * Row shape for billing order lists. It puts order dates and statuses, patient demographics and
 * address, client, unit, bill type, payers, insurance ids and fees side by side, keeping both an
 * id and its display text for most lookups. Id, Active, the audit dates and RowVersion come from
 * LISEntity.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Views.Billing
{
    public class vwBillingOrders : LISEntity
    {
        public string OrderCode { get; set; }
        /// <summary>
        /// OrderDate is non-nullable, unlike the collection and received dates, so an unset value
        /// reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public DateTime? OrderCollectionDate { get; set; }
        public DateTime? OrderReceivedDate { get; set; }

        public BillingType OrderBillTo { get; set; }
        public OrderStatus OrderStatus { get; set; }
        public BillingStatus OrderBillingStatus { get; set; }
        public OrderRequisitionStatus OrderStatusJob { get; set; }

        public int PatientId { get; set; }
        public string PatientLastName { get; set; }
        public string PatientMiddleName { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientAddress { get; set; }
        /// <summary>
        /// Each location id is nullable and set independently of its text field, so code reading
        /// one must not assume the other is set.
        /// </summary>
        public int? PatientCityId { get; set; }
        public string PatientCity { get; set; }
        public int? PatientStateId { get; set; }
        public string PatientState { get; set; }
        public int? PatientZipCodeId { get; set; }
        public string PatientZipCode { get; set; }
        public string PatientZipCodeExtra { get; set; }
        public string PatientGender { get; set; }
        public DateTime? PatientDoB { get; set; }

        public string Bed { get; set; }
        public string Room { get; set; }

        public int ClientId { get; set; }
        public string Client { get; set; }

        public int? UnitId { get; set; }
        public string Unit { get; set; }

        public int? M2MOrderBillingPosition { get; set; }

        public int? BillTypeId { get; set; }
        public string BillType { get; set; }
        /// <summary>
        /// Only the first payer carries an id; Payer2, Payer3 and their insurance ids are text
        /// only.
        /// </summary>
        public int? PayerId { get; set; }
        public string Payer { get; set; }

        public string TestNames { get; set; }
        public string Tags { get; set; }

        public string Priority { get; set; }

        public int? CollectedById { get; set; }
        public string CollectedBy { get; set; }

        public string InsuranceId { get; set; }
        public string DiagnosisCodes { get; set; }
        public string OrderingPhysicians { get; set; }
        /// <summary>
        /// Both fees are strings, so any arithmetic on them needs parsing first.
        /// </summary>
        public string AditionalFee { get; set; }
        public string TravelFee { get; set; }
        public string Payer2 { get; set; }
        public string Payer3 { get; set; }
        public string InsuranceId2 { get; set; }
        public string InsuranceId3 { get; set; }
        public string PatientPhone { get; set; }
        public string ClientNPI { get; set; }
        public BillingSystemStatus BillingSystemStatus { get; set; }

        public string PatientCode { get; set; }

        public string ClientCode { get; set; }

        public bool PatientResponsability { get; set; }
        /// <summary>
        /// Nullable, so a row can carry no eligibility status at all, distinct from any enum
        /// member.
        /// </summary>
        public EligibilityProcessingStatus? EligibilityCheckStatus { get; set; }

        public DateTime? InjuryDate { get; set; }
    }
}
