/*
 * Orders permitted diagnosis rules by specificity with the same ranking as the billing rule
 * comparer. Compare puts null entries first, then compares the float priorities of two non-null
 * rules.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils.Comparer
{
    public class PermittedDiagnosisComparer : IComparer<PermittedDiagnosis>
    {
        public int Compare(PermittedDiagnosis x, PermittedDiagnosis y)
        {
            if (x != null)
            {
                if (y != null)
                {
                    return GetRulePriority(x).CompareTo(GetRulePriority(y));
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
        /// Active rules score 0 to 6 depending on which of BillTypeId, PayerId and ClientId are
        /// set, with bill type weighing most. For example, bill type plus client gives 2. Inactive
        /// or id-less rules get the largest value and sort last.
        /// </summary>
        public static float GetRulePriority(PermittedDiagnosis rule)
        {
            if (rule.Active)
            {
                if (rule.BillTypeId.HasValue && rule.PayerId.HasValue && rule.ClientId.HasValue)
                    return 0.0000f;
                if (rule.BillTypeId.HasValue && rule.PayerId.HasValue)
                    return 1.0000f;
                if (rule.BillTypeId.HasValue && rule.ClientId.HasValue)
                    return 2.0000f;
                if (rule.BillTypeId.HasValue)
                    return 3.0000f;
                if (rule.PayerId.HasValue && rule.ClientId.HasValue)
                    return 4.0000f;
                if (rule.PayerId.HasValue)
                    return 5.0000f;
                if (rule.ClientId.HasValue)
                    return 6.0000f;
            }

            return 2147483647.0000f;
        }
    }
}
