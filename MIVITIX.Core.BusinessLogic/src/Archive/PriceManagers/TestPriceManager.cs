/*
 * Prices an order-entry test. It takes a snapshot of the test's pricing rules, asks
 * BillRulableHelper for the best rule for the billing context and falls back to the test's own
 * price. The flagless overload ignores rules, while the with-units overload goes through the
 * flagged one.
 */
using MIVITIX.Core.BusinessLogic.Archive.Attributes;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.PriceManagers
{
    [Charge(BillableType.Test)]
    [Obsolete("This wont be used anymore.")]
    partial class TestPriceManager : IBillRulable
    {
        /// <summary>
        /// Its Price is returned when no rule applies.
        /// </summary>
        private Test _test;

        public TestPriceManager(Test test)
        {
            _test = test;
            // ToList makes a copy when the manager is built, so later changes to the test's rule
            // collection are not seen. A null collection leaves PricingRules null.
            PricingRules = test.PricingRules?.ToList();
        }

        public IList<PricingRule> PricingRules { get; set; }

        public decimal GetVirtualPrice(BillingType billTo, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {

            // Always returns zero, since rules are read only by the overload that reports
            // nativePrice.
            return 0;
        }

        public decimal GetVirtualPrice(BillingType billTo, out bool nativePrice, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            var rule = BillRulableHelper.GetBestPricingRule(this, billTo, clientId, billTypeId, payerId, patientId, date);

            if (rule != null)
            {
                // nativePrice is false only when a rule matched with price 0. For example, a rule
                // priced 40.00 gives 40.00 and true.
                nativePrice = rule.Price != 0;
                return rule.Price;
            }

            // No rule applies, so the test's own price is used and reported as native.
            nativePrice = true;

            return _test.Price;
        }
        /// <summary>
        /// A test is billed as a single unit, so its price with units is its virtual price.
        /// </summary>
        public decimal GetVirtualPriceWithUnits(BillingType billTo, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            return GetVirtualPrice(billTo, out _, clientId, billTypeId, payerId, patientId, date);
        }


        public IList<CptCode> GetCptCodes()
        {
            // A test has no CPT codes, so UpdatePrice sets its price to 0.
            return new List<CptCode>();
        }
    }
}
