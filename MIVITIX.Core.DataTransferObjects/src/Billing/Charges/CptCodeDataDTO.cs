/*
 * A CPT code with its unit price and number of units.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    public class CptCodeDataDTO : LISDTO
    {
        public string Code { get; set; }
        public decimal Price { get; set; }
        public int Units { get; set; }
    }
}
