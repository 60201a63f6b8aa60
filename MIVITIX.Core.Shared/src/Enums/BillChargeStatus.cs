/*
 * Defines bill charge statuses as a flags enumeration: Pending through Paid take bits 0 to 4, a
 * run counts up in steps of 32 from Bill (32) to WillNotBeBilled (736), and Final takes bit 10
 * (1024).
 */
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
        Paid = 1 << 4,
        Bill = 1 << 5,
        ByTest = 2 << 5,
        CALCULATED = 3 << 5,
        Client = 4 << 5,
        DoNotBill = 5 << 5,
        EXCLUDED = 6 << 5,
        Editable = 7 << 5,
        Eliminate = 8 << 5,
        /// <summary>
        /// Excluded reuses EXCLUDED's value, 6 &lt;&lt; 5 = 192, so parsing either name gives the
        /// same member, and Enum.GetName may return either spelling.
        /// </summary>
        Excluded = EXCLUDED,
        ForInvoicing = 10 << 5,
        InInvoice = 11 << 5,
        NoAction = 12 << 5,
        NonBillable = 13 << 5,
        NotBilled = 14 << 5,
        NotProcessed = 15 << 5,
        Patient = 16 << 5,
        Processed = 17 << 5,
        ReadyToBill = 18 << 5,
        Standing = 19 << 5,
        Unbilled = 20 << 5,
        Voided = 21 << 5,
        Waved = 22 << 5,
        WillNotBeBilled = 23 << 5,
        Final = 1 << 10
    }
}
