/*
 * Extension methods that pick pricing rules from an IBillRulable: active rules for one billing
 * type are filtered against optional client, bill type, payer and patient IDs, and the first match
 * is chosen, optionally limited by effective date. A BillingFilter overload unpacks its fields and
 * forwards them to a GetVirtualPrice overload that takes separate arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class BillRulableHelper
    {
        public static IEnumerable<PricingRule> GetPricingRules(
            this IBillRulable rulable, 
            BillingType billTo, 
            int? clientId, int? billTypeId, int? payerId, int? patientId)
        {
            // A rule field left null acts as a wildcard, while a set field must equal the
            // argument, so a rule with ClientId 5 is dropped when clientId is null or 7; rules
            // with a CptCodeId never match here.
            return rulable.PricingRules
                .Where(m =>
                    m.Active &&
                    m.CptCodeId is null &&
                    m.BillingInfoType == billTo &&
                    (!m.ClientId.HasValue || m.ClientId == clientId) &&
                    (!m.BillTypeId.HasValue || m.BillTypeId == billTypeId) &&
                    (!m.PayerId.HasValue || m.PayerId == payerId) &&
                    (!m.PatientId.HasValue || m.PatientId == patientId));
        }

        //receives the same arguments as above + the date
        public static PricingRule GetBestPricingRule(
            this IBillRulable rulable, 
            BillingType billTo, 
            int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null, 
            DateTime? date = null)
        {
            if (rulable.PricingRules is null)
                return null;

            // The null check above matters because GetPricingRules reads PricingRules without one.
            var pricingRules = new List<PricingRule>(rulable.GetPricingRules(billTo, clientId, billTypeId, payerId, patientId));
            
            if (!date.HasValue)
                return pricingRules.FirstOrDefault();
   
            // Source order decides, not closeness: with two rules both effective before the date,
            // the one listed first wins even if the other is more recent.
            return pricingRules.FirstOrDefault(pr => pr.EffectiveDate <= date);
        }

        public static decimal GetVirtualPrice(this IBillRulable rulable, BillingFilter billingFilters, out bool nativePrice)
        {
            var patientId = (int?)billingFilters.PatientId;
            var clientId = (int?)billingFilters.ClientId;
            var billTypeId = billingFilters.BillTypeId;
            var payerId = billingFilters.PayerId;
            var billingInfoType = billingFilters.BillingInfoType;
            // The arguments are positional, so their order must match the overload's parameter
            // list.
            return rulable.GetVirtualPrice(billingInfoType, out nativePrice, clientId, billTypeId, payerId, patientId, billingFilters.OrderDate);
        }
    }
}
