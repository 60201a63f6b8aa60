/*
 * Links an organism to a CPT code with a quantity and price. Unlike the other link types here, it
 * has no Equals override and holds the BillingCptCode domain entity itself.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.DataTransferObjects.Billing.CptCodes
{
    public class M2MBillingCptCodeOrganismDTO : LISDTO
    {
        public M2MBillingCptCodeOrganismDTO() { }
        public string Code { get; set; }
        public string Name { get; set; }
        public int OrganismId { get; set; }
        public int BillingCptCodeId { get; set; }
        public virtual BillingCptCode BillingCptCode { get; set; }
        public int Quantity { get; set; }
        public decimal Price { get; set; }
    }
}
