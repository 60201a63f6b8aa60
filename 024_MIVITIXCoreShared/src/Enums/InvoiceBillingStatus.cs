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
        All = None | Open | Paid | PastDue | Voided | Rebilled
    }
}
