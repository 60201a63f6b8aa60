/*
 * Row shape for requisition lists. It has the same patient, client, unit, test and staff columns
 * as vwOrders, but uses a RequisitionStatus in place of the order status. It has no billing or
 * result indicators, and its physician text is named for requisitions.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;

namespace MIVITIX.Core.Domain.Data.Views
{
    public class vwRequisitions : LISEntity
    {
        /// <summary>
        /// Code and OrderDate are non-nullable; the collection and received dates may be null.
        /// </summary>
        public string Code { get; set; }
        public string Priority { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ReceivedDate { get; set; }

        public BillingType BillTo { get; set; }
        public RequisitionStatus Status { get; set; }
        /// <summary>
        /// Shares the OrderRequisitionStatus enum with the order views' job status, so both draw on
        /// one set of values.
        /// </summary>
        public OrderRequisitionStatus RequisitionStatusJob { get; set; }

        public int PatientId { get; set; }
        public string PatientLastName { get; set; }
        public string PatientMiddleName { get; set; }
        public string PatientFirstName { get; set; }
        public DateTime? PatientBirthDate { get; set; }
        public string PatientAddress { get; set; }
        public int? PatientCityId { get; set; }
        public string PatientCity { get; set; }
        public int? PatientStateId { get; set; }
        public string PatientState { get; set; }
        public int? PatientZipCodeId { get; set; }
        public string PatientZipCode { get; set; }
        public string PatientZipCodeExtra { get; set; }
        public string PatientGender { get; set; }

        public string Bed { get; set; }
        public string Room { get; set; }

        public int ClientId { get; set; }
        public string Client { get; set; }

        public int? UnitId { get; set; }
        public string Unit { get; set; }

        public string TestNames { get; set; }
        public string Tags { get; set; }

        public int? CollectedById { get; set; }
        public string CollectedBy { get; set; }
        public string CancellationReasons { get; set; }

        /// <summary>
        /// Nullable, so an absent fasting value is distinct from any ClinicalInfo member.
        /// </summary>
        public ClinicalInfo? Fasting { get; set; }

        public string Employees { get; set; }

        public string RequisitionPhysicians { get; set; }

        /// <summary>
        /// RelatedEntryId comes with OrderCode here, whereas vwOrders pairs it with
        /// RequisitionCode.
        /// </summary>
        public int? RelatedEntryId { get; set; }
        public string OrderCode { get; set; }

        public string PatientCode { get; set; }
        /// <summary>
        /// Nullable eligibility state; null is distinct from every EligibilityProcessingStatus
        /// member.
        /// </summary>
        public EligibilityProcessingStatus? EligibilityCheckStatus { get; set; }
    }
}
