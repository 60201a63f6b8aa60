/*
 * Treats two numeric result lots as equal when they share a TestId, and hashes by TestId for use
 * in distinct or set operations.
 */
using MIVITIX.Core.Domain.Data.Entities.QC;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils.Comparer
{
    public class NumericResultComparer : IEqualityComparer<NumericResultLot>
    {

        public bool Equals(NumericResultLot x, NumericResultLot y)
        {
            return x.TestId == y.TestId;
        }

        public int GetHashCode(NumericResultLot obj)
        {
            return obj.TestId.GetHashCode();
        }
    }
}
