/*
 * Matches alpha lot ranges on Result alone, case-sensitively, so Distinct keeps one per text;
 * hashing needs a non-null Result.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class AlphaComparer : IEqualityComparer<AlphaLotRange>
    {
        public bool Equals(AlphaLotRange x, AlphaLotRange y)
        {
            return x.Result == y.Result;
        }

        public int GetHashCode(AlphaLotRange cr)
        {
            return cr.Result.GetHashCode();
        }
    }
}
