/*
 * Event data listing integer ids added to and removed from a collection, both set once through
 * either constructor and read-only afterwards.
 */
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal class CollectionChangedEventArgs : EventArgs
    {
        private List<int> _added;
        private List<int> _removed;

        public CollectionChangedEventArgs(List<int> added, List<int> removed) 
        {
            Added = added;
            Removed = removed;
        }

        /// <summary>
        /// Takes Added and Removed from an already computed difference, so the raiser does not have
        /// to unpack it.
        /// </summary>
        public CollectionChangedEventArgs(CollectionDifferences<int> differences)
        {
            Added = differences.Added;
            Removed = differences.Removed;
        }

        public List<int> Added 
        {
            get => _added;
            private set => _added = value;
        }

        public List<int> Removed 
        {
            get => _removed;
            private set => _removed = value; 
        }
    }
}
