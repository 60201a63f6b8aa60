/*
 * Carries a full requisition between the domain layer and its callers as a serializable object,
 * built either empty or from a Requisition entity. The mapping constructor copies scalar fields
 * one to one. It reduces related entity collections such as physicians, cases, documents,
 * cancellation reasons and collection sites to lists of their Ids. It wraps tests, specimens,
 * internal comments, additional copies, medications and answers in their own DTO types through
 * those types' constructors. Several properties are never touched by the constructor and keep
 * their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    [Serializable]
    public class RequisitionDTO : LISDTO
    {
        /// <summary>
        /// Not filled by the mapping constructor, so it stays null unless it is set afterwards.
        /// </summary>
        public int? CreatedById { get; set; }

        public int Sequence { get; set; }

        public string CodeSeed { get; set; }

        public DateTime? NotifiedDate { get; set; }

        public OrderRequisitionStatus RequisitionStatusJob { get; set; }

        /// <summary>
        /// Holds only cancellation reason Ids, and is an empty list rather than null after mapping.
        /// </summary>
        public IList<int> CancellationReasons { get; set; }

        /// <summary>
        /// Filled from the entity's CodeValue; CodeSeed and Sequence are copied separately beside
        /// it.
        /// </summary>
        public string Code { get; set; }

        public string Priority { get; set; }

        public DateTime CollectionDate { get; set; }

        public RequisitionStatus Status { get; set; }
        public ABNStatus ABNStatus { get; set; }

        public Core.Shared.Enums.ReferenceLab.ClinicalInfo? Fasting { get; set; }

        public int PatientId { get; set; }

        public string PatientFirstName { get; set; }

        /// <summary>
        /// The mapping constructor copies both patient names but not this date, which stays null.
        /// </summary>
        public DateTime? PatientBirthDate { get; set; }

        public string PatientLastName { get; set; }

        /// <summary>
        /// Taken from the entity's PatientClientId when mapped; ClientName is not set there.
        /// </summary>
        public int ClientId { get; set; }

        public string ClientName { get; set; }

        public int? PatientPrimaryPhysicianId { get; set; }

        public IList<int> Physicians { get; set; }

        /// <summary>
        /// Plain test Ids, separate from TestsDto; the mapping constructor fills only TestsDto and
        /// leaves this null.
        /// </summary>
        public IList<int> Tests { get; set; }

        public IList<RequisitionTestDTO> TestsDto { get; set; }

        public IList<RequisitionSpecimenDTO> SpecimensDto { get; set; }

        public string ReportComment { get; set; }

        public string RequisitionComments { get; set; }

        public string RefLabRequisitionComments { get; set; }

        public string OrderEntryAlert { get; set; }

        public IList<RequisitionInternalCommentDTO> InternalCommentsDto { get; set; }

        public bool ConfirmatoryTests { get; set; }

        public IList<RequisitionMedicationDTO> MedicationsDto { get; set; }

        /// <summary>
        /// LifeStages and Diagnosis are likewise left null by the mapping constructor.
        /// </summary>
        public IList<int> LifeStages { get; set; }

        public IList<int> CollectionSites { get; set; }

        public int? EmployerId { get; set; }

        public int? AttorneyId { get; set; }

        public int? RequisitionTypeId { get; set; }

        public bool RelatedToEmployment { get; set; }

        public bool RelatedToAuto { get; set; }

        public DateTime? InjuryDate { get; set; }

        public string ExternalCollectedBy { get; set; }

        public int? CollectedById { get; set; }

        public IList<RequisitionsAnswerDTO> AnswersDto { get; set; }

        public IList<RequisitionAdditionalCopyDTO> AdditionalCopiesDto { get; set; }

        public IList<int> Documents { get; set; }

        public IList<int> Cases { get; set; }

        /// <summary>
        /// Mapped from the entity's BillingInfoType.
        /// </summary>
        public BillingType BillingType { get; set; }

        public TravelFeeType TravelFeeType { get; set; }

        public int BillingUnits { get; set; }

        public IList<int> Diagnosis { get; set; }

        public string BillingPriorAuthorization { get; set; }

        /// <summary>
        /// Virtual and never assigned by either constructor, so it is null unless other code sets
        /// it.
        /// </summary>
        public virtual IList<M2MBillingAdditionalFeeRequisitionDTO> AdditionalFees { get; set; }

        /// <summary>
        /// Leaves every list null and every value at its default.
        /// </summary>
        public RequisitionDTO()
        { }

        /// <summary>
        /// Reads c with no null check, so c must not be null; its collections may be null.
        /// </summary>
        public RequisitionDTO(Requisition c)
        {
            this.Id = c.Id;
            this.Active = c.Active;
            this.Sequence = c.Sequence;
            this.Code = c.CodeValue;
            this.CodeSeed = c.CodeSeed;
            this.Priority = c.Priority;
            this.CreatedDate = c.CreatedDate;
            this.CollectionDate = c.CollectionDate;
            this.NotifiedDate = c.NotifiedDate;
            this.Status = c.Status;
            this.ABNStatus = c.ABNStatus;
            this.PatientId = c.PatientId;
            this.ClientId = c.PatientClientId;
            this.Fasting = c.Fasting;
            this.BillingType = c.BillingInfoType;
            this.TravelFeeType = c.TravelFeeType;
            this.BillingUnits = c.BillingUnits;
            this.OrderEntryAlert = c.OrderEntryAlert;
            this.ReportComment = c.ReportComment;
            this.RequisitionComments = c.RequisitionComments;
            this.RefLabRequisitionComments = c.RefLabRequisitionComments;
            this.PatientFirstName = c.PatientFirstName;
            this.PatientLastName = c.PatientLastName;
            this.PatientPrimaryPhysicianId = c.PatientPrimaryPhysicianId;
            // Id lists fall back to a new empty list when the entity collection is null, so a null
            // Physicians gives an empty list rather than null.
            this.Physicians = c.Physicians?.Select(x => x.Id).ToList() ?? new List<int>();
            this.Cases = c.Cases?.Select(x => x.Id).ToList() ?? new List<int>();
            this.Documents = c.Documents?.Select(x => x.Id).ToList() ?? new List<int>();
            // Nested DTO lists have no fallback: a null InternalComments leaves
            // InternalCommentsDto null, and the same holds for tests, specimens, additional
            // copies, medications and answers.
            this.InternalCommentsDto = c.InternalComments?.Select(x => new RequisitionInternalCommentDTO(x)).ToList();
            this.TestsDto = c.Tests?.Select(x => new RequisitionTestDTO(x)).ToList();
            this.SpecimensDto = c.Specimens?.Select(x => new RequisitionSpecimenDTO(x)).ToList();
            this.AdditionalCopiesDto = c.AdditionalCopies?.Select(x => new RequisitionAdditionalCopyDTO(x)).ToList();
            this.CancellationReasons = c.CancellationReasons?.Select(x => x.Id).ToList() ?? new List<int>();
            RequisitionStatusJob = c.RequisitionStatusJob;
            this.ConfirmatoryTests = c.ConfirmatoryTests;
            this.EmployerId = c.EmployerId;
            this.AttorneyId = c.AttorneyId;
            this.RequisitionTypeId = c.RequisitionTypeId;
            this.RelatedToAuto = c.RelatedToAuto;
            this.RelatedToEmployment = c.RelatedToEmployment;
            this.InjuryDate = c.InjuryDate;
            this.ExternalCollectedBy = c.ExternalCollectedBy;
            this.CollectedById = c.CollectedById;
            // Collection sites follow the same Id-with-empty-fallback rule as physicians.
            this.CollectionSites = c.CollectionSites?.Select(x => x.Id).ToList() ?? new List<int>();
            this.MedicationsDto = c.Medications?.Select(x => new RequisitionMedicationDTO(x)).ToList();
            this.AnswersDto = c.Answers?.Select(x => new RequisitionsAnswerDTO(x)).ToList();
            this.BillingPriorAuthorization = c.BillingPriorAuthorization;
        }
    }
}
