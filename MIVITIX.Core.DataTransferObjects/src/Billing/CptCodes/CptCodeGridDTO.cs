/*
 * Holds a minimal CPT code row with only code, name and price beside the inherited members.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.CptCodes
{
    public class CptCodeGridDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
    }
}
