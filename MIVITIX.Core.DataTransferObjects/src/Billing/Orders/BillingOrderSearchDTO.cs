/*
 * Flat result row for a billing order search. It holds order dates and statuses, patient identity
 * and address, room and bed, client, unit, and up to three payers with insurance IDs. It also
 * carries text columns for tests, tags, diagnoses, physicians and fees. RoomBed is the only
 * computed member; everything else is set by whoever builds the row.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Orders
{
    public class BillingOrderSearchDTO : LISDTO
    {
        public string OrderCode { get; set; }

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
        /// Location fields come in pairs: a nullable ID and its display text. Nothing here keeps
        /// the two in step.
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

        /// <summary>
        /// Empty when both parts are null or empty. Otherwise the two are joined by a dash even if
        /// one is missing, so Room "12" with no bed gives "12-", and Bed "B" alone gives "-B".
        /// </summary>
        public string RoomBed
        {
            get
            {
                if (string.IsNullOrEmpty(Room) && string.IsNullOrEmpty(Bed))
                {
                    return string.Empty;
                }

                return $"{Room}-{Bed}";
            }
        }

        public int ClientId { get; set; }

        public string Client { get; set; }

        public int? UnitId { get; set; }

        public string Unit { get; set; }

        public int? M2MOrderBillingPosition { get; set; }

        public int? BillTypeId { get; set; }

        public string BillType { get; set; }

        public int? PayerId { get; set; }

        public string Payer { get; set; }

        /// <summary>
        /// Each of these columns holds a single string that is already combined; this class neither
        /// splits nor formats them.
        /// </summary>
        public string TestNames { get; set; }

        public string Tags { get; set; }

        public string InsuranceId { get; set; }

        public string DiagnosisCodes { get; set; }

        public string OrderingPhysicians { get; set; }

        public string AditionalFee { get; set; }

        public string TravelFee { get; set; }

        /// <summary>
        /// The second and third payer and insurance ID sit beside the unnumbered first pair.
        /// </summary>
        public string Payer2 { get; set; }

        public string Payer3 { get; set; }

        public string InsuranceId2 { get; set; }

        public string InsuranceId3 { get; set; }

        public string PatientPhone { get; set; }
        public string ClientNPI { get; set; }
        public bool PatientResponsability { get; set; }
        public string PatientCode { get; set; }
        /// <summary>
        /// Null when no eligibility status has been set, which is distinct from every enum value.
        /// </summary>
        public EligibilityProcessingStatus? EligibilityCheckStatus { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int BillingTypeId { get; set; }
        public int DeletedCase { get; set; }
        public int InvoiceChargeId { get; set; }
        public bool IsHoldResultEnabled { get; set; }
        public bool IsStatusBilled { get; set; }
        public bool IsStatusCancel { get; set; }
        public bool IsStatusComplete { get; set; }
    }
}
