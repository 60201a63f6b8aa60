/*
 * Compares a baseline list, copied at construction, against a later list and reports which items
 * were added and which were removed, treating two items as equal when CompareTo returns 0.
 * GetDifferences can be called repeatedly against the same baseline, since each call builds fresh
 * result lists and match flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.", false)]
    public class DifferencesCalculator<T> where T : IComparable<T>
    {
        private List<T> _originalCollection = new List<T>();

        /// <summary>
        /// Copies the items, so later changes to the caller's list leave the baseline unchanged.
        /// </summary>
        public DifferencesCalculator(List<T> originalCollection)
        {
            foreach (T item in originalCollection)
            {
                _originalCollection.Add(item);
            }
        }

        public CollectionDifferences<T> GetDifferences(List<T> collection)
        {
            List<T> added = new List<T>();
            List<T> removed = new List<T>();

            // Holds one flag per baseline item. Each new item marks only the first equal baseline
            // item, even one already marked, so baseline [A, A] against [A] reports one A removed,
            // while baseline [A] against [A, A] reports nothing added.
            bool[] found = new bool[_originalCollection.Count];

            for (int i = 0; i < collection.Count; i++)
            {
                bool detected = false;
                for (int j = 0; j < _originalCollection.Count && !detected; j++)
			    {
                    if (_originalCollection[j].CompareTo(collection[i]) == 0)
                    {
                        found[j] = true;
                        detected = true;
                    }
			    }

                if (!detected)
                {
                    added.Add(collection[i]);
                }
            }           

            // The removed ones are the ones not found from the original collection
            for (int i = 0; i < found.Length; i++)
			{
			    if (!found[i])
                {
                    removed.Add(_originalCollection[i]);
                }
			}

            return new CollectionDifferences<T>() { Added = added, Removed = removed };
        }
    }

}
