namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// None sits between other members, so its numeric value is 2.
    /// </summary>
    public enum BillingSettingCPTCode
    {
        MultipleInvoices,
        RejectionReport,
        None,
        AllowRejectionReport
    }
}
