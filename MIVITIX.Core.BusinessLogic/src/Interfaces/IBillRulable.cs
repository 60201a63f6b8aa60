/*
 * Contract for an item carrying a PricingRules list. It resolves a price for a BillingType,
 * narrowed by optional client, bill type, payer, patient and date values, and it exposes a CptCode
 * list.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces
{
    public interface IBillRulable
    {
        IList<PricingRule> PricingRules { get; set; }

        decimal GetVirtualPrice(
            BillingType billTo,
            int? clientId = null,
            int? billTypeId = null,
            int? payerId = null,
            int? patientId = null,
            DateTime? date = null);

        /// <summary>
        /// Adds the out flag nativePrice, which is set alongside the returned price. Every filter
        /// defaults to null when omitted.
        /// </summary>
        decimal GetVirtualPrice(
            BillingType billTo,
            out bool nativePrice,
            int? clientId = null,
            int? billTypeId = null,
            int? payerId = null,
            int? patientId = null,
            DateTime? date = null);

        /// <summary>
        /// Takes the same optional filters as GetVirtualPrice, each defaulting to null.
        /// </summary>
        decimal GetVirtualPriceWithUnits(
            BillingType billTo,
            int? clientId = null,
            int? billTypeId = null,
            int? payerId = null,
            int? patientId = null,
            DateTime? date = null);

        IList<CptCode> GetCptCodes();
    }
}
