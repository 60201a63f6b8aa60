namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Whether an invoice is fixed.
    /// </summary>
    public enum InvoiceFixityStatus
    {
    }
}
