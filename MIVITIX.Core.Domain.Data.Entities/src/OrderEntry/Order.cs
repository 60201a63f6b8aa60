/*
 * Holds one laboratory order as a data record. Scalar fields cover dates, statuses, billing flags
 * and locks for separate work areas, and integer keys are paired with navigation references to the
 * patient, staff and related records, beside many collections of child and linked records. The
 * constructor stamps the creation times, sets default statuses and fills eleven collections with
 * empty lists. The remaining collections stay null until something assigns them. A block of
 * patient, address and accident fields marked for deprecation keeps copies of that data on the
 * order itself, beside the Patient reference.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Common;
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
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry
{
    public class Order : LISEntity, ILockable, IDocumentable, ICase
    {
        /// <summary>
        /// Only defaults are set here and no keys are assigned, so PatientId and PatientClientId
        /// start at 0 until something sets them.
        /// </summary>
        public Order()
        {
            // CreationDate is a UTC instant, while OrderDate below is the local calendar date from
            // DateTime.Today, so the two can fall on different days: at 20:00 on a server at
            // UTC-5, CreationDate reads 01:00 of the next day while OrderDate holds the current
            // local date.
            CreationDate = DateTime.UtcNow;
            // Copying CreationDate instead of reading the clock a second time makes both stamps
            // start exactly equal.
            ModifiedDate = CreationDate;
            OrderDate = DateTime.Today;
            // CodeValue starts as an empty string rather than null, while CodeSeed is left null.
            CodeValue = string.Empty;
            Status = OrderStatus.Normal;
            BillingStatus = BillingStatus.ForInvoicing;
            BillingSystemStatus = BillingSystemStatus.Converted;
            // DftBillingStatus is a separate property that only shares its starting value with
            // BillingStatus; changing one later leaves the other as it was.
            DftBillingStatus = BillingStatus.ForInvoicing;
            TravelFeeType = TravelFeeType.None;
            TravelFeeBillingLevel = BillChargeStatus.ForInvoicing;

            // Only these eleven collections start empty. Answers, BilledEntitiesFree,
            // InvoiceDatas, Calls, Documents, Cases and every other collection not listed here are
            // null on a new instance, so adding to one of them needs a list assigned first.
            AdditionalCopies = new List<OrderAdditionalCopy>();
            Tests = new List<M2MOrderTest>();
            InternalComments = new List<OrderInternalComment>();
            CollectionSites = new List<CollectionSite>();
            Medications = new List<M2MMedicationOrder>();
            Physicians = new List<Physician>();
            CancellationReasons = new List<CancellationReason>();
            Specimens = new List<Order_Specimen>();
            BilledEntities = new List<BilledEntity>();
            RebillData = new List<RebillData>();
            InstrumentFiles = new List<M2MOrderInstrumentFile>();
        }

        public int Sequence { get; set; }
        /// <summary>
        /// CodeSeed and CodeValue share the same 13-character limit.
        /// </summary>
        [MaxLength(13)]
        public string CodeSeed { get; set; }
        [MaxLength(13)]
        public string CodeValue { get; set; }
        [MaxLength(50)]
        public string Priority { get; set; }
        public OrderRequisitionStatus OrderStatusJob { get; set; }
        /// <summary>
        /// Declared nullable even though the constructor fills it, so code reading this or
        /// ModifiedDate must still handle null, since the setters accept it.
        /// </summary>
        public DateTime? CreationDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// The Display attribute gives this property the label Date wherever annotation-based
        /// labels or validation messages are produced.
        /// </summary>
        [Display(Name = "Date")]
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        /// <summary>
        /// A nullable bool, so besides true and false it can be unset as null, which is its value
        /// on a new order because the constructor does not set it.
        /// </summary>
        public bool? SendNotification { get; set; }
        public DateTime? NotifiedDate { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public DateTime? DispatchedToPracticeFusion { get; set; }
        public bool ForceDispatchToPracticeFusion { get; set; }
        [MaxLength(250)]
        public string ExternalCollectedBy { get; set; }
        public DateTime? InjuryDate { get; set; }
        public string ReportComment { get; set; }
        public string RequisitionComments { get; set; }
        public string RefLabRequisitionComments { get; set; }
        [MaxLength(50)]
        public string ReceiverPlacerOrderNumber { get; set; }
        public virtual string SpecimenComments { get; set; }
        public string OrderEntryAlert { get; set; }
        public bool IsOnHold { get; set; }
        public bool RelatedToEmployment { get; set; }
        public bool RelatedToAuto { get; set; }
        public bool DoNotPool { get; set; }
        public BillingType BillingInfoType { get; set; }
        public int BillingUnits { get; set; }
        public TravelFeeType TravelFeeType { get; set; }
        public bool TravelFeeIncludedInInvoice { get; set; }
        public BillChargeStatus TravelFeeBillingLevel { get; set; }
        public bool AutomaticGenerated { get; set; }
        public OrderStatus Status { get; set; }
        public BillingStatus BillingStatus { get; set; }
        public BillingStatus DftBillingStatus { get; set; }
        public BillingSystemStatus BillingSystemStatus { get; set; }
        public string BillingPriorAuthorization { get; set; }
        public int ScheduleTimes { get; set; }
        public int ReactivationRuleApplied { get; set; }
        public DateTime? Reported { get; set; }
        public bool PrintedLabels { get; set; }
        public DateTime? BillDate { get; set; }
        [MaxLength(100)]
        public string LastStatusValue { get; set; }
        /// <summary>
        /// Results, microbiology, billing and toxicology each have their own employee id, employee
        /// reference and timestamp, so each area's lock is stored apart from the others. The
        /// microbiology timestamp is named MicroLockTime, and the results one is plain LockTime.
        /// </summary>
        public int? ResultsLockEmployeeId { get; set; }
        public virtual Employee ResultsLockEmployee { get; set; }
        public DateTime? LockTime { get; set; }
        public int? MicrobiologyLockEmployeeId { get; set; }
        public virtual Employee MicrobiologyLockEmployee { get; set; }
        public DateTime? MicroLockTime { get; set; }
        public int? BillLockEmployeeId { get; set; }
        public virtual Employee BillLockEmployee { get; set; }
        public DateTime? BillLockTime { get; set; }
        public int? ToxicologyLockEmployeeId { get; set; }
        public virtual Employee ToxicologyLockEmployee { get; set; }
        public DateTime? ToxicologyLockTime { get; set; }
        public DateTime? ReleasedDate { get; set; }
        public DateTime? CancelledDate { get; set; }
        public DateTime? CallRuleDate { get; set; }
        public int HasPendingResults { get; set; }
        public bool HasWaivedCharges { get; set; }
        public int RebillingLevel { get; set; }
        public int PatientResponsibilityBilledLevel { get; set; }
        public int Run { get; set; }
        public ABNStatus ABNStatus { get; set; }
        public DateTime? OnlineAckDateTime { get; set; }
        [MaxLength(30)]
        public string OnlineAckUser { get; set; }
        public bool ConfirmatoryTests { get; set; }
        /// <summary>
        /// Nullable, so an order with no recorded value holds null rather than any ClinicalInfo
        /// member.
        /// </summary>
        public ClinicalInfo? Fasting { get; set; }
        public bool MissingInfoUpdated { get; set; }
        public bool NonBillable { get; set; }

        //FK
        public int PatientId { get; set; }
        /// <summary>
        /// PatientId above is a plain int, unlike the nullable keys that follow, so the order's
        /// patient key cannot be null; a new instance holds 0 there until it is assigned.
        /// </summary>
        public virtual Patient Patient { get; set; }
        public int? CollectedById { get; set; }
        public virtual Employee CollectedBy { get; set; }
        public int? EmployerId { get; set; }
        public virtual Employer Employer { get; set; }
        public int? AttorneyId { get; set; }
        public virtual Attorney Attorney { get; set; }
        public int? RelatedEntryId { get; set; }
        public virtual Requisition RelatedEntry { get; set; }
        public int? PrimaryBillingInformationId { get; set; }
        /// <summary>
        /// Qualified with Archive to select that namespace's BillingInformation type among the many
        /// imported namespaces.
        /// </summary>
        public virtual Archive.BillingInformation PrimaryBillingInformation { get; set; }
        public int? RequisitionTypeId { get; set; }
        public virtual RequisitionType RequisitionType { get; set; }

        //Collections
        public virtual ICollection<OrderAnswer> Answers { get; set; }
        /// <summary>
        /// Answers, declared just above, is not filled by the constructor and is null on a new
        /// order, whereas this collection starts as an empty list.
        /// </summary>
        public virtual ICollection<OrderInternalComment> InternalComments { get; set; }
        public virtual ICollection<CollectionSite> CollectionSites { get; set; }
        public virtual ICollection<M2MMedicationOrder> Medications { get; set; }
        public virtual ICollection<Physician> Physicians { get; set; }
        public virtual ICollection<CancellationReason> CancellationReasons { get; set; }
        public virtual ICollection<Order_Specimen> Specimens { get; set; }
        public virtual ICollection<M2MOrderTest> Tests { get; set; }

        public virtual ICollection<BilledEntity> BilledEntities { get; set; }
        /// <summary>
        /// BilledEntitiesFree and InvoiceDatas stay null after construction, unlike BilledEntities
        /// and RebillData on either side of them.
        /// </summary>
        public virtual ICollection<BilledEntityFree> BilledEntitiesFree { get; set; }
        public virtual ICollection<InvoiceData> InvoiceDatas { get; set; }
        public virtual ICollection<RebillData> RebillData { get; set; }
        public virtual ICollection<Call> Calls { get; set; }
        public virtual ICollection<OrderSnoozeEntity> SnoozeEntities { get; set; }
        public virtual ICollection<OrderActionLog> OrderActionLogs { get; set; }
        public virtual ICollection<ResultsActionLog> ResultsActionLogs { get; set; }
        public virtual ICollection<MicrobiologyResultsActionLog> MicrobiologyResultsActionLog { get; set; }
        public virtual ICollection<Case> Cases { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        public virtual ICollection<LfPublisherTransmission> Transmissions { get; set; }
        public virtual ICollection<M2MOrderInstrumentFile> InstrumentFiles { get; set; }
        public virtual ICollection<InvoicePerDiem> InvoicePerDiems { get; set; }
        public virtual ICollection<HL7FT1BilleableItem> HL7FT1BilleableItems { get; set; }
        public virtual ICollection<M2MOrderSignatureImages> M2MOrderSignatureImages { get; set; }
        public virtual ICollection<OrderAdditionalCopy> AdditionalCopies { get; set; }
        public virtual ICollection<PathologyPrefix> PrefixesPathology { get; set; }
        public virtual ICollection<Tag> Tags { get; set; }
        public virtual ICollection<M2MBillingDiagnosisOrder> BillingDiagnoses { get; set; }
        public virtual ICollection<M2MBillingAditionalFeeOrder> AdditionalFees { get; set; }
        public virtual ICollection<M2MBillingTravelFeeOrder> TravelFees { get; set; }
        /// <summary>
        /// Qualified with Billing to name the BillingLifeStage type in the Billing namespace.
        /// </summary>
        public virtual ICollection<Billing.BillingLifeStage> LifeStages { get; set; }
        /// <summary>
        /// Each linked identifier may also point at a requisition, since both of its keys are
        /// nullable.
        /// </summary>
        public virtual ICollection<ForeignRequisitionIdentifier> ForeignRequisitionIdentifiers { get; set; }
        public virtual ICollection<OrderEligibilityLog> EligibilityLog { get; set; }
        public virtual ICollection<OrderTestTypeAnswer> TestTypeAnswers { get; set; }


        //BEGIN DEPRECATE
        [MaxLength(50)]
        public string PatientFirstName { get; set; }
        /// <summary>
        /// These per-order copies of the patient's name, identifiers, address and location are
        /// stored apart from the linked Patient record, and nothing in this class keeps them in
        /// step with it.
        /// </summary>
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
        /// Unlike the other patient keys in this block, PatientClientId is a non-nullable int and
        /// starts at 0 on a new order.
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
        public bool PatientResponsability { get; set; }
        [MaxLength(25)]
        public string ClaimCase { get; set; }
        public string MedicalNotes { get; set; }
        /// <summary>
        /// The Display label State names the accident state, which pairs with the AccidentState
        /// reference below.
        /// </summary>
        [Display(Name = "State")]
        public int? AccidentStateId { get; set; }
        public virtual State AccidentState { get; set; }
        //END DEPRECATE
    }
}
