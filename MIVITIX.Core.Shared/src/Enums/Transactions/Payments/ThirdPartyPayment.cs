namespace MIVITIX.Core.Shared.Enums.Transactions.Payments
{
    /// <summary>
    /// Third party a payment was made through. 0 stays unnamed: the transaction views of the
    /// database read ThirdPartyPayment = 0 as a PayPal payment, which no code names.
    /// </summary>
    public enum ThirdPartyPayment
    {
        BT = 1,
        BehPardakht = 2,
        Medicare = 3,
        Unknown = 4
    }
}
