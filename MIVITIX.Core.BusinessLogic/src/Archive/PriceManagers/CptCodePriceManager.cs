/*
 * Resolves a CPT code's price for one billable item in a billing context. GetPricingRules keeps
 * the code's active rules for the billing target whose client, bill type, payer and patient either
 * match or are left null. It then keeps only the rules tied to the given test, procedure, fee,
 * travel fee or organism id, or any sensitivity rule. GetBestPricingRule sorts the rules that
 * remain with PricingRulesComparer and takes the first, optionally limited by an effective date.
 * GetVirtualPrice falls back to the code's own Price when no rule is found. The BillingFilter
 * overload only unpacks a filter into the same call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils.Comparer;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.PriceManagers
{
    [Obsolete("This wont be used anymore.")]
    public static class CptCodePriceManager
    {

        public static decimal GetVirtualPrice(CptCode self, int rulableId, BillingType billTo, out bool basePrice,
            BillableType type, int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null,
            DateTime? date = null)
        {
            var pricingRule = GetBestPricingRule(self, rulableId, billTo, type, clientId, billTypeId, payerId, patientId, date);
            if (pricingRule != null)
            {
                // A matching rule priced 0 gives basePrice false and 0; a rule priced 12.5 gives
                // true and 12.5; no rule gives true and the code's Price.
                basePrice = pricingRule.Price != 0;
                return pricingRule.Price;
            }
            basePrice = true;
            return self.Price;
        }

        private static PricingRule GetBestPricingRule(CptCode self, int rulableId, BillingType billTo, BillableType type, int? clientId = null,
            int? billTypeId = null, int? payerId = null, int? patientId = null, DateTime? date = null)
        {

            var filteredPricings = GetPricingRules(self, billTo, clientId, billTypeId, payerId, patientId, rulableId, type).ToList();

            // These keys, in this order, are what the comparer ranks by, so reordering them
            // changes which rule wins when several match.
            filteredPricings.Sort(new PricingRulesComparer(new List<Func<PricingRule, int?>> {
                    m => m.BillTypeId,
                    m => m.PayerId,
                    m => m.ClientId,
                    m => m.PatientId
                }
            ));
            // With a date, the first sorted rule effective on or before it wins; without a date,
            // the first sorted rule wins whatever its effective date.
            return date.HasValue
                ? filteredPricings.FirstOrDefault(pr => pr.EffectiveDate <= date)
                : filteredPricings.FirstOrDefault();
        }

        public static IEnumerable<PricingRule> GetPricingRules(CptCode self, BillingType billTo, int? clientId,
            int? billTypeId, int? payerId, int? patientId, int rulableId, BillableType type)
        {
            // Each nullable field either matches exactly or is null on the rule. A rule with
            // ClientId 5 matches only clientId 5, even when the caller passes null, while a rule
            // with a null ClientId matches any client.
            var pricingRules = self.PricingRules
            .Where(m => m.Active &&
                        m.CptCodeId != null &&
                        m.CptCodeId == self.Id &&
                        (m.BillingInfoType == billTo) &&
                        (m.ClientId != null && m.ClientId == clientId || m.ClientId == null) &&
                        (m.BillTypeId != null && m.BillTypeId == billTypeId || m.BillTypeId == null) &&
                        (m.PayerId != null && m.PayerId == payerId || m.PayerId == null) &&
                        (m.PatientId != null && m.PatientId == patientId || m.PatientId == null));


            IEnumerable<PricingRule> r;
            // Sensitivity rules ignore rulableId. An unknown type yields no rules, so the price
            // falls back to the code's own Price.
            switch (type)
            {
                case BillableType.Test:
                    r = pricingRules.Where(m => m.TestId == rulableId);
                    break;
                case BillableType.Procedure:
                    r = pricingRules.Where(m => m.ProcedureId == rulableId);
                    break;
                case BillableType.AditionalFee:
                    r = pricingRules.Where(m => m.AditionalFeeId == rulableId);
                    break;
                case BillableType.Travel:
                    r = pricingRules.Where(m => m.TravelFeeId == rulableId);
                    break;
                case BillableType.Organism:
                    r = pricingRules.Where(m => m.OrganismId == rulableId);
                    break;
                case BillableType.Sensitivity:
                    r = pricingRules.Where(m => m.IsSensitivity);
                    break;
                default:
                    r = Enumerable.Empty<PricingRule>();
                    break;
            }
            return r;
        }

        public static decimal GetVirtualPrice(CptCode self, BillingFilter billingFilters, int rulableId,
            BillableType type, out bool nativePrice)
        {
            var patientId = (int?)billingFilters.PatientId;
            var clientId = (int?)billingFilters.ClientId;
            var billTypeId = billingFilters.BillTypeId;
            var payerId = billingFilters.PayerId;
            var billTo = billingFilters.BillingInfoType;

            // The filter's OrderDate becomes the effective-date cutoff for rule selection.
            var price = GetVirtualPrice(self, rulableId, billTo, out nativePrice, type, clientId, billTypeId, payerId,
                patientId, billingFilters.OrderDate);
            return price;
        }

    }
}
