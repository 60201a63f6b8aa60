/*
 * Describes a recurring order for one patient as a data entity. It ties a patient, physician, test
 * and schedule to the requisitions, cases, documents, fees, diagnoses and action logs attached to
 * it. Id properties sit beside their navigation properties. The Patient region also keeps patient
 * details as plain fields on the order itself. The constructor fills only the recurrence and the
 * diagnosis list, so code that adds to any other collection on a new instance has to create that
 * collection first.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry
{
    public class StandingOrder : LISEntity, IDocumentable, ICase
    {
        /// <summary>
        /// Schedule and Diagnostics get fresh objects so a new order can take a recurrence and
        /// diagnoses without null checks. The other collections are not set here.
        /// </summary>
        public StandingOrder()
        {
            Schedule = new StandingOrderRecurrence();
            Diagnostics = new List<Diagnosis>();
        }

        public virtual DateTime? LastCancelDate { get; set; }
        public virtual String RequisitionComments { get; set; }
        public virtual String SpecimenComments { get; set; }
        /// <summary>
        /// Status is not set by the constructor, so a new order starts at the enum's zero value
        /// until something assigns it.
        /// </summary>
        public StandingOrderStatus Status { get; set; }
        public Boolean SendNotification { get; set; }
        public Boolean DoNotPool { get; set; }

        /// <summary>
        /// PatientId is a non-nullable Int32, while PhysicianId, SchedulerId and TestId are
        /// nullable. An order can therefore exist without a physician, scheduler or test, but it
        /// always holds a patient id.
        /// </summary>
        public virtual Int32 PatientId { get; set; }
        public virtual Patient Patient { get; set; }

        public virtual Int32? PhysicianId { get; set; }
        public virtual Physician Physician { get; set; }

        public virtual StandingOrderRecurrence Schedule { get; set; }
        public Int32? SchedulerId { get; set; }
        public virtual Scheduler Scheduler { get; set; }
        public virtual Int32? TestId { get; set; }
        public virtual Test Test { get; set; }
        public virtual ICollection<StandingOrderInternalComment> InternalComments { get; set; }
        /// <summary>
        /// Two fee collections exist side by side. AditionalFees holds AditionalFee items directly,
        /// while AdditionalFees holds M2MBillingAdditionalFeeStandingOrder link rows. Filling one
        /// does not fill the other.
        /// </summary>
        public virtual ICollection<AditionalFee> AditionalFees { get; set; }
        public virtual ICollection<M2MBillingAdditionalFeeStandingOrder> AdditionalFees { get; set; }
        public virtual ICollection<Diagnosis> Diagnostics { get; set; }
        public virtual ICollection<StandingOrderAdditionalCopy> AdditionalCopies { get; set; }
        public virtual ICollection<RequisitionStandingOrder> Requisitions { get; set; }
        public virtual ICollection<Case> Cases { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        public virtual ICollection<StandingOrderActionLog> StandingOrderActionLogs { get; set; }
        public virtual ICollection<M2MBillingDiagnosisStandingOrder> BillingDiagnoses { get; set; }
        #region Patient

        /// <summary>
        /// Patient-prefixed fields keep patient details on the order itself, apart from the Patient
        /// navigation, so changing one does not change the other. Each MaxLength caps the stored
        /// text, for example 50 characters for names, 10 for gender and 4 for the zip extension.
        /// </summary>
        [MaxLength(50)] public String PatientFirstName { get; set; }
        [MaxLength(50)] public String PatientMiddleName { get; set; }
        [MaxLength(50)] public String PatientLastName { get; set; }
        [MaxLength(10)] public String PatientGender { get; set; }
        [MaxLength(20)] public String PatientMedicalRecordId { get; set; }
        [MaxLength(10)] public String PatientCivilStatus { get; set; }
        [MaxLength(20)] public String PatientBed { get; set; }
        [MaxLength(250)] public String PatientAddress { get; set; }
        /// <summary>
        /// LastStatus has the same StandingOrderStatus type as Status but is a second, separate
        /// value. Nothing in this class copies Status into it.
        /// </summary>
        public StandingOrderStatus LastStatus { get; set; }

        /// <summary>
        /// PatientClientId is non-nullable, so every order carries a client id. Room, primary
        /// physician, zip code, city, state, country and unit are all optional.
        /// </summary>
        public Int32 PatientClientId { get; set; }
        public virtual Client PatientClient { get; set; }
        public Int32? PatientRoomId { get; set; }
        public virtual Room PatientRoom { get; set; }
        public Int32? PatientPrimaryPhysicianId { get; set; }
        public virtual Physician PatientPrimaryPhysician { get; set; }
        public Int32? PatientZipCodeId { get; set; }
        public virtual ZipCode PatientZipCode { get; set; }
        [MaxLength(4)] public String PatientZipCodeExtra { get; set; }
        public Int32? PatientCityId { get; set; }
        public virtual City PatientCity { get; set; }
        public Int32? PatientStateId { get; set; }
        public virtual State PatientState { get; set; }
        public Int32? PatientCountryId { get; set; }
        public virtual Country PatientCountry { get; set; }
        public Int32? PatientUnitId { get; set; }
        public virtual Unit PatientUnit { get; set; }
        #endregion

    }
}
