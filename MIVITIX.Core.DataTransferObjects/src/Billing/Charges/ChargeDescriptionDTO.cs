/*
 * Carries a charge's description, kind, status and order, along with the candidate CPT codes next
 * to the chosen CptCodeId. Price is nullable, so a description can carry no price at all.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    public class ChargeDescriptionDTO : LISDTO
    {
        public int ChargeId { get; set; }
        public string Description { get; set; }
        public decimal? Price { get; set; }
        public int? CptCodeId { get; set; }
        public IEnumerable<CptCodeDataDTO> CptCodes { get; set; }
        public BillingCharge Type { get; set; }
        public BillingChargeStatus Status { get; set; }
        public int OrderId { get; set; }
    }
}
