/*
 * Options for billing CPT code settings; the first four take implicit values 0 to 3, and the rest
 * run explicitly from 4 to 13.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum BillingSettingCPTCode
    {
        MultipleInvoices,
        RejectionReport,
        None,
        AllowRejectionReport,
        Allow = 4,
        CodeNotWarned = 5,
        CreateTwoSeparateCPTCodes = 6,
        InvoiceTotal = 7,
        NotAllow = 8,
        NotAllowWarning = 9,
        PerBatch = 10,
        PerOrder = 11,
        SumSameCPTCodes = 12,
        TwoSeparateItems = 13
    }
}
