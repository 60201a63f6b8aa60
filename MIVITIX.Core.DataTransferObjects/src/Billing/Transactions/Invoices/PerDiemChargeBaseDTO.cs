/*
 * Holds the base fields of a per-diem charge for one patient and order: charge id, description,
 * optional CPT code and its optional price, the charge's own price, units and patient name.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class PerDiemChargeBaseDTO: LISDTO
    {
        public int PatientId { get; set; }
        public int ChargeId { get; set; }
        public string Description { get; set; }
        public int? CptCodeId { get; set; }
        public string CptCode { get; set; }
        /// <summary>
        /// Nullable, unlike Price, so a missing CPT price stays distinct from zero.
        /// </summary>
        public decimal? CptCodePrice { get; set; }
        public decimal Price { get; set; }
        public int Units { get; set; }
        public int OrderId { get; set; }

        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
    }
}
