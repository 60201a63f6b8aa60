/*
 * Serializable data for an order's main tab: order status, dates and priority, the patient's
 * identity and address fields, physicians and tests, specimens, cancellation reasons, collection
 * sites and billing. It has no logic, so any consistency between paired fields is kept by the code
 * that fills it.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    [Serializable]
    public class OrderMainTabDTO : LISDTO
    {
        #region Properties

        public int? CreatedById { get; set; }
        public string Code { get; set; }
        public OrderStatus Status { get; set; }
        public string Priority { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime OrderDate { get; set; }
        /// <summary>
        /// CollectionDate and ReceivedDate are nullable, but OrderDate always has a value.
        /// </summary>
        public DateTime? ReceivedDate { get; set; }
        public ClinicalInfo? Fasting { get; set; }

        //Related patient
        public int PatientId { get; set; }
        public string PatientCode { get; set; }
        public DateTime? PatientDob { get; set; }
        public string PatientCity { get; set; }
        public string PatientStateCode { get; set; }
        public string PatientZipCode { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public bool PrintedLabels { get; set; }
        public int ClientId { get; set; }

        public int? PatientPrimaryPhysicianId { get; set; }
        public IList<int> Physicians { get; set; }
        /// <summary>
        /// Tests holds test ids, while TestsDto below holds full order-test objects; both describe
        /// tests, but nothing here keeps them in step.
        /// </summary>
        public IList<int> Tests { get; set; }

        public IList<M2MOrderTestDTO> TestsDto { get; set; }
        public IList<OrderSpecimenDTO> SpecimensDto { get; set; }

        public OrderRequisitionStatus OrderStatusJob { get; set; }

        public IList<int> CancellationReasons { get; set; }
        /// <summary>
        /// Collection sites come both as ids and as a single names string, and the string is
        /// independent of the id list.
        /// </summary>
        public IList<int> CollectionSitesIds { get; set; }
        public string CollectionSitesNames { get; set; }

        public BillingType BillingType { get; set; }
        public BillingStatus BillingStatus { get; set; }

        public int ScheduleTimes { get; set; }
        public int ReactivationRuleApplied { get; set; }
        public int? RelatedEntryId { get; set; }  
        
        #endregion
    }
}
