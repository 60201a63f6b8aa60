/*
 * Serializable copy of an order entity for moving data between layers. The parameterless
 * constructor leaves every property at its default, so callers or a serializer can fill it. The
 * other constructor copies scalar fields from an Order, flattens related entity collections to id
 * lists, and wraps child entities in their own DTOs through each DTO's entity constructor.
 * Properties that the Order constructor does not touch keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    [Serializable]
    public class OrderDTO : LISDTO
    {
        #region Constructors

        /// <summary>
        /// Leaves all lists null, unlike the Order constructor, which supplies empty id lists.
        /// </summary>
        public OrderDTO()
        {
        }

        /// <summary>
        /// Copies the entity field by field, and the source must not be null because its members
        /// are read straight away. Two names differ between the types: CodeValue becomes Code and
        /// BillingInfoType becomes BillingType.
        /// </summary>
        public OrderDTO(Order c)
        {
            Id = c.Id;
            Sequence = c.Sequence;
            Code = c.CodeValue;
            CodeSeed = c.CodeSeed;
            Priority = c.Priority;
            CreatedDate = c.CreatedDate;
            ModifiedDate = c.ModifiedDate;
            OrderDate = c.OrderDate;
            CollectionDate = c.CollectionDate;
            SendNotification = c.SendNotification;
            NotifiedDate = c.NotifiedDate;
            Status = c.Status;
            BillingStatus = c.BillingStatus;
            PatientId = c.PatientId;
            PatientClientId = c.PatientClientId;
            Fasting = c.Fasting;
            ReceivedDate = c.ReceivedDate;
            BillingType = c.BillingInfoType;
            TravelFeeType = c.TravelFeeType;
            BillingUnits = c.BillingUnits;
            OrderEntryAlert = c.OrderEntryAlert;
            ReportComment = c.ReportComment;
            RequisitionComments = c.RequisitionComments;
            PatientFirstName = c.PatientFirstName;
            PatientLastName = c.PatientLastName;
            PatientPrimaryPhysicianId = c.PatientPrimaryPhysicianId;
            ConfirmatoryTests = c.ConfirmatoryTests;
            EmployerId = c.EmployerId;
            AttorneyId = c.AttorneyId;
            RequisitionTypeId = c.RequisitionTypeId;
            RelatedToEmployment = c.RelatedToEmployment;
            RelatedToAuto = c.RelatedToAuto;
            InjuryDate = c.InjuryDate;
            ExternalCollectedBy = c.ExternalCollectedBy;
            CollectedById = c.CollectedById;

            // Id collections are reduced to plain ids, and a null source collection becomes an
            // empty list rather than null; for example, collection sites with ids 4 and 9 give [4,
            // 9], and a null collection gives [].
            CollectionSites = c.CollectionSites?.Select(x => x.Id).ToList() ?? new List<int>();
            Physicians = c.Physicians?.Select(x => x.Id).ToList() ?? new List<int>();
            Cases = c.Cases?.Select(x => x.Id).ToList() ?? new List<int>();
            Documents = c.Documents?.Select(x => x.Id).ToList() ?? new List<int>();
            // Child objects are wrapped one by one through their DTO constructors, but here a null
            // source collection stays null, so readers of InternalComments, Specimens and
            // AdditionalCopies must check for null.
            InternalComments = c.InternalComments?.Select(x => new OrderInternalCommentDTO(x)).ToList();
            Specimens = c.Specimens?.Select(x => new OrderSpecimenDTO(x)).ToList();
            AdditionalCopies = c.AdditionalCopies?.Select(x => new OrderAdditionalCopyDTO(x)).ToList();

            // Medications and answers follow the same null-preserving wrap, while
            // CancellationReasons, like the id lists above, falls back to an empty list.
            MedicationsDto = c.Medications?.Select(x => new OrderMedicationDTO(x)).ToList();
            AnswersDto = c.Answers?.Select(x => new OrdersAnswerDTO(x)).ToList();
            CancellationReasons = c.CancellationReasons?.Select(x => x.Id).ToList() ?? new List<int>();

            Active = c.Active;
            // OrderStatusJob holds the requisition status enum, which is separate from Status.
            OrderStatusJob = c.OrderStatusJob;
        }

        #endregion

        #region Properties

        public OrderRequisitionStatus OrderStatusJob { get; set; }
        public IList<int> CancellationReasons { get; set; }
        /// <summary>
        /// CreatedById and CreationDate are not assigned by the Order constructor and stay null
        /// after it.
        /// </summary>
        public int? CreatedById { get; set; }
        public int Sequence { get; set; }
        public string Code { get; set; }
        public string CodeSeed { get; set; }
        public string Priority { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// OrderDate is non-nullable while most other dates are nullable, so it always holds a
        /// value, DateTime.MinValue by default.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public bool? SendNotification { get; set; }
        public DateTime? NotifiedDate { get; set; }
        public OrderStatus Status { get; set; }
        public BillingStatus BillingStatus { get; set; }
        public int PatientId { get; set; }
        public int PatientClientId { get; set; }
        public ClinicalInfo? Fasting { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public BillingType BillingType { get; set; }
        public TravelFeeType TravelFeeType { get; set; }
        public int BillingUnits { get; set; }
        public string OrderEntryAlert { get; set; }
        public string ReportComment { get; set; }
        public string RequisitionComments { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public int? PatientPrimaryPhysicianId { get; set; }
        public bool ConfirmatoryTests { get; set; }
        public int? EmployerId { get; set; }
        public int? AttorneyId { get; set; }
        public int? RequisitionTypeId { get; set; }
        public bool RelatedToEmployment { get; set; }
        public bool RelatedToAuto { get; set; }
        public DateTime? InjuryDate { get; set; }
        public string ExternalCollectedBy { get; set; }
        public int? CollectedById { get; set; }

        public virtual IList<int> Physicians { get; set; }
        public virtual IList<int> Cases { get; set; }
        public virtual IList<int> Documents { get; set; }
        /// <summary>
        /// Diagnosis, LifeStages and OrderTest are not set by the Order constructor, so they are
        /// null after it.
        /// </summary>
        public virtual IList<int> Diagnosis { get; set; }
        public virtual IList<int> LifeStages { get; set; }
        public virtual IList<int> CollectionSites { get; set; }
        public virtual IList<OrdersAnswerDTO> AnswersDto { get; set; }
        public virtual IList<OrderMedicationDTO> MedicationsDto { get; set; }
        public virtual IList<OrderInternalCommentDTO> InternalComments { get; set; }
        public virtual IList<M2MOrderTestDTO> OrderTest { get; set; }
        public virtual IList<OrderSpecimenDTO> Specimens { get; set; }
        public virtual IList<OrderAdditionalCopyDTO> AdditionalCopies { get; set; }

        /// <summary>
        /// CancelledDate, HasPendingResults, ReleasedDate and the online acknowledgement pair are
        /// also left at their defaults by the Order constructor.
        /// </summary>
        public DateTime? CancelledDate { get; set; }
        public int HasPendingResults { get; set; }
        public DateTime? ReleasedDate { get; set; }

        public DateTime? OnlineAckDateTime { get; set; }
        public string OnlineAckUser { get; set; }

        #endregion
    }
}
