/*
 * Holds two lists of items of type T, one marked added and one removed.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.")]
    public class CollectionDifferences<T>
    {
        public List<T> Added { get; set; }

        public List<T> Removed { get; set; }
    }
}
