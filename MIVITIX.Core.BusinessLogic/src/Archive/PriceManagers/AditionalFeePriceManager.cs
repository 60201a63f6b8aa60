/*
 * Prices an additional fee for a billing context. When the fee has CPT code links, its price is
 * the sum of each linked code's price from CptCodePriceManager, looked up with the fee's Id and
 * the AditionalFee billable type. Otherwise the best matching pricing rule's price replaces the
 * fee's own Price, and the fee's Price is used when no rule matches. The wrapped fee is kept for
 * every later call, and its pricing rules are copied into a list once, at construction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Attributes;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils.Comparer;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.PriceManagers
{
    [Charge(BillableType.AditionalFee)]
    [Obsolete("This wont be used anymore.")]
    public class AditionalFeePriceManager : IBillRulable
    {

        private AditionalFee _item;

        public AditionalFeePriceManager(AditionalFee item)
        {
            _item = item;
            // ToList makes a separate list, so later changes to the item's rule collection are not
            // seen here; a null collection leaves PricingRules null.
            PricingRules = item.PricingRules?.ToList();
        }

        public IList<PricingRule> PricingRules { get; set; }

        public decimal GetVirtualPrice(BillingType billTo, int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null, DateTime? date = null)
        {
            bool tempNativePrice;
            if (_item.CptCodes != null && _item.CptCodes.Any())
            {
                // Quantities are ignored in this overload, so codes priced 10 and 15 give 25; the
                // native-price flag from each code is discarded.
                return _item.CptCodes.Sum(m => CptCodePriceManager.GetVirtualPrice(m.CptCode, _item.Id, billTo, out tempNativePrice, BillableType.AditionalFee, clientId, billTypeId, payerId, patientId, date));
            }
            var pricingRule = this.GetBestPricingRule(billTo, clientId, billTypeId, payerId, patientId, date);
            return pricingRule == null ? _item.Price : pricingRule.Price;
        }

        /// <summary>
        /// This overload never looks at CPT codes. nativePrice is false only when a matching rule
        /// exists with price 0; a rule priced 12 gives true and 12, and no rule gives true with the
        /// fee's own Price.
        /// </summary>
        public decimal GetVirtualPrice(BillingType billTo, out bool nativePrice, int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null, DateTime? date = null)
        {
            var pricingRule = this.GetBestPricingRule(billTo, clientId, billTypeId, payerId, patientId, date);
            if (pricingRule != null)
            {
                nativePrice = pricingRule.Price != 0;
                return pricingRule.Price;
            }
            nativePrice = true;
            return _item.Price;
        }

        public decimal GetVirtualPriceWithUnits(BillingType billTo, int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null, DateTime? date = null)
        {
            bool tempNativePrice;
            if (_item.CptCodes != null && _item.CptCodes.Any())
            {
                // Each code's price is multiplied by its link's Quantity, so 10 × 2 plus 15 × 1
                // gives 35.
                return _item.CptCodes.Sum(m => CptCodePriceManager.GetVirtualPrice(m.CptCode, _item.Id, billTo, out tempNativePrice, BillableType.AditionalFee, clientId, billTypeId, payerId, patientId, date) * m.Quantity);
            }
            // The rule here comes from PriceManager.GetBestPricingRule, which is given the fee
            // entity itself.
            var pricingRule = PriceManager.GetBestPricingRule(_item, billTo, clientId, billTypeId, payerId, patientId, date);
            return pricingRule == null ? _item.Price : pricingRule.Price;
        }

        public IList<CptCode> GetCptCodes()
        {
            // A fee with no links collection yields an empty list, not null; each link is mapped
            // to its CptCode.
            return _item.CptCodes == null? Enumerable.Empty<CptCode>().ToList() : _item.CptCodes.Select(m => m.CptCode).ToList();
        }
    }
}
