namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Kind of item a transmission carries.
    /// </summary>
    public enum TransmissionItemsType
    {
        AdditionalCopy = 0,
        Feedback = 1,
        Invoice = 2,
        LaboratoryOrder = 3,
        MissingBillingInformation = MissingInformation,
        MissingInformation = 4,
        Order = 5,
        Orders = Order,
        OrderStatistics = 6,
        OrdersWithResults = OrderWithResult,
        OrderTest = 7,
        OrderWithResult = 8,
        Requisition = 9,
        Requisitions = Requisition,
        Tests = OrderTest,
        Withdrawal = 10
    }
}
