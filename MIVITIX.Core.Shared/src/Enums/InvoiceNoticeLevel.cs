namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Past-due notice level of an invoice.
    /// </summary>
    public enum InvoiceNoticeLevel
    {
        DueNowDays,
        Level1Day,
        Level30Days,
        Level60Days,
        Level90Days
    }
}
