/*
 * Treats two ClinicalRangeAlpha values as equal when their Result values are equal, and hashes by
 * Result so hash-based sets and Distinct agree.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils.Comparer
{
    public class AlphaComparer : IEqualityComparer<ClinicalRangeAlpha>
    {

        public bool Equals(ClinicalRangeAlpha x, ClinicalRangeAlpha y)
        {
            return x.Result == y.Result;
        }

        public int GetHashCode(ClinicalRangeAlpha cr)
        {
            return cr.Result.GetHashCode();
        }
    }
}
