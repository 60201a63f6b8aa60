namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// An archived billing rule over a set of tests, for a bill type, payer, client or patient.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class TestBillingRule : BillableItem
    {
        public TestBillingRule()
        {
            Tests = new List<Test>();
        }

        public int? BillTypeId { get; set; }
        public virtual BillType BillType { get; set; }

        public int? PayerId { get; set; }
        public virtual Payer Payer { get; set; }

        public int? ClientId { get; set; }
        public virtual Client Client { get; set; }

        public int? PatientId { get; set; }
        public virtual Patient Patient { get; set; }

        public virtual ICollection<Test> Tests { get; set; }
        public virtual ICollection<BillingRuleCptCode> CptCodes { get; set; }

        /// <summary>
        /// The rule applies to orders with FromTestCount to ToTestCount tests (both included) of the
        /// test types listed in TestTypesValue (';'-separated; null means all).
        /// </summary>
        public int FromTestCount { get; set; }
        public int ToTestCount { get; set; }
        public string TestTypesValue { get; set; }

        public string Name { get; set; }
        public BillingRuleType RuleType { get; set; }
        public BillingType BillingInfoType { get; set; }
        public int? FromSpecificTests { get; set; }
        public int? ToSpecificTests { get; set; }
        public RemainingType RemainingType { get; set; }
    }
}
