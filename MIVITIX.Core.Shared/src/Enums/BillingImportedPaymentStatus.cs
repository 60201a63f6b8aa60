/*
 * Statuses for imported payments, each with a Display name giving its upper-case text. Numbering
 * starts at 1, so no member equals the default zero. StringUtils.GetFieldDisplayName reads these
 * names, because enum members are fields, and it falls back to a spaced field name when no Display
 * attribute is present.
 */
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Shared.Enums
{
    public enum BillingImportedPaymentStatus
    {
        [Display(Name = "PROCESSED AS PRIMARY")]
        ProcessedAsPrimary = 1,

        [Display(Name = "PROCESSED AS SECONDARY")]
        ProcessedAsSecondary = 2,

        [Display(Name = "PROCESSED AS TERTIARY")]
        ProcessedAsTertiary = 3,

        [Display(Name = "DENIED")]
        Denied = 4,

        /// <summary>
        /// Values jump from 4 to 19 here, and 24 is skipped later, so casting those numbers yields
        /// no named member.
        /// </summary>
        [Display(Name = "PROCESSED AS PRIMARY, FORWARDED TO ADDITIONAL PAYER(S)")]
        ProcessedAsPrimaryForwarded = 19,

        [Display(Name = "PROCESSED AS SECONDARY, FORWARDED TO ADDITIONAL PAYER(S)")]
        ProcessedAsSecondaryForwarded = 20,

        [Display(Name = "PROCESSED AS TERTIARY, FORWARDED TO ADDITIONAL PAYER(S)")]
        ProcessedAsTertiaryForwarded = 21,

        [Display(Name = "REVERSAL OF PREVIOUS PAYMENT")]
        ReversalOfPreviousPayment = 22,

        [Display(Name = "NOT OUR CLAIM, FORWARDED TO ADDITIONAL PAYER(S)")]
        NotOurClaimForwarded = 23,

        [Display(Name = "PREDETERMINATION PRICING ONLY - NO PAYMENT")]
        PredeterminationPricingOnly = 25
    }
}
