/*
 * Links an additional fee to a CPT code with a quantity, and carries the CPT code's code, name and
 * price alongside the link ids.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.CptCodes
{
    public class M2MBillingCptCodeAdditionalFeeDTO : LISDTO
    {
        public int AdditionalFeeId { get; set; }
        public int BillingCptCodeId { get; set; }
        public int Quantity { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }

        /// <summary>
        /// Identity is the fee and CPT code pair. Id, Quantity, Price and the text fields are
        /// ignored, so the same pair with quantity 1 and with quantity 3 compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is M2MBillingCptCodeAdditionalFeeDTO objS)
                return this.AdditionalFeeId == objS.AdditionalFeeId && this.BillingCptCodeId == objS.BillingCptCodeId;

            return false;
        }
    }
}
