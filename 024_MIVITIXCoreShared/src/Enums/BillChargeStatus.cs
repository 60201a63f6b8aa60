using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Single-bit values let a query combine several statuses into one mask.
    /// </summary>
    [Flags]
    public enum BillChargeStatus
    {
        None = 0,
        Pending = 1 << 0,
        Billed = 1 << 1,
        Waived = 1 << 2,
        Rebill = 1 << 3,
        Paid = 1 << 4
    }
}
