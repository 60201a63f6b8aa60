/*
 * Contract that splits a sequence of elements into a sequence of clusters.
 */
using System.Collections.Generic;

namespace MIVITIX.LIS.Core.Algorithms.Clustering
{
    public interface IClusteringAlgorithm<T>
    {
        IEnumerable<Cluster<T>> Find(IEnumerable<T> elements);
    }
}
