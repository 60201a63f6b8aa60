namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Brand of a credit card.
    /// </summary>
    public enum BillingCreditCardType
    {
        CuentaPorAplicar,
        Unknown,
        Visa
    }
}
