namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Kind of a per diem billing transaction.
    /// </summary>
    public enum BillingTransactionTypePerDiem
    {
        Adjust,
        Adjustment,
        CreditNote,
        Invoice,
        Patient,
        Payment,
        RECEIVABLE_ADJUSTMENT,
        SO,
        TR
    }
}
