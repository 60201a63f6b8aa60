/*
 * Carries the same per-test data as OrderedTest except ParentTestId and Level, as settable
 * properties with no logic.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System.Collections.Generic;

namespace App.Billing
{
    internal class OrderedTestSummary
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string PlacerOrderNumber { get; set; }
        public int? OrderingPhysicianId { get; set; }
        public string OrderingPhysicianFullName { get; set; }
        public string ReferenceLab { get; set; }
        public bool LimitedCoverage { get; set; }
        public bool FromStandingOrder { get; set; }
        public bool EnteredManually { get; set; }
        public TestType TestType { get; set; }
        public bool Canceled { get; set; }
        /// <summary>
        /// Pairs with OrderedTest.CanceledComments, but the names differ, so copying between the
        /// two types cannot match these by name.
        /// </summary>
        public string CanceledComents { get; set; }
        public int? ConfirmatoryMedicationIdOwner { get; set; }
        public TestBillingType BillingType { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public IEnumerable<int> DocumentIds { get; set; }
    }
}
