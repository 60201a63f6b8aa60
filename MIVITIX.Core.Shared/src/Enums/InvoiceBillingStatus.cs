/*
 * Invoice billing statuses. The first five are distinct bits that combine into All (31), even
 * though the enum has no [Flags] attribute.
 */
namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// All is 1 | 2 | 4 | 8 | 16 = 31. None adds nothing to All because its value is 0.
    /// </summary>
    public enum InvoiceBillingStatus
    {
        None = 0,
        Open = 1,
        Paid = 2,
        PastDue = 4,
        Voided = 8,
        Rebilled = 16,
        All = None | Open | Paid | PastDue | Voided | Rebilled,
        /// <summary>
        /// From here the values count up by one from 32 to 48 instead of using single bits.
        /// </summary>
        ApprovalBillingStatus = 32,
        Approved = 33,
        Billed = 34,
        Cancelled = 35,
        Closed = 36,
        DailyBillingStatus = 37,
        Emptied = 38,
        Invoiced = 39,
        Opened = 40,
        Partial = 41,
        PendingPayment = 42,
        Preliminary = 43,
        Quotation = 44,
        RebillWaiting = 45,
        Refund = 46,
        Trigger = 47,
        Void = 48
    }
}
