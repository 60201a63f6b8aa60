/*
 * Links a price rule to a CPT code with a quantity, price, POS and TOS, plus the CPT code's text
 * and active flag.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.CptCodes
{
    public class M2MBillingCptCodePriceRuleDTO : LISDTO
    {
        public int BillingPriceRuleId { get; set; }
        public int CptCodeId { get; set; }
        public int Quantity { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public int? POS { get; set; }
        public int? TOS { get; set; }
        public bool CptCodeActive { get; set; }

        /// <summary>
        /// Compares CptCodeId, Quantity and Price, but not the rule id, POS or TOS. Decimal
        /// equality ignores scale, so prices 10.0 and 10.00 match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is M2MBillingCptCodePriceRuleDTO objS)
                return this.CptCodeId == objS.CptCodeId && this.Quantity == objS.Quantity && this.Price == objS.Price;

            return false;
        }
    }
}
