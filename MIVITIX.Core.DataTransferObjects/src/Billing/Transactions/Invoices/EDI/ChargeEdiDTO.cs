/*
 * Carries, for one charge, the ordering physician and rendering provider ids and NPIs and an
 * optional CPT code position, for EDI claims.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI
{
    public class ChargeEdiDTO
    {
        public int ChargeId { get; set; }
        public int? OrderingPhysicianId { get; set; }
        public int? RenderingProviderId { get; set; }
        public string OrderingPhysicianNPI { get; set; }
        public string RenderingProviderNPI { get; set; }
        public int? CptCodesPos { get; set; }
    }
}
