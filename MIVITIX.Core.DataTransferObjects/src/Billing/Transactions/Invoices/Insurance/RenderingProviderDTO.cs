/*
 * Pairs a rendering provider's id with its display name.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance
{
    public class RenderingProviderDTO : LISDTO
    {
        public int RenderingProviderId { get; set; }
        public string RenderingProviderName { get; set; }
    }
}
