/*
 * Picks a display name for a pricing rule from whichever priced item it refers to.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class PricingRuleExtensioncs
    {
        /// <summary>
        /// The first match wins, in this order: Test, Procedure, additional fee, travel fee,
        /// organism, then the sensitivity flag ("SENSITIVITY"), else "". Fee and organism are
        /// chosen by their Id, so the matching navigation property must be loaded when that Id is
        /// set.
        /// </summary>
        public static string ItemName(this PricingRule pricingRule)
        {
            if (pricingRule.Test != null)
                return pricingRule.Test.Name;
            if (pricingRule.Procedure != null)
                return pricingRule.Procedure.Name;
            if (pricingRule.AditionalFeeId.HasValue)
                return pricingRule.AditionalFee.Name;
            if (pricingRule.TravelFeeId.HasValue)
                return pricingRule.TravelFee.Name;
            if (pricingRule.OrganismId.HasValue)
                return pricingRule.Organism.Name;
            if (pricingRule.IsSensitivity)
                return "SENSITIVITY";
            return "";

        }

    }
}
