/*
 * Extension methods on BillableItem that hand pricing to a manager built by PriceFactory and
 * choose the pricing rule that best fits a billing context. Every method builds a new manager, so
 * no state is kept between calls. GetBestPricingRule runs the filter in GetPricingRules, sorts the
 * matches with PricingRulesComparer and can then apply an effective date. UpdatePrice writes a
 * total back to the item from the manager's CPT codes.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils.Comparer;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.PriceManagers
{
    [Obsolete("This wont be used anymore.")]
    public static class PriceManager
    {
        /// <summary>
        /// Which price comes back depends on the manager: the procedure and test managers return 0
        /// from this overload.
        /// </summary>
        public static decimal GetVirtualPrice(this BillableItem item, BillingType billTo, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            return PriceFactory.GetPriceManagerType(item).GetVirtualPrice(billTo, clientId, billTypeId, payerId, patientId, date);
        }

        public static decimal GetVirtualPrice(this BillableItem item, BillingType billTo, out bool nativePrice, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            return PriceFactory.GetPriceManagerType(item).GetVirtualPrice(billTo, out nativePrice, clientId, billTypeId, payerId, patientId, date);
        }

        /// <summary>
        /// A rule matches only if it is active, has no CPT code and has the requested billing type.
        /// Each of the four ids on the rule is either null, which acts as a wildcard, or equal to
        /// the argument. For example, a rule with PayerId 5 matches payerId 5 but not payerId null.
        /// The query is deferred, and it throws if the manager's PricingRules is null.
        /// </summary>
        public static IEnumerable<PricingRule> GetPricingRules(this BillableItem item, BillingType billTo, int? clientId, int? billTypeId, int? payerId, int? patientId)
        {
            return PriceFactory.GetPriceManagerType(item).PricingRules.Where(m => m.Active &&
                                                               m.CptCodeId == null &&
                                                               m.BillingInfoType == billTo &&
                                                               (m.ClientId == null || m.ClientId == clientId) &&
                                                               (m.BillTypeId == null || m.BillTypeId == billTypeId) &&
                                                               (m.PayerId == null || m.PayerId == payerId) &&
                                                               (m.PatientId == null || m.PatientId == patientId));
        }

        public static PricingRule GetBestPricingRule(this BillableItem item, BillingType billTo, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            // A fresh manager is created here and again inside GetPricingRules; each takes the
            // item's own rules, so PricingRules is null only when the item's rules are.
            if (PriceFactory.GetPriceManagerType(item).PricingRules == null)
                return null;

            // Copying the deferred query into a list runs it, so the results can be sorted in
            // place.
            List<PricingRule> rules = new List<PricingRule>(item.GetPricingRules(billTo, clientId, billTypeId, payerId, patientId));
            // The first rule after sorting wins, so the selectors listed here, in the order
            // PricingRulesComparer uses them, decide which matching rule is chosen.
            PricingRulesComparer comparer = new PricingRulesComparer(new List<Func<PricingRule, int?>> {
                p => p.BillTypeId,
                p => p.PayerId,
                p => p.ClientId,
                p => p.PatientId });

            rules.Sort(comparer);

            // Without a date, the top-ranked rule is returned whatever its EffectiveDate.
            if (date == null)
                return rules.FirstOrDefault();

            // The date filter runs after the sort. A higher-ranked rule that takes effect after
            // the date is skipped for the next one, and the result is null if no rule is effective
            // yet.
            return rules.FirstOrDefault(pr => pr.EffectiveDate <= date);
        }

        /// <summary>
        /// OrderDate from the filter serves as the effective date, and a null filter throws when
        /// its members are read.
        /// </summary>
        public static decimal GetVirtualPrice(this BillableItem item, BillingFilter billingFilters, out bool nativePrice)
        {
            return PriceFactory.GetPriceManagerType(item).GetVirtualPrice(billingFilters.BillingInfoType, out nativePrice, billingFilters.ClientId, billingFilters.BillTypeId, billingFilters.PayerId, billingFilters.PatientId, billingFilters.OrderDate);
        }

        public static decimal GetVirtualPriceWithUnits(this BillableItem item, BillingType billTo, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            return PriceFactory.GetPriceManagerType(item).GetVirtualPriceWithUnits(billTo, clientId, billTypeId, payerId, patientId, date);
        }

        /// <summary>
        /// The price becomes the sum of the manager's CPT code prices, or 0 when the list is null
        /// or empty. For example, codes priced 12.50 and 7.50 give 20.00. Procedures and tests
        /// return no codes, so they end up at 0.
        /// </summary>
        public static void UpdatePrice(this BillableItem item)
        {
            var rules = PriceFactory.GetPriceManagerType(item).GetCptCodes();

            if (rules != null && rules.Any())
                item.Price = rules.Select(c => c.Price).Sum();
            else
                item.Price = 0;
        }
    }
}
