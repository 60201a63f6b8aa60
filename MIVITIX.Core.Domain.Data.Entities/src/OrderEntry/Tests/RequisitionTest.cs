/*
 * Holds one test placed on a requisition, with the same basic order fields as M2MOrderTest. These
 * include level, status, cancellation, physician, parent test, standing-order owner, collection
 * sites and documents, but no result, review or release data. The constructor starts each instance
 * with Status set to Open, and its collections are left unset.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests
{
    public class RequisitionTest : LISEntity
    {
        public RequisitionTest()
        {
            Status = TestStatus.Open;
        }

        public Int32 Level { get; set; }
        public TestStatus Status { get; set; }
        public String PlacerOrderNumber { get; set; }
        public Boolean EnteredManually { get; set; }
        /// <summary>
        /// Cancelled and CancelledDate are separate fields, and setting one does not set the other.
        /// </summary>
        public Boolean Cancelled { get; set; }
        public DateTime? CancelledDate { get; set; }
        [MaxLength(100)] public String MedicalNecessityType { get; set; }

        public Int32? PhysicianId { get; set; }
        public virtual Physician Physician { get; set; }
        public String Comments { get; set; }
        public String CanceledComments { get; set; }

        public Int32 RequisitionId { get; set; }
        /// <summary>
        /// The Requisition type is written with its full namespace because the Requisitions
        /// namespace is not imported in this file.
        /// </summary>
        public virtual MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions.Requisition Requisition { get; set; }

        public Int32 TestId { get; set; }
        public virtual Test Test { get; set; }

        /// <summary>
        /// StandingOrderOwnerId is nullable, so a requisition test need not belong to a standing
        /// order, whereas RequisitionId and TestId are non-nullable.
        /// </summary>
        public virtual StandingOrder StandingOrderOwner { get; set; }
        public Int32? StandingOrderOwnerId { get; set; }

        public Int32? ParentTestId { get; set; }
        public virtual Test ParentTest { get; set; }


        public Int32? ConfirmatoryMedicationOwnerId { get; set; }
        public virtual Medication ConfirmatoryMedicationOwner { get; set; }


        public virtual ICollection<MicrobiologyRequisitionCollectionSite> CollectionSites { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        public TestBillingType ReferenceLabBillingType { get; set; }
    }
}
