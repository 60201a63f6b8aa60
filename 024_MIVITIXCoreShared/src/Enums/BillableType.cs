using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Each type has its own bit. When adding a type, also add it to All.
    /// </summary>
    [Flags]
    public enum BillableType
    {
        Test = 1 << 0,
        Procedure = 1 << 1,
        AdditionalFee = 1 << 2,
        TravelFee = 1 << 3,
        Organism = 1 << 4,
        Sensitivity = 1 << 5,
        TestBillingRule = 1 << 6,
        All = Test | Procedure | AdditionalFee | TravelFee | Organism | Sensitivity | TestBillingRule
    }
}
