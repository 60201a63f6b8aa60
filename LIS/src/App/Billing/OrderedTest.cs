/*
 * Holds the data for one ordered test as settable properties with no logic: identity, code and
 * name, placer order number, ordering physician, reference lab, status flags, cancellation,
 * billing and test types, and linked document ids.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System.Collections.Generic;

namespace App.Billing
{
    internal class OrderedTest
    {
        public int Id { get; set; }
        public int? ParentTestId { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string PlacerOrderNumber { get; set; }
        public int? OrderingPhysicianId { get; set; }
        public string OrderingPhysicianFullName { get; set; }
        public string ReferenceLab { get; set; }
        public bool LimitedCoverage { get; set; }
        /// <summary>
        /// Plain int that defaults to 0; nothing here ties it to ParentTestId.
        /// </summary>
        public int Level { get; set; }
        public bool FromStandingOrder { get; set; }
        public bool EnteredManually { get; set; }
        public bool Canceled { get; set; }
        public string CanceledComments { get; set; }
        public int? ConfirmatoryMedicationOwnerId { get; set; }
        public TestBillingType BillingType { get; set; }
        public TestType TestType { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until assigned, and code that enumerates it must
        /// handle null.
        /// </summary>
        public IEnumerable<int> DocumentIds { get; set; }
    }
}
