namespace MIVITIX.Core.Domain.Data.Interfaces
{
    /// <summary>
    /// Marks the order items that are charged: each carries its BillingLevel and whether it is
    /// IncludedInInvoice.
    /// </summary>
    public interface IBillMarked
    {
    }
}
