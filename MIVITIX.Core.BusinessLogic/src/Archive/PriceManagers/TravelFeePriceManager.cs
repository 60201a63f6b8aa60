/*
 * Prices a travel fee in two ways. The flagless overload prices the fee's CPT code through
 * CptCodePriceManager. The flagged overload uses the best rule from PriceManager, falling back to
 * the fee's own price. GetCptCodes offers at most the one CPT code, which UpdatePrice totals.
 */
using MIVITIX.Core.BusinessLogic.Archive.Attributes;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.PriceManagers
{
    [Charge(BillableType.TravelFee)]
    [Obsolete("This wont be used anymore.")]
    partial class TravelFeePriceManager : IBillRulable
    {
        /// <summary>
        /// Source of the CPT code, id, rules and fallback price used below.
        /// </summary>
        private TravelFee _item;

        public TravelFeePriceManager(TravelFee item)
        {
            _item = item;
            // Copies the rules once. The rule lookup in the flagged overload rebuilds its own copy
            // from the fee instead.
            PricingRules = item.PricingRules?.ToList();
        }

        public IList<PricingRule> PricingRules { get; set; }

        public decimal GetVirtualPrice(BillingType billTo, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            bool nativePrice;
            // Passes the fee's id and BillableType.TravelFee along with its CPT code. The
            // nativePrice result is thrown away.
            return CptCodePriceManager.GetVirtualPrice(_item.CptCode, _item.Id, billTo, out nativePrice, BillableType.TravelFee, clientId, billTypeId, payerId, patientId, date);
        }

        public decimal GetVirtualPrice(BillingType billTo, out bool nativePrice, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            // Goes through PriceFactory, which builds a new manager from _item, so changes made to
            // this instance's PricingRules are not seen. The fee's runtime base class must also be
            // in PriceFactory's map.
            var rule = PriceManager.GetBestPricingRule(_item, billTo, clientId, billTypeId, payerId, patientId, date);

            if (rule != null)
            {
                nativePrice = rule.Price != 0;
                // A rule priced 0 returns 0 with nativePrice false. Any other rule price is
                // native.
                return rule.Price;
            }

            nativePrice = true;

            return _item.Price;
        }
        /// <summary>
        /// A travel fee is billed as a single unit, so its price with units is its virtual price.
        /// </summary>
        public decimal GetVirtualPriceWithUnits(BillingType billTo, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            // Uses the rule-based overload, not the CPT-code overload, so both prices can differ.
            return GetVirtualPrice(billTo, out _, clientId, billTypeId, payerId, patientId, date);
        }


        public IList<CptCode> GetCptCodes()
        {
            // A fee with no CPT code yields no codes, so UpdatePrice sets its price to 0.
            // Otherwise the price becomes that one code's price.
            if (_item.CptCode == null)
                return new List<CptCode>();

            return new List<CptCode> { _item.CptCode };
        }
    }
}
