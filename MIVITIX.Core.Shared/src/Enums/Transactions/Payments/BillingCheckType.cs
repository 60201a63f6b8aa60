namespace MIVITIX.Core.Shared.Enums.Transactions.Payments
{
    /// <summary>
    /// Kind of check a payment was made with.
    /// </summary>
    public enum BillingCheckType
    {
        Baak,
        Bank,
        BoundCheck,
        Cashier,
        Check,
        Company,
        Corporate,
        CorporateCheck,
        Credit,
        CreditACH,
        Government,
        GovernmentCheck,
        Insurance,
        ManagedCheck,
        MiTrust,
        MoneyOrder,
        PayPal,
        Personal,
        PersonalCheck,
        Sealed,
        TradeCheck,
        TravelersCheck,
        USBank,
        Wire
    }
}
