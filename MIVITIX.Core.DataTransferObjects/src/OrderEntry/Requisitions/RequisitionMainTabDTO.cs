/*
 * Holds the fields a requisition main tab shows: header values, patient identity and address
 * parts, client and physician Ids, nested test and specimen DTOs, status, cancellation and
 * collection site data, and billing and scheduling counters. It has only auto-properties and no
 * mapping constructor, so every value comes from whoever fills it and every list starts as null.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    [Serializable]
    public class RequisitionMainTabDTO : LISDTO
    {
        public int? CreatedById { get; set; }

        public string Code { get; set; }

        public RequisitionStatus Status { get; set; }

        public string Priority { get; set; }

        public DateTime CollectionDate { get; set; }

        public Core.Shared.Enums.ReferenceLab.ClinicalInfo? Fasting { get; set; }

        public int PatientId { get; set; }

        public string PatientFirstName { get; set; }

        public string PatientCode { get; set; }

        public DateTime? PatientDob { get; set; }

        public string PatientCity { get; set; }

        public string PatientStateCode { get; set; }

        public string PatientZipCode { get; set; }

        public string PatientLastName { get; set; }

        public bool PrintedLabels { get; set; }

        public int ClientId { get; set; }

        public int? PatientPrimaryPhysicianId { get; set; }

        public IList<int> Physicians { get; set; }

        public IList<RequisitionTestDTO> TestsDto { get; set; }

        public IList<RequisitionSpecimenDTO> SpecimensDto { get; set; }

        public OrderRequisitionStatus RequisitionStatusJob { get; set; }

        public IList<int> CancellationReasons { get; set; }

        /// <summary>
        /// Collection sites appear twice, as Ids here and as one display string in
        /// CollectionSitesNames; nothing in this class keeps the two in step.
        /// </summary>
        public IList<int> CollectionSitesIds { get; set; }

        public string CollectionSitesNames { get; set; }

        /// <summary>
        /// Nullable, so null is distinct from false.
        /// </summary>
        public bool? SendNotification { get; set; }

        public BillingType BillingType { get; set; }

        public int ScheduleTimes { get; set; }

        public int ReactivationRuleApplied { get; set; }
    }
}
