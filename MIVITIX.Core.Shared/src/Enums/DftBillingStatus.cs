/*
 * Billing export states as [Flags] bits 1, 2, 4 and 8.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    [Flags]
    public enum DftBillingStatus
    {
        Pending = 1,
        Exported = 2,
        PartiallyExported = 4,
        NoCharge = 8
    }
}
