/*
 * Display helpers for a BillingRule that return empty text for a missing bill type, payer or
 * client and join the names of its child tests into one string.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class BillingRuleExtension
    {
        public static string BillTypeName(this BillingRule billingRule)
        {
            return billingRule.BillType == null ? string.Empty : billingRule.BillType.Name;
        }

        public static string PayerName(this BillingRule billingRule)
        {
            return billingRule.Payer == null ? string.Empty : billingRule.Payer.Name;
        }

        public static string ClientName(this BillingRule billingRule)
        {
            return billingRule.Client == null ? string.Empty : billingRule.Client.Name;
        }

        public static string ChildTestsDisplayText(this BillingRule billingRule)
        {
            // Null or empty ChildTests gives an empty string; otherwise each test shows its
            // ShortName when non-empty, else its Name, joined by semicolons without spaces, e.g.
            // "A;B".
            return billingRule.ChildTests == null || billingRule.ChildTests.Count == 0 ? string.Empty : string.Join(";", billingRule.ChildTests.Select(t => !string.IsNullOrEmpty(t.ShortName) ? t.ShortName : t.Name).ToList());
        }
    }
}
