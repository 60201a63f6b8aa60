/*
 * Order-side CPT code on a reference lab test, with its code, name and billed quantity.
 */
namespace MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs
{
    public class M2MTestRefLabOrderBillingCptCodeDTO : LISDTO
    {
        public int? TestReferenceLabId { get; set; }
        public int? OrderCptCodeId { get; set; }

        public string CptCodeCode { get; set; }

        public string CptCodeName { get; set; }

        public int Quantity { get; set; }
    }
}
