/*
 * Carries one test on a requisition, together with values copied from its catalog test, in a
 * serializable shape. It can be built from a RequisitionTest entity or from any object that
 * exposes properties with the same names. The entity constructor copies the requisition-level
 * values directly, takes the test-level values from rt.Test, and reduces the attached documents to
 * their ids. Neither constructor sets Comments, HasAOEs or OrderTestID, so callers assign them
 * afterwards.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    [Serializable]
    public class RequisitionTestDTO : LISDTO
    {
        /// <summary>
        /// A new test starts as Pending, and every other member keeps its type default, so
        /// Documents is null until it is assigned.
        /// </summary>
        public RequisitionTestDTO() { Status = Shared.Enums.TestStatus.Pending; }

        /// <summary>
        /// Reads 24 properties by name from the argument's runtime type using reflection. If a name
        /// is missing, GetProperty returns null and GetValue then throws a NullReferenceException.
        /// Because param is dynamic, each assignment is bound at run time, so a value that does not
        /// convert to the target type (for example a long for Level) raises a
        /// RuntimeBinderException. Status takes whatever param holds rather than defaulting to
        /// Pending.
        /// </summary>
        public RequisitionTestDTO(dynamic param)
        {
            Id = param.GetType().GetProperty("Id").GetValue(param, null);
            Status = param.GetType().GetProperty("Status").GetValue(param, null);
            ReferenceLabBillingType = param.GetType().GetProperty("ReferenceLabBillingType").GetValue(param, null);
            CanceledComments = param.GetType().GetProperty("CanceledComments").GetValue(param, null);
            EnteredManually = param.GetType().GetProperty("EnteredManually").GetValue(param, null);
            Cancelled = param.GetType().GetProperty("Cancelled").GetValue(param, null);
            CancelledDate = param.GetType().GetProperty("CancelledDate").GetValue(param, null);
            Level = param.GetType().GetProperty("Level").GetValue(param, null);
            Active = param.GetType().GetProperty("Active").GetValue(param, null);
            PhysicianId = param.GetType().GetProperty("PhysicianId").GetValue(param, null);
            RequisitionId = param.GetType().GetProperty("RequisitionId").GetValue(param, null);
            TestId = param.GetType().GetProperty("TestId").GetValue(param, null);
            ParentTestId = param.GetType().GetProperty("ParentTestId").GetValue(param, null);
            ConfirmatoryMedicationOwnerId = param.GetType().GetProperty("ConfirmatoryMedicationOwnerId").GetValue(param, null);
            TestType = param.GetType().GetProperty("TestType").GetValue(param, null);
            TestCode = param.GetType().GetProperty("TestCode").GetValue(param, null);
            TestName = param.GetType().GetProperty("TestName").GetValue(param, null);
            ReferenceLabName = param.GetType().GetProperty("ReferenceLabName").GetValue(param, null);
            OrderEntryAlert = param.GetType().GetProperty("OrderEntryAlert").GetValue(param, null);
            // Documents must already be an IList<int>-compatible value such as a List<int>, and a
            // null value stays null here.
            Documents = param.GetType().GetProperty("Documents").GetValue(param, null);
            FrequencyLimitations = param.GetType().GetProperty("FrequencyLimitations").GetValue(param, null);
            ResearchOnly = param.GetType().GetProperty("ResearchOnly").GetValue(param, null);
            PlacerOrderNumber = param.GetType().GetProperty("PlacerOrderNumber").GetValue(param, null);
            TestActive = param.GetType().GetProperty("TestActive").GetValue(param, null);
        }

        /// <summary>
        /// Requires rt.Test to be loaded, because the test-level values are read from it without a
        /// null check.
        /// </summary>
        public RequisitionTestDTO(RequisitionTest rt)
        {
            Id = rt.Id;
            Status = rt.Status;
            ReferenceLabBillingType = rt.ReferenceLabBillingType;
            CanceledComments = rt.CanceledComments;
            EnteredManually = rt.EnteredManually;
            Cancelled = rt.Cancelled;
            CancelledDate = rt.CancelledDate;
            Level = rt.Level;
            Active = rt.Active;
            PhysicianId = rt.PhysicianId;
            RequisitionId = rt.RequisitionId;
            TestId = rt.TestId;
            ParentTestId = rt.ParentTestId;
            ConfirmatoryMedicationOwnerId = rt.ConfirmatoryMedicationOwnerId;
            TestType = rt.Test.Type;
            TestCode = rt.Test.Code;
            TestName = rt.Test.Name;
            // A test with no reference lab yields a null ReferenceLabName instead of throwing.
            ReferenceLabName = rt.Test.ReferenceLab?.Name;
            OrderEntryAlert = rt.Test.OrderEntryAlert;
            // Only the ids are kept, so two documents with ids 5 and 9 become [5, 9]. A null
            // collection becomes an empty list, so Documents is never null after this constructor.
            Documents = rt.Documents?.Select(x => x.Id).ToList() ?? new();
            FrequencyLimitations = rt.Test.FrequencyLimitations;
            ResearchOnly = rt.Test.ResearchOnly;
            PlacerOrderNumber = rt.PlacerOrderNumber;
            TestActive = rt.Test.Active;
        }

        public int Level { get; set; }
        public Shared.Enums.TestStatus Status { get; set; }
        public bool EnteredManually { get; set; }
        public bool Cancelled { get; set; }
        public DateTime? CancelledDate { get; set; }
        public int? PhysicianId { get; set; }
        public string? CanceledComments { get; set; }
        public int RequisitionId { get; set; }
        public int TestId { get; set; }
        public int? ParentTestId { get; set; }
        public int? ConfirmatoryMedicationOwnerId { get; set; }
        public IList<int>? Documents { get; set; }
        public Shared.Enums.ReferenceLab.TestBillingType ReferenceLabBillingType { get; set; }

        /// <summary>
        /// TestType, TestCode, TestName, OrderEntryAlert, ReferenceLabName, FrequencyLimitations,
        /// ResearchOnly and TestActive are snapshots taken from the linked Test at construction.
        /// </summary>
        public Shared.Enums.TestType TestType { get; set; }
        public string? TestCode { get; set; }
        public string? TestName { get; set; }
        public string? OrderEntryAlert { get; set; }
        public string? ReferenceLabName { get; set; }
        public bool FrequencyLimitations { get; set; }
        public bool ResearchOnly { get; set; }
        /// <summary>
        /// Both constructors leave Comments null and HasAOEs false.
        /// </summary>
        public string? Comments { get; set; }
        public string PlacerOrderNumber { get; set; } //ORC-2 in HL7
        public bool TestActive { get; set; }
        public bool HasAOEs { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int? OrderTestID { get; set; }
    }
}
