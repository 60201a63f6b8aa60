/*
 * Result-side CPT code on a reference lab test, carrying the code text, name and billed quantity.
 */
namespace MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs
{
    public class M2MTestRefLabResultBillingCptCodeDTO : LISDTO
    {
        public int? TestReferenceLabId { get; set; }
        public int? ResultCptCodeId { get; set; }

        public string CptCodeCode { get; set; }

        public string CptCodeName { get; set; }

        public int Quantity { get; set; }
    }
}
