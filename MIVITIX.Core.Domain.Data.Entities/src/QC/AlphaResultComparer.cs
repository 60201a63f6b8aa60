/*
 * Matches alpha result lots on Result alone, case-sensitively, so duplicates by text collapse in
 * sets; hashing needs a non-null Result.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class AlphaResultComparer : IEqualityComparer<AlphaResultLot>
    {
        public bool Equals(AlphaResultLot x, AlphaResultLot y)
        {
            return x.Result == y.Result;
        }

        public int GetHashCode(AlphaResultLot cr)
        {
            return cr.Result.GetHashCode();
        }
    }
}
