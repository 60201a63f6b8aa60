using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// All must list every status bit. When adding a bit, add it here too.
    /// </summary>
    [Flags]
    public enum BillingStatus
    {
        Pending = 1 << 0,
        PartiallyBilled = 1 << 1,
        FullyBilled = 1 << 2,
        Paid = 1 << 3,
        NoCharge = 1 << 4, // For health log to display "N/A"
        Exported = 1 << 5,
        PartiallyExported = 1 << 6,
        All = Pending | PartiallyBilled | FullyBilled | Paid | NoCharge | PartiallyExported | Exported
    }
}
