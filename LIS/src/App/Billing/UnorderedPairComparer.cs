/*
 * Equality comparer for tuples of two orders and a test, where the two orders count as an
 * unordered pair.
 */
using System;

namespace App.Billing
{
    internal class UnorderedPairComparer : System.Collections.Generic.IEqualityComparer<Tuple<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test>>
    {
        public bool Equals(Tuple<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test> x, Tuple<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test> y)
        {
            // Orders match by Id in either position, so (A, t, B, u) equals (B, t, A, v). Item2
            // must match by Id, and Item4 is not compared.
            return (x.Item1.Id == y.Item1.Id && x.Item3.Id == y.Item3.Id || x.Item1.Id == y.Item3.Id && x.Item3.Id == y.Item1.Id) && x.Item2.Id == y.Item2.Id;
        }

        public int GetHashCode(Tuple<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test> obj)
        {
            // XOR is symmetric, so swapped orders get the same hash, in line with Equals. A null
            // item throws.
            return obj.Item1.Id.GetHashCode() ^ obj.Item3.Id.GetHashCode();
        }
    }
}
