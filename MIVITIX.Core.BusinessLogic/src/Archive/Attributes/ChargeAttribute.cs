/*
 * Class attribute that tags a type with a BillableType; one class can carry several of them, and
 * subclasses do not inherit them.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    [Obsolete("This wont be used anymore.", false)]
    public class ChargeAttribute : Attribute
    {
        public BillableType BillableType { get; set; }

        public ChargeAttribute(BillableType type)
        {
            BillableType = type;
        }
    }
}
