namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Kind of a billing credit.
    /// </summary>
    public enum BillingCreditType
    {
        AccountCredit,
        Available,
        Credit,
        HiddenCredit,
        INSURANCE,
        NonRefundable,
        PATIENT,
        Prepayment,
        Refundable,
        Total_Client_Credit,
        Debit
    }
}
