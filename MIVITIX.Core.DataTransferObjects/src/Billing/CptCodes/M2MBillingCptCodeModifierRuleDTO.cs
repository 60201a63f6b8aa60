/*
 * Links a modifier rule to a CPT code, carrying the code, name and active flag of that CPT code.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.CptCodes
{
    public class M2MBillingCptCodeModifierRuleDTO : LISDTO
    {
        public int BillingModifierRuleId { get; set; }
        public int CptCodeId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool CptCodeActive { get; set; }
        
        /// <summary>
        /// Only CptCodeId is compared, so links from two different modifier rules to the same CPT
        /// code count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is M2MBillingCptCodeModifierRuleDTO objS)
                return this.CptCodeId == objS.CptCodeId;

            return false;
        }
    }
}
