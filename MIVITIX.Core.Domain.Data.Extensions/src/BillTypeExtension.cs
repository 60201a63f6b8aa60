/*
 * Billing helpers for a BillType; RequireDateOfInjury checks the bill type's claim indicator
 * against a fixed set of codes.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class BillTypeExtension
    {
        public static decimal Credit(this BillType billType)
        {
            return decimal.Zero;
        }

        public static decimal TotalBalanceVirtual(this BillType billType)
        {
            return decimal.Zero;
        }

        public static bool RequireDateOfInjury(this BillType billType)
        {
            // Uses a case-sensitive exact match against "WC" and "AM"; a null or empty indicator
            // never requires a date of injury.
            return !string.IsNullOrEmpty(billType.Claim_Indicator) &&
                   GetClaimIndicatorsThatRequiresDateOfInjury().Contains(billType.Claim_Indicator);
        }

        /// <summary>
        /// An iterator, so each call yields the same two codes afresh.
        /// </summary>
        public static IEnumerable<string> GetClaimIndicatorsThatRequiresDateOfInjury()
        {
            yield return "WC";
            yield return "AM";
        }
    }
}
