/*
 * Prices an organism billable item using the pricing rules copied from it when the manager is
 * built. Both GetVirtualPrice overloads pick a rule through the same GetBestPricingRule call on
 * this object. They differ only when no rule matches. Pricing with units is not supported here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Attributes;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.PriceManagers
{
    [Charge(BillableType.Organism)]
    [Obsolete("This wont be used anymore.")]
    internal class OrganismPriceManager : IBillRulable
    {

        /// <summary>
        /// The item's base price. It is used by the out overload when no rule matches.
        /// </summary>
        private decimal Price;

        public OrganismPriceManager(BillableItem item)
        {
            Price = item.Price;
            // The explicit cast throws InvalidCastException for any item that is not an Organism.
            // A null rule collection leaves PricingRules null.
            PricingRules = ((Organism)item).PricingRules?.ToList();
        }
        public IList<PricingRule> PricingRules { get; set; }

        public decimal GetVirtualPrice(BillingType billTo, int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null, DateTime? date = null)
        {
            var pricingRule = this.GetBestPricingRule(billTo, clientId, billTypeId, payerId, patientId, date);
            // This overload gives 0 when no rule matches, while the out overload falls back to the
            // stored Price.
            return pricingRule == null ? 0m : pricingRule.Price;
        }

        public decimal GetVirtualPrice(BillingType billTo, out bool nativePrice, int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null, DateTime? date = null)
        {
            var pricingRule = this.GetBestPricingRule(billTo, clientId, billTypeId, payerId, patientId, date);
            if (pricingRule != null)
            {
                // A matching rule always wins, even at 0. A rule priced 0 gives 0 with nativePrice
                // false, and a rule priced 25 gives 25 with nativePrice true.
                nativePrice = pricingRule.Price != 0;
                return pricingRule.Price;
            }
            nativePrice = true;
            return Price;
        }

        public decimal GetVirtualPriceWithUnits(BillingType billTo, int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null, DateTime? date = null)
        {
            // Every call throws, so organisms can be priced only through the GetVirtualPrice
            // overloads.
            throw new NotSupportedException();
        }

        public IList<CptCode> GetCptCodes()
        {
            // This returns null, not an empty list.
            return null;
        }
    }
}
