/*
 * Minimal additional-fee reference: code, name and description, with no price or CPT codes.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees
{
    public class AdditionalFeeBasicDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
