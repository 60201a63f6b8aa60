using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Shared.Extensions
{
    /// <summary>
    /// Splits a sequence into batches.
    /// </summary>
    public static class EnumerableHelper
    {
        /// <summary>
        /// This function return collection of collection with 1000 records in each chunk
        /// Main purpose: used for avoiding Stack Overflow Exception with SQL params
        /// </summary>
        /// <typeparam name="T">Generic type of list record</typeparam>
        /// <param name="source">The enumerable need to be split</param>
        /// <param name="chunkSize">Chunk with default 1000 record</param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> source, int chunkSize = 1000)
        {
            // The source is enumerated lazily and only once, and each batch is a new list, so
            // callers may keep earlier batches. A chunkSize of 0 or less still yields batches of
            // one item. A negative chunkSize throws when the list capacity is set.
            List<T> list = new List<T>(chunkSize);
            foreach (var item in source)
            {
                list.Add(item);

                if (list.Count >= chunkSize)
                {
                    yield return list;

                    list = new List<T>(chunkSize);
                }
            }

            // Yields the final partial batch. An empty source yields no batches at all.
            if (list.Any())
            {
                yield return list;
            }
        }
    }
}
