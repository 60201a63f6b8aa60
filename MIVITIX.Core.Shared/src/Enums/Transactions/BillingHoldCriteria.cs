namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Why a billing transaction is held.
    /// </summary>
    public enum BillingHoldCriteria
    {
        None,
        Active,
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
        ImportModeWizard,
        Initial,
        NoHold,
        NoMatchedPaymentsNotApplied,
        Non,
        NoPayment,
        NotOnHold,
        OnCoveyReview,
        OnHold,
        OnHoldByBilling,
        OnHoldCharge,
        OnHoldCredit,
        OnHoldValidateDebit,
        PartialCharges,
        PaymentOverpayment,
        PaymentPending,
        Pending,
        Posted,
        Ready,
        RemittanceReceived,
        Source,
        Voiding
    }
}
