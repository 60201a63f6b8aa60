/*
 * Decides when two ShimadzuQcResult records are the same result, for use wherever an
 * IEqualityComparer is accepted, such as Distinct or a HashSet. Equals and GetHashCode use the
 * same five fields, so records that compare equal always get the same hash.
 */
using MIVITIX.LIS.Interfaces.InstrumentQCResultFormat;
using System.Collections.Generic;

namespace MIVITIX.LIS.Interfaces.Comparer
{
    public class ShimadzuQCResultComparer : IEqualityComparer<ShimadzuQcResult>
    {
        public bool Equals(ShimadzuQcResult x,
            ShimadzuQcResult y)
        {
            // String == compares by text, so separate instances holding the same values match.
            return (x.Result == y.Result &&
                     x.Instrument == y.Instrument &&
                     x.QCControl == y.QCControl &&
                     x.Run == y.Run &&
                     x.Test == y.Test);
        }

        public int GetHashCode(ShimadzuQcResult obj)
        {
            if (obj == null)
            {
                return 0;
            }

            // unchecked lets the multiply-and-add wrap around on overflow instead of throwing.
            unchecked
            {
                // Seeding with 17 and multiplying by 31 makes field order matter, so swapped Run
                // and Test values usually hash differently.
                int hash = 17;
                hash = hash * 31 + (obj.Result == null ? 0 : obj.Result.GetHashCode());
                hash = hash * 31 + (obj.Instrument == null ? 0 : obj.Instrument.GetHashCode());
                hash = hash * 31 + (obj.QCControl == null ? 0 : obj.QCControl.GetHashCode());
                hash = hash * 31 + (obj.Run == null ? 0 : obj.Run.GetHashCode());
                hash = hash * 31 + (obj.Test == null ? 0 : obj.Test.GetHashCode());
                return hash;
            }
        }
    }
}
