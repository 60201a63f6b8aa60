/*
 * A flat row describing a price rule for a relation list: name, price, charge kind, charged item
 * name and bill-to text, all set directly by callers.
 */
#region Using Directives

using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Rules
{
    public class PriceRuleRelationDTO : LISDTO
    {
        public PriceRuleRelationDTO()
        {
            
        }
      
        public string Name { get; set; }
        public decimal Price { get; set; }
        public BillingCharge Charge { get; set; }
        public string Item { get; set; }
        public string BillTo { get; set; }
    }
}
