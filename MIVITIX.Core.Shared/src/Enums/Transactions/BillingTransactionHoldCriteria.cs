namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Why a billing transaction is held.
    /// </summary>
    public enum BillingTransactionHoldCriteria
    {
        None,
        ImportModeWizard,
        NH,
        Voiding
    }
}
