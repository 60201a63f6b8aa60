/*
 * Makes a shallow copy: a new list holding the same element references in the same order.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class ListHelper
    {
        public static List<T> Clone<T>(this List<T> list)
        {
            var clonedList = new List<T>();
            foreach (var item in list)
            {
                clonedList.Add(item);
            }

            return clonedList;
        }
    }
}
