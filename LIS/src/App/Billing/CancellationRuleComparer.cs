/*
 * Sorts cancellation rules by specificity, with the lowest priority number first; null rules sort
 * before all others.
 */
using MIVITIX.Core.Domain.Data.Entities.Rules;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal class CancellationRuleComparer : IComparer<CancellationRule>
    {
        public int Compare(CancellationRule x, CancellationRule y)
        {
            if (x != null)
            {
                if (y != null)
                {
                    // Lower value means a more specific rule, for example reason plus physician
                    // (1) sorts before reason only (3).
                    return GetPriority(x).CompareTo(GetPriority(y));
                }
                return 1;
            }
            if (y != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Only active rules get a rank; a cancellation reason outranks physician and patient.
        /// Example: reason and patient without physician skips the first two checks and returns 2.
        /// </summary>
        internal static float GetPriority(CancellationRule rule)
        {
            if (rule.Active)
            {
                if (rule.CancellationReasonId.HasValue)
                {
                    if (rule.PhysicianId.HasValue)
                    {
                        if (rule.PatientId.HasValue)
                        {
                            return 0f;
                        }
                    }
                }
                if (rule.CancellationReasonId.HasValue)
                {
                    if (rule.PhysicianId.HasValue)
                    {
                        return 1f;
                    }
                }
                if (rule.CancellationReasonId.HasValue)
                {
                    if (rule.PatientId.HasValue)
                    {
                        return 2f;
                    }
                }
                if (rule.CancellationReasonId.HasValue)
                {
                    return 3f;
                }
                if (rule.PhysicianId.HasValue)
                {
                    if (rule.PatientId.HasValue)
                    {
                        return 4f;
                    }
                }
                if (rule.PhysicianId.HasValue)
                {
                    return 5f;
                }
                if (rule.PatientId.HasValue)
                {
                    return 6f;
                }
            }
            // Inactive rules and rules with no ids all get this value, so they tie with each other
            // and sort after every ranked rule.
            return 2147483647f;
        }
    }
}
