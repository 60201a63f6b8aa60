/*
 * Prices a microbiology procedure. It takes a snapshot of the procedure's pricing rules, looks up
 * the best rule through BillRulableHelper and falls back to the procedure's own price. The flagged
 * overload does the real work, and the with-units overload reuses it.
 */
using MIVITIX.Core.BusinessLogic.Archive.Attributes;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.PriceManagers
{
    [Charge(BillableType.Procedure)]
    [Obsolete("This wont be used anymore.")]
    partial class ProcedurePriceManager : IBillRulable
    {
        /// <summary>
        /// Supplies the fallback price when no rule applies.
        /// </summary>
        private Procedure _item;

        public ProcedurePriceManager(Procedure item)
        {
            _item = item;
            // ToList copies the rules when the manager is built, so rules added to the procedure
            // later are not seen. A null collection stays null.
            PricingRules = item.PricingRules?.ToList();
        }

        public IList<PricingRule> PricingRules { get; set; }

        public decimal GetVirtualPrice(BillingType billTo, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            // Returns zero whatever the arguments, since only the overload with nativePrice looks
            // at rules.
            return 0;
        }

        public decimal GetVirtualPrice(BillingType billTo, out bool nativePrice, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            var rule = BillRulableHelper.GetBestPricingRule(this, billTo, clientId, billTypeId, payerId, patientId, date);

            if (rule != null)
            {
                // A matching rule priced 25.00 returns 25.00 with nativePrice true. A rule priced
                // 0 returns 0 with nativePrice false.
                nativePrice = rule.Price != 0;
                return rule.Price;
            }

            // No rule applies, so the procedure's own price is returned and flagged as native.
            nativePrice = true;

            return _item.Price;
        }
        /// <summary>
        /// A procedure is billed as a single unit, so its price with units is its virtual price.
        /// </summary>
        public decimal GetVirtualPriceWithUnits(BillingType billTo, int? clientId = default, int? billTypeId = default, int? payerId = default, int? patientId = default, DateTime? date = null)
        {
            return GetVirtualPrice(billTo, out _, clientId, billTypeId, payerId, patientId, date);
        }


        public IList<CptCode> GetCptCodes()
        {
            // With no CPT codes, PriceManager.UpdatePrice sets a procedure's price to 0.
            return new List<CptCode>();
        }
    }
}
