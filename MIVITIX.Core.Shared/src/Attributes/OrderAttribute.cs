/*
 * Attribute holding an integer Order, set by the constructor and settable later.
 */
using System;

namespace MIVITIX.Core.Shared.Attributes
{
    public class OrderAttribute : Attribute
    {
        public int Order { get; set; }
        public OrderAttribute(int order)
        {
            Order = order;
        }
    }
}
