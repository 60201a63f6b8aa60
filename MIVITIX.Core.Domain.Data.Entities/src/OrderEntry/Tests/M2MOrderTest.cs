/*
 * Records one test placed on one order, together with that test's working state. This covers its
 * parent test, result runs, review and release flags, microbiology results, reflex lineage,
 * reference-lab status and billing level. The constructor starts each instance as an open test
 * with no billing action, and gives it empty result-info objects and an empty billing-rule list.
 * Flags such as Released and Cancelled are stored apart from their nullable dates, so code that
 * changes one has to change the other itself.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests
{
    public class M2MOrderTest : LISEntity, IBillMarked
    {
        /// <summary>
        /// Status starts at Open and BillingLevel at NoAction. CriticalResultData,
        /// UpdatedResultAdditionalInfo and TestBillingRules are created so they can be written
        /// without null checks. Runs, Calls, Documents and the other collections stay unset.
        /// </summary>
        public M2MOrderTest()
        {
            CriticalResultData = new ResultAdditionalInfo();
            UpdatedResultAdditionalInfo = new UpdatedResultAdditionalInfo();
            Status = TestStatus.Open;
            BillingLevel = BillChargeStatus.NoAction;
            TestBillingRules = new List<TestBillingRule>();
        }

        /// <summary>
        /// OrderId and TestId are non-nullable, so each row names both an order and a test.
        /// </summary>
        public Int32 OrderId { get; set; }
        public virtual Order Order { get; set; }

        public Int32 TestId { get; set; }
        public virtual Test Test { get; set; }

        public Int32 Level { get; set; }

        /// <summary>
        /// ParentTestId is nullable, so an entry need not name a parent test.
        /// </summary>
        public Int32? ParentTestId { get; set; }
        public virtual Test ParentTest { get; set; }

        [MaxLength(100)] public String MedicalNecessityType { get; set; }
        public Int32? PhysicianId { get; set; }
        public virtual Physician Physician { get; set; }

        public virtual ICollection<TestRun> Runs { get; set; }
        /// <summary>
        /// ValidRunId points to a single TestRun and is nullable, so an entry can have runs in Runs
        /// and still have no valid run set. Nothing in this class checks that the valid run belongs
        /// to Runs.
        /// </summary>
        public Int32? ValidRunId { get; set; }
        public virtual TestRun ValidRun { get; set; }

        /// <summary>
        /// Reviewed, Released and PreliminaryReleased are each paired with a nullable date. Setting
        /// a flag does not fill in its date, so both have to be written together.
        /// </summary>
        public Boolean Reviewed { get; set; }
        public DateTime? ReviewedDate { get; set; }

        public Boolean Released { get; set; }
        public DateTime? ReleasedDate { get; set; }

        public Int32? ReleasedById { get; set; }
        public virtual Employee ReleasedBy { get; set; }

        public Boolean PreliminaryReleased { get; set; }
        public DateTime? PreliminaryReleasedDate { get; set; }

        public DateTime? SentToReferenceLabDate { get; set; }
        public DateTime? ResultsSentFromReferenceLabDate { get; set; }

        public String Comments { get; set; }
        public String CanceledComments { get; set; }

        public Int32? MicrobiologyFinalResultId { get; set; }
        public virtual MicrobiologyFinalResult MicrobiologyFinalResult { get; set; }

        public Int32? MicrobiologyPreliminaryResultId { get; set; }
        public virtual MicrobiologyPreliminaryResult MicrobiologyPreliminaryResult { get; set; }

        public virtual ICollection<M2MSourceM2MOrderTest> M2MSourceM2MOrderTests { get; set; }
        public virtual ICollection<M2MProcedureM2MOrderTest> M2MProcedureM2MOrderTests { get; set; }
        public virtual ClinicalRangeMicro ClinicalRangeMicro { get; set; }

        [MaxLength(150)] public String MicroFlag { get; set; }
        public TestStatus Status { get; set; }
        public virtual ResultAdditionalInfo CriticalResultData { get; set; }
        public virtual UpdatedResultAdditionalInfo UpdatedResultAdditionalInfo { get; set; }
        public BillChargeStatus BillingLevel { get; set; }

        public virtual ICollection<MicrobiologyOrderCollectionSite> CollectionSites { get; set; }
        public virtual ICollection<TestBillingRule> TestBillingRules { get; set; }
        public virtual ICollection<Call> Calls { get; set; }
        public virtual ICollection<Document> Documents { get; set; }

        public Boolean MarkedForRerun { get; set; }
        public Int32? ReflexOwnerId { get; set; }
        public virtual ReflexRule ReflexOwner { get; set; }
        public Int32? ReflexParentId { get; set; }
        /// <summary>
        /// ReflexParent refers back to another M2MOrderTest, so entries can form a chain.
        /// ReflexDepth is a separate nullable value that this class does not compute from that
        /// chain.
        /// </summary>
        public virtual M2MOrderTest ReflexParent { get; set; }
        public Int32? ReflexDepth { get; set; }

        public virtual StandingOrder StandingOrderOwner { get; set; }
        public Int32? StandingOrderOwnerId { get; set; }

        public String PlacerOrderNumber { get; set; }
        public Boolean EnteredManually { get; set; }
        public Boolean Cancelled { get; set; }
        public DateTime? CancelledDate { get; set; }
        public Int32? ConfirmatoryMedicationOwnerId { get; set; }
        public virtual Medication ConfirmatoryMedicationOwner { get; set; }

        public String ClinicalRangeComment { get; set; }

        /// <summary>
        /// ReferenceLabStatus and ReferenceLabResultStatus use the same enum but are independent
        /// fields.
        /// </summary>
        public ReferenceLabStatus ReferenceLabStatus { get; set; }
        public ReferenceLabStatus ReferenceLabResultStatus { get; set; }
        public TestBillingType ReferenceLabBillingType { get; set; }

        [MaxLength(250)] public String ReferenceRange { get; set; }

        [MaxLength(150)] public String MeasuringUnit { get; set; }
        [MaxLength(25)] public String AlphaResultCode { get; set; }
    }
}
