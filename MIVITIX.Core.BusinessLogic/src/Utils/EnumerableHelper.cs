/*
 * Compares lists without regard to order and splits arrays into chunks, either lazily or pushed
 * onto a concurrent stack.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class EnumerableHelper
    {
        public static bool IsEqual<T>(this IList<T> list1, IList<T> list2, Func<T, T, bool> comparer, Predicate<IList<T>> emptyComparer = null)
        {
            // The null rule comes first: both null counts as equal, and when only one list is null
            // the emptyComparer decides based on the other list.
            if (!NullComparer(list1, list2, emptyComparer)) return false;

            // Without an emptyComparer, a list compared with an empty list counts as equal.
            if (list1 == null || list2 == null || ((list1.Count == 0 || list2.Count == 0) && emptyComparer == null) || (list1.Count == 0 && list2.Count == 0)) return true;

            if (list1.Count != list2.Count) return false;

            // Each element of list2 can be claimed by only one element of list1, so [1,1] against
            // [1,2] is not equal.
            var claimed = new bool[list1.Count];

            // Any stops at the first match, so each item claims only one position.
            return list1.All(item => list2.Where((t, i) =>
            {
                if (claimed[i] || !comparer(item, t)) return false;
                claimed[i] = true;
                return true;
            }).Any());
        }
        /// <summary>
        /// Returns true when both values are null or both are not null; when only one is null, the
        /// predicate decides based on the other.
        /// </summary>
        public static bool NullComparer<T>(this T x, T y, Predicate<T> predicate = null)
        {
            if (x == null && y == null) return true;
            if (x == null && y != null) return predicate != null && predicate(y);
            return y != null || (predicate != null && predicate(x));
        }
        /// <summary>
        /// Checks only the counts and that each element is contained in the other list, without
        /// pairing duplicates, so [1,1,2] against [1,2,2] counts as equal.
        /// </summary>
        public static bool IsEqual(this IList list1, IList list2)
        {
            if (list1.Count != list2.Count) return false;
            return list1.Cast<object>().All(list2.Contains);
        }

        /// <summary>
        /// Yields copies of at most max elements each; 7 items with max 3 give chunks of 3, 3 and
        /// 1.
        /// </summary>
        public static IEnumerable<T[]> InSetsOf<T>(this T[] source, int max)
        {
            var index = 0;

            while (index < source.Length)
            {
                var length = Math.Min(max, source.Length - index);
                var toReturn = new T[length];

                Array.Copy(source, index, toReturn, 0, length);
                index += length;
                yield return toReturn;
            }
        }

        /// <summary>
        /// The chunks are pushed in order, so the last chunk ends up on top and pops come out in
        /// reverse order.
        /// </summary>
        public static ConcurrentStack<T[]> InStackOf<T>(this T[] source, int max)
        {
            ConcurrentStack<T[]> returnStack = new ConcurrentStack<T[]>();

            foreach (var line in source.InSetsOf(max))
            {
                returnStack.Push(line);
            }

            return returnStack;
        }

        /// <summary>
        /// Pushes onto a stack supplied by the caller, leaving any items already on it in place.
        /// </summary>
        public static void InStackOf<T>(this T[] source, int max, ConcurrentStack<T[]> concurrentStack)
        {
            foreach (var line in source.InSetsOf(max))
            {
                concurrentStack.Push(line);
            }
        }
    }
}
