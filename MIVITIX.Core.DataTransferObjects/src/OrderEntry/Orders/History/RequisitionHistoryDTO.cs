/*
 * Summarizes a requisition for history lists. The Requisition constructor copies scalar fields,
 * formats the collector's name and wraps related tests and physicians in TestDTO and PhysicianDTO
 * instances. DisplayTests and DisplayPhysicians then join those lists with "; ".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History
{
    public class RequisitionHistoryDTO : LISDTO
    {
        public string Code { get; set; }
        public string Priority { get; set; }
        public string CollectedBy { get; set; }
        public DateTime? CollectionDate { get; set; }
        public string Client { get; set; }
        public string RelatedEntryCode { get; set; }
        public RequisitionStatus Status { get; set; }
        public IEnumerable<TestDTO> Tests { get; set; }
        public IEnumerable<PhysicianDTO> Physicians { get; set; }
        public OrderRequisitionStatus RequisitionStatusJob { get; set; }
        public string DisplayTests
        {
            get
            {
                // Uses the same rule as the order history: a null Name falls back to Code, and a
                // null Tests list yields an empty string.
                return (Tests != null) ? string.Join("; ", Tests.Select(t => t.Name ?? t.Code)) : string.Empty;
            }
        }
        public string DisplayPhysicians
        {
            get
            {
                return (Physicians != null) ? string.Join("; ", Physicians.Select(p => p.FullName)) : string.Empty;
            }
        }

        public RequisitionHistoryDTO()
        {
        }

        /// <summary>
        /// Client, RelatedEntryCode and RequisitionStatusJob are not assigned here and keep their
        /// defaults; r.Tests and r.Physicians must be loaded because they are enumerated directly.
        /// </summary>
        public RequisitionHistoryDTO(Requisition r)
        {
            Id = r.Id;
            Code = r.CodeValue;
            Priority = r.Priority;
            Status = r.Status;
            CollectionDate = r.CollectionDate;
            Active = r.Active;

            // The name is built only when CollectedById has a value, so CollectedBy otherwise
            // stays null. When the id is set, the CollectedBy entity must be loaded. The result
            // reads "Last, First".
            if (r.CollectedById.HasValue)
            {
                CollectedBy = r.CollectedBy.LastName + ", " + r.CollectedBy.FirstName;
            }

            var testList = new List<TestDTO>();
            foreach (var test in r.Tests.Select(x => x.Test))
            {
                testList.Add(new TestDTO(test));
            }
            this.Tests = testList;

            List<PhysicianDTO> physicianList = new List<PhysicianDTO>();
            foreach (var p in r.Physicians)
            {
                physicianList.Add(new PhysicianDTO(p));
            }
            this.Physicians = physicianList;            
        }
    }
}
