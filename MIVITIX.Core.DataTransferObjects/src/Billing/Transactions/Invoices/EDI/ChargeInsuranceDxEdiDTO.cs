/*
 * Links one charge to up to four optional insurance diagnosis ids for EDI output.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI
{
    public class ChargeInsuranceDxEdiDTO
    {
        public int ChargeId { get; set; }
        public int? Dx1Id { get; set; }
        public int? Dx2Id { get; set; }
        public int? Dx3Id { get; set; }
        public int? Dx4Id { get; set; }
    }
}
