namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Explicit stored values from 0 to 22. Some names are spelled oddly, and code that compares by
    /// name must use the exact text.
    /// </summary>
    public enum FormEnum
    {
        PaymentSummary = 0,
        InvoiceSummary = 1,
        AdjusmentCodeSummary = 2,
        RemarkCodeSummary = 3,
        OrderSummary = 4,
        TestSummary = 5,
        AuditSummary = 6,
        ClinicalRangeSummary = 7,
        OrderSearch = 8,
        BillingOrderSearch = 9,
        BillingORderSearchByBatch = 10,
        RequisitionSearch = 11,
        TransactionSearch = 12,
        EmployeePermission = 13,
        TestDailySummary = 14,
        MultipleOrders = 15,
        UpdateBillingOrder = 16,
        UpdateBillingRequisition = 17,
        BillingPerformance = 18,
        ToxicologyPreviousResults = 19,
        StandardPrweviousResults = 20,
        SalesOrderVolume = 21,
        SalesOrderTestVolume = 22,
    }
}
