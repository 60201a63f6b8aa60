/*
 * Treats two ClinicalRangeAlphaMicro values as equal when their Result values match, and hashes by
 * Result to stay consistent with Equals in sets.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using System.Collections.Generic;


namespace MIVITIX.Core.BusinessLogic.Utils.Comparer
{
    public class AlphaMicroComparer : IEqualityComparer<ClinicalRangeAlphaMicro>
    {

        public bool Equals(ClinicalRangeAlphaMicro x, ClinicalRangeAlphaMicro y)
        {
            return x.Result == y.Result;
        }

        public int GetHashCode(ClinicalRangeAlphaMicro cr)
        {
            return cr.Result.GetHashCode();
        }
    }
}
