/*
 * Row shape for toxicology order lists. It repeats the order columns of vwOrders up through
 * OrderPhysicians and adds two medication text fields. It leaves out the related-entry, patient
 * code, eligibility and injury fields.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;

namespace MIVITIX.Core.Domain.Data.Views
{
    public class vwToxicologyOrder : LISEntity
    {
        public string Code { get; set; }
        public string Priority { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ReceivedDate { get; set; }

        /// <summary>
        /// BillTo and the three status fields use the same enum types as vwOrders.
        /// </summary>
        public BillingType BillTo { get; set; }
        public OrderStatus Status { get; set; }
        public BillingStatus OrderBillingStatus { get; set; }
        public OrderRequisitionStatus OrderStatusJob { get; set; }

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

        /// <summary>
        /// ClientId is non-nullable while UnitId is nullable, so every row carries a client id but
        /// may lack a unit.
        /// </summary>
        public int ClientId { get; set; }
        public string Client { get; set; }

        public int? UnitId { get; set; }
        public string Unit { get; set; }

        public string TestNames { get; set; }
        public string Tags { get; set; }

        public int? CollectedById { get; set; }
        public string CollectedBy { get; set; }

        /// <summary>
        /// Same int type as in vwOrders, so mapping between the two views needs no conversion.
        /// </summary>
        public int HasPendingResults { get; set; }
        public bool HasWaivedCharges { get; set; }
        public int RebillingLevel { get; set; }
        public string CancellationReasons { get; set; }

        /// <summary>
        /// Nullable fasting info; null differs from every ClinicalInfo member.
        /// </summary>
        public ClinicalInfo? Fasting { get; set; }

        public string Employees { get; set; }

        public string OrderPhysicians { get; set; }

        /// <summary>
        /// Medications and PatientMedications are separate strings; nothing here relates one to the
        /// other.
        /// </summary>
        public string Medications { get; set; }

        public string PatientMedications { get; set; }
    }
}
