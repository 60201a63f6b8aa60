/*
 * Pricing for a sensitivity that has no price of its own. The plain price is always 0. The out
 * overload returns the best matching rule's price when one is found and 0 otherwise. The
 * unit-based price throws, and the CPT code list is null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.PriceManagers
{
    [Obsolete("This wont be used anymore.")]
    internal class AntibioticPriceManager : IBillRulable
    {
        /// <summary>
        /// The item is not read: a sensitivity carries no pricing rules and is priced at 0.
        /// </summary>
        public AntibioticPriceManager(BillableItem item)
        {
        }

        /// <summary>
        /// The constructor never sets this, so it stays null until a caller assigns it.
        /// </summary>
        public IList<PricingRule> PricingRules { get; set; }
        public decimal GetVirtualPrice(BillingType billTo, int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null, DateTime? date = null)
        {
            return 0m;
        }
        public decimal GetVirtualPrice(BillingType billTo, out bool nativePrice, int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null, DateTime? date = null)
        {
            var pricingRule = this.GetBestPricingRule(billTo, clientId, billTypeId, payerId, patientId, date);
            if (pricingRule != null)
            {
                // A matching rule priced 0 reports nativePrice false; any other rule price reports
                // true.
                nativePrice = pricingRule.Price != 0;
                return pricingRule.Price;
            }
            nativePrice = true;
            return 0m;
        }

        public decimal GetVirtualPriceWithUnits(BillingType billTo, int? clientId = null, int? billTypeId = null, int? payerId = null, int? patientId = null, DateTime? date = null)
        {
            // Callers must not ask for a unit-based price here; it always throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public IList<CptCode> GetCptCodes()
        {
            // Null rather than an empty list, so callers must check before enumerating.
            return null;
        }
    }
}
