/*
 * Identifies forms and reports by explicit numbers 0 to 44, each used once, so any stored number
 * names exactly one form.
 */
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
        /// <summary>
        /// The mixed-case ORder must be matched exactly, because Enum.Parse without ignoreCase is
        /// case-sensitive.
        /// </summary>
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
        /// <summary>
        /// Numbering goes on past SalesOrderTestVolume (22) with no gaps, up to
        /// enumFormVolumeByPayment at 44.
        /// </summary>
        AdjustmentCodeVolume = 23,
        Audit = 24,
        Billing = 25,
        BillingOrderEntry = 26,
        BillingOrders = 27,
        ClinicalRangeReport = 28,
        EditUsersClaims = 29,
        FiltersManageForm = 30,
        FormResultHistoryToxicologyForm = 31,
        LisRemarkCodeVolume = 32,
        OrdersVolume = 33,
        PLAT201201 = 34,
        Requisitions = 35,
        Responsible = 36,
        ResultHistoryStandardList = 37,
        SalesComissionReportForm = 38,
        SalesCommission = 39,
        Transactions = 40,
        VolumeReport = 41,
        VolumeReportForm = 42,
        VolumeResultView = 43,
        /// <summary>
        /// This is the only member that starts with a lower-case letter, so parsing by name must
        /// keep that case.
        /// </summary>
        enumFormVolumeByPayment = 44
    }
}
