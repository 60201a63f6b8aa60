/*
 * Requisition record: header dates and status, flags and billing settings, links to the patient
 * and staff, a set of patient fields stored on the requisition itself, and collections of tests,
 * specimens, answers, signatures, documents and logs. The constructor sets the creation defaults
 * and creates eleven of the collections, leaving the rest null until they are set or loaded. The
 * Patient-prefixed fields are independent values, so nothing in this class keeps them in step with
 * the Patient reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions
{
    public class Requisition : LISEntity, IDocumentable, ICase
    {
        
        public Requisition()
        {
            // CreationDate is a UTC instant, while OrderDate and CollectionDate take the local
            // date at midnight; at 21:00 local time in a zone five hours behind UTC, CreationDate
            // already falls on the next calendar day while OrderDate still shows today.
            this.CreationDate = DateTime.UtcNow;
            // Reuses the same value, so a new requisition has equal creation and modified times
            // until something changes one of them.
            this.ModifiedDate = this.CreationDate;
            this.OrderDate = DateTime.Today;
            this.CollectionDate = DateTime.Today;
            // Starts as an empty string rather than null, while CodeSeed is left null.
            this.CodeValue = string.Empty;
            this.Status = RequisitionStatus.Pending;
            this.TravelFeeType = TravelFeeType.NotRequired;

            // Only these eleven collections are created; Answers, Cases, Documents, Tags, the log
            // collections and the rest stay null, so check or assign them before adding.
            this.Tests = new List<RequisitionTest>();
            this.InternalComments = new List<RequisitionInternalComment>();
            this.CollectionSites = new List<CollectionSite>();
            this.Medications = new List<M2MMedicationRequisition>();
            this.Physicians = new List<Physician>();
            this.CancellationReasons = new List<CancellationReason>();
            this.Specimens = new List<RequisitionSpecimen>();
            this.AdditionalCopies = new List<RequisitionAdditionalCopy>();
            this.StandingOrders = new List<RequisitionStandingOrder>();
            this.InstrumentFiles = new List<RequisitionInstrumentFile>();
            this.SignatureImages = new List<RequisitionSignatureImage>();
        }

        #region Internal

        /// <summary>
        /// Plain int that is 0 on a new instance; nothing in this class derives it from the code
        /// fields.
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// CodeSeed and CodeValue share a 13-character cap.
        /// </summary>
        [MaxLength(13)]
        public string CodeSeed { get; set; }
            
        [MaxLength(13)]
        public string CodeValue { get; set; }

        [MaxLength(50)]
        public string Priority { get; set; }

        public OrderRequisitionStatus RequisitionStatusJob { get; set; }

        /// <summary>
        /// Nullable although the constructor fills both, so any code reading them must still allow
        /// null.
        /// </summary>
        public DateTime? CreationDate { get; set; }
        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// Not nullable, and set by the constructor to the local date at midnight rather than the
        /// UTC date.
        /// </summary>
        [Display(Name = "Date")]
        public DateTime OrderDate { get; set; }

        [MaxLength(50)]
        public string ReceiverPlacerOrderNumber { get; set; }

        public DateTime CollectionDate { get; set; }
        /// <summary>
        /// Nullable bool with three states: true, false and unset.
        /// </summary>
        public bool? SendNotification { get; set; }
        public DateTime? NotifiedDate { get; set; }

        public DateTime? ReceivedDate { get; set; }

        [MaxLength(250)]
        public string ExternalCollectedBy { get; set; }

        public DateTime? InjuryDate { get; set; }

        /// <summary>
        /// Comment and note texts without MaxLength are unbounded.
        /// </summary>
        public string ReportComment { get; set; }
        public string RequisitionComments { get; set; }
        public string RefLabRequisitionComments { get; set; }

        public virtual string SpecimenComments { get; set; }
        public string OrderEntryAlert { get; set; }

        /// <summary>
        /// IsOnHold, DoNotPool, PrintedLabels and the other bools here default to false.
        /// </summary>
        public bool IsOnHold { get; set; }

        public bool RelatedToEmployment { get; set; }

        public bool RelatedToAuto { get; set; }

        /// <summary>
        /// Optional link to an Order, which is null when there is none.
        /// </summary>
        public int? RelatedEntryId { get; set; }
        public virtual Order RelatedEntry { get; set; }

        public bool DoNotPool { get; set; }

        public BillingType BillingInfoType { get; set; }

        public int BillingUnits { get; set; }

        /// <summary>
        /// Defaults to NotRequired from the constructor.
        /// </summary>
        public TravelFeeType TravelFeeType { get; set; }

        public bool AutomaticGenerated { get; set; }

        /// <summary>
        /// Starts as Pending, while LastStatus, the same enum further down, gets no default and so
        /// holds the enum's zero value on a new instance.
        /// </summary>
        public RequisitionStatus Status { get; set; }

        /// <summary>
        /// Plain ints starting at 0, as does BillingUnits.
        /// </summary>
        public int ScheduleTimes { get; set; }
        public int ReactivationRuleApplied { get; set; }

        public DateTime? Reported { get; set; }

        public bool PrintedLabels { get; set; }

        /// <summary>
        /// The lock employee and the lock time are separate nullable fields, and nothing in this
        /// class sets or clears them as a pair.
        /// </summary>
        public int? MultipleOrdersLockEmployeeId { get; set; }
        public virtual Employee MultipleOrdersLockEmployee { get; set; }
        public DateTime? MultipleOrdersLockTime { get; set; }

        public DateTime? CancelledDate { get; set; }

        /// <summary>
        /// Non-nullable enum with no constructor default, so it starts at its zero value.
        /// </summary>
        public ABNStatus ABNStatus { get; set; }

        public DateTime? OnlineAckDateTime { get; set; }
        /// <summary>
        /// Up to 30 characters, paired with the acknowledgment time above.
        /// </summary>
        [MaxLength(30)]
        public string OnlineAckUser { get; set; }

        public bool ConfirmatoryTests { get; set; }

        /// <summary>
        /// Nullable enum, where null means unset.
        /// </summary>
        public ClinicalInfo? Fasting { get; set; }

        #endregion

        #region Navigational Properties

        /// <summary>
        /// Required non-nullable id; the Patient-prefixed fields further down are separate values
        /// from this reference.
        /// </summary>
        public int PatientId { get; set; }
        public virtual Patient Patient { get; set; }

        public int? CollectedById { get; set; }
        public virtual Employee CollectedBy { get; set; }

        public int? EmployerId { get; set; }
        public virtual Employer Employer { get; set; }

        public int? AttorneyId { get; set; }
        public virtual Attorney Attorney { get; set; }

        public int? PrimaryBillingInformationId { get; set; }
        public virtual BillingInformation PrimaryBillingInformation { get; set; }

        /// <summary>
        /// Not created by the constructor, so it is null on a new instance.
        /// </summary>
        public virtual ICollection<PathologyPrefix> PrefixesPathology { get; set; }

        public int? RequisitionTypeId { get; set; }
        public virtual RequisitionType RequisitionType { get; set; }

        public RequisitionStatus LastStatus { get; set; }

        public virtual ICollection<RequisitionAnswer> Answers { get; set; }
        public virtual ICollection<RequisitionInternalComment> InternalComments { get; set; }
        public virtual ICollection<CollectionSite> CollectionSites { get; set; }

        /// <summary>
        /// The collection site and specimen category matched against a case's in DAORequisition.AddCases.
        /// </summary>
        public int? CollectionSiteId { get; set; }

        public int? SpecimenCategoryId { get; set; }
        public virtual ICollection<M2MMedicationRequisition> Medications { get; set; }
        public virtual ICollection<Physician> Physicians { get; set; }
        public virtual ICollection<CancellationReason> CancellationReasons { get; set; }
        public virtual ICollection<RequisitionSpecimen> Specimens { get; set; }
        public virtual ICollection<RequisitionTest> Tests { get; set; }
        public virtual ICollection<RequisitionStandingOrder> StandingOrders { get; set; }
        public virtual ICollection<RequisitionSnooze> SnoozeEntities { get; set; }
        public virtual ICollection<RequisitionActionLog> ActionLogs { get; set; }
        public virtual ICollection<Case> Cases { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        public virtual ICollection<RequisitionInstrumentFile> InstrumentFiles { get; set; }
        public virtual ICollection<RequisitionSignatureImage> SignatureImages { get; set; }
        public virtual ICollection<RequisitionAdditionalCopy> AdditionalCopies { get; set; }
        public virtual ICollection<Tag> Tags { get; set; }
        public virtual ICollection<M2MBillingDiagnosisRequisition> BillingDiagnoses { get; set; }
        public virtual ICollection<BillingLifeStage> LifeStages { get; set; }
        public virtual ICollection<ForeignRequisitionIdentifier> ForeignRequisitionIdentifiers { get; set; }
        public virtual ICollection<RequisitionEligibilityLog> EligibilityLogs { get; set; }
        public virtual ICollection<RequisitionTestTypeAnswer> TestTypeAnswers { get; set; }

        #endregion

        #region Patient

        /// <summary>
        /// Patient fields held on the requisition itself; the caps match Patient's (50 for names,
        /// 10 for gender and civil status, 20 for record id and bed, 250 for address, 4 for the zip
        /// extra), so values taken from a patient fit unchanged.
        /// </summary>
        [MaxLength(50)]
        public string PatientFirstName { get; set; }
        [MaxLength(50)]
        public string PatientMiddleName { get; set; }
        [MaxLength(50)]
        public string PatientLastName { get; set; }
        [MaxLength(10)]
        public string PatientGender { get; set; }
        [MaxLength(20)]
        public string PatientMedicalRecordId { get; set; }
        [MaxLength(10)]
        public string PatientCivilStatus { get; set; }
        [MaxLength(20)]
        public string PatientBed { get; set; }

        [MaxLength(250)]
        public string PatientAddress { get; set; }
        /// <summary>
        /// Sits among the patient fields but has no counterpart on Patient.
        /// </summary>
        [MaxLength(50)]
        public string BillingPriorAuthorization { get; set; }

        /// <summary>
        /// Non-nullable, so 0 until set, unlike the optional room, physician and location ids that
        /// follow.
        /// </summary>
        public int PatientClientId { get; set; }
        public virtual Client PatientClient { get; set; }

        public int? PatientRoomId { get; set; }
        public virtual Room PatientRoom { get; set; }

        public int? PatientPrimaryPhysicianId { get; set; }
        public virtual Physician PatientPrimaryPhysician { get; set; }

        public int? PatientZipCodeId { get; set; }
		public virtual ZipCode PatientZipCode { get; set; }
        [MaxLength(4)]
        public string PatientZipCodeExtra { get; set; }

        public int? PatientCityId { get; set; }
		public virtual City PatientCity { get; set; }

        public int? PatientStateId { get; set; }
		public virtual State PatientState { get; set; }

        public int? PatientCountryId { get; set; }
		public virtual Country PatientCountry { get; set; }

        public int? PatientUnitId { get; set; }
		public virtual Unit PatientUnit { get; set; }
        #endregion

        #region Extras
        /// <summary>
        /// Unbounded free text.
        /// </summary>
        public string MedicalNotes { get; set; }
        #endregion


        #region HOPI
        /// <summary>
        /// A second State reference, independent of PatientStateId.
        /// </summary>
        [Display(Name = "State")]
        public int? AccidentStateId { get; set; }
        public virtual State AccidentState { get; set; }
        #endregion

    }
}
