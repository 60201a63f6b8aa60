using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    /// <summary>
    /// Orders items by the value of one property read through its PropertyDescriptor. The sign of
    /// every result is flipped for descending order.
    /// </summary>
    public class PropertyComparer<T> : IComparer<T>
    {
        private const int INT_AscendingDirection = 1;
        private const int INT_DescendingDirection = -1;

        private readonly IComparer comparer; //property value comparer
        private PropertyDescriptor propertyDescriptor; //property to sort on
        private int reverse; //multiplier to set sort direction

        /// <summary>
        ///     Constructor, requires PropertyDescriptor (property that will be compared) and sort
        ///     direction
        /// </summary>
        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            propertyDescriptor = property;
            // The property type is only known at run time, so Comparer<>.Default for that type is
            // fetched by reflection. It compares through IComparable<T> or IComparable on the
            // property values.
            Type comparerForPropertyType = typeof (Comparer<>).MakeGenericType(property.PropertyType);

            //Create comparer for the correct type
            comparer = (IComparer) comparerForPropertyType.InvokeMember("Default", BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.Public, null, null, null);
            SetListSortDirection(direction);
        }

        /// <summary>
        ///     The comparer function, compares to values and returns -1, 0 or 1 if the first value is less
        ///     than, equal or greather then the second
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(T x, T y)
        {
            // reverse is only ever 1 or -1, so descending order just negates the value comparison.
            // For example, -1 ("less") becomes 1.
            return reverse*comparer.Compare(propertyDescriptor.GetValue(x), propertyDescriptor.GetValue(y));
        }

        /// <summary>
        ///     Sets the property descriptor (property to compare)
        /// </summary>
        /// <param name="descriptor"></param>
        private void SetPropertyDescriptor(PropertyDescriptor descriptor)
        {
            propertyDescriptor = descriptor;
        }

        /// <summary>
        ///     Sets the direction of the sorting
        /// </summary>
        /// <param name="direction"></param>
        private void SetListSortDirection(ListSortDirection direction)
        {
            reverse = direction == ListSortDirection.Ascending ? INT_AscendingDirection : INT_DescendingDirection;
        }

        /// <summary>
        ///     Sets the property and direction (descending or ascending) in one function call
        /// </summary>
        /// <param name="descriptor"></param>
        /// <param name="direction"></param>
        public void SetPropertyAndDirection(PropertyDescriptor descriptor, ListSortDirection direction)
        {
            SetPropertyDescriptor(descriptor);
            SetListSortDirection(direction);
        }
    }
}
