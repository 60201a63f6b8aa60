/*
 * Summarizes an order for history lists. The Order constructor copies scalar fields and wraps each
 * related test and physician entity in a TestDTO or PhysicianDTO. DisplayTests and
 * DisplayPhysicians then flatten those lists into "; "-separated strings. RelatedEntryCode is
 * never set by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History
{
    public class OrderHistoryDTO : LISDTO
    {
        public string Code { get; set; }
        public string Priority { get; set; }
        public BillingStatus BillingStatus { get; set; }
        public IEnumerable<TestDTO> Tests { get; set; }
        public IEnumerable<PhysicianDTO> Physicians { get; set; }
        public DateTime? CollectionDate { get; set; }
        public string RelatedEntryCode { get; set; }
        public OrderStatus Status { get; set; }
        public string DisplayTests
        {
            get
            {
                // A test with a null Name falls back to its Code, so a test named "CBC" and an
                // unnamed one coded "T2" give "CBC; T2". A null Tests list, as left by the
                // parameterless constructor, gives an empty string.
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

        public OrderHistoryDTO()
        { }

        public OrderHistoryDTO(Order o)
        {
            Id = o.Id;
            Code = o.CodeValue;
            Priority = o.Priority;
            BillingStatus = o.BillingStatus;
            CollectionDate = o.CollectionDate;
            Status = o.Status;
            Active = o.Active;

            var testList = new List<TestDTO>();
            // o.Tests and o.Physicians are enumerated without null checks, so both collections
            // must be loaded; the order of each input is kept in the output lists.
            foreach (var test in o.Tests.Select(x => x.Test))
            {
                testList.Add(new TestDTO(test));
            }
            this.Tests = testList;

            var physicianList = new List<PhysicianDTO>();
            foreach (var p in o.Physicians)
            {
                physicianList.Add(new PhysicianDTO(p));
            }
            this.Physicians = physicianList;

        }
    }
}
