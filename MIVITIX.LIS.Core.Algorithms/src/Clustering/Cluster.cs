/*
 * Groups elements of any type into a list-backed collection. It can start empty or as a copy of a
 * sequence, take or drop one element at a time, and be enumerated in insertion order.
 */
using System.Collections;
using System.Collections.Generic;

namespace MIVITIX.LIS.Core.Algorithms.Clustering
{
    public class Cluster<T> : IEnumerable<T>
    {
        private readonly ICollection<T> elements;

        public Cluster()
        {
            this.elements = new List<T>();
        }

        public Cluster(IEnumerable<T> elements)
        {
            this.elements = new List<T>(elements);
        }

        public void Insert(T element)
        {
            // Null is rejected; duplicates are kept, and Remove drops only the first equal
            // element.
            if (element == null)
                throw new System.ArgumentNullException("element");

            this.elements.Add(element);
        }

        public bool Remove(T element)
        {
            if (element == null)
                throw new System.ArgumentNullException("element");

            return this.elements.Remove(element);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
