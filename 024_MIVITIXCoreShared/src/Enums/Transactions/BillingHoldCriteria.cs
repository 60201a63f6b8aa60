namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Why a billing transaction is held.
    /// </summary>
    public enum BillingHoldCriteria
    {
        None,
        Adjusment,
        AdjustmentQueue,
        AfterReport,
        AfterResults,
        Available,
        BalanceExceeded,
        ByInvoices,
        Credit,
        DontHold,
        Hold,
        Immediate,
        ImportedAdjusment,
        ImportedPatientResponsability,
        ImportedPayment,
        Initial,
        NoHold,
        Non,
        NotOnHold,
        OnCoveyReview,
        OnHold,
        OnHoldByBilling,
        OnHoldCharge,
        OnHoldCredit,
        OnHoldValidateDebit,
        PaymentOverpayment,
        Pending,
        Ready,
        RemittanceReceived,
        Source
    }
}
