namespace MIVITIX.Core.DataTransferObjects.Billing.Enums
{
    /// <summary>
    /// Billing state of a test's charge on an order (OrderBillingRuleTestDTO.BillStatus).
    /// </summary>
    public enum ChargeBillStatus
    {
        None,
        Pending,
        Billed,
        BillingByRule,
        DoNotBill,
        NoBill,
        Accounted,
        RecallCharge
    }
}
