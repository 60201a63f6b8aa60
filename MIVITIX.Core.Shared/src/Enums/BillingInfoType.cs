/*
 * Flags in which Insurance is zero; Case (8) sits above the Client, Patient and Account bits.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    [Flags]
    public enum BillingInfoType
    {
        Insurance = 0,
        Client = 1 << 0,
        Patient = 1 << 1,
        Account = 1 << 2,
        Case = 2 << 2
    }
}
