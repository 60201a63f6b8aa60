/*
 * Flat record of a test as offered on an order: code, names, type, child test ids, reference lab,
 * billing type, price, and flags for limited coverage, ABN and AOEs.
 */
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestOrderRequisitionDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }
        public string AltNames { get; set; }
        public TestType Type { get; set; }
        /// <summary>
        /// There is no constructor, so ChildrenIds is null until set.
        /// </summary>
        public List<int> ChildrenIds { get; set; }
        public string ReferenceLab { get; set; }

        public bool LimitedCoverage { get; set; }
        public string OrderEntryAlert { get; set; }
        public TestBillingType BillingType { get; set; }
        public decimal Price { get; set; }
        public bool HasABN { get; set; }
        /// <summary>
        /// ReferenceLabId is nullable and sits beside the ReferenceLab name string; nothing here
        /// keeps the two in step.
        /// </summary>
        public int? ReferenceLabId { get; set; }
        public bool HasAOEs { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int PrimaryViewModelId { get; set; }
        public int ProcessSpecimensIndex { get; set; }
        public string Test { get; set; }
        public int TestId { get; set; }
    }
}
