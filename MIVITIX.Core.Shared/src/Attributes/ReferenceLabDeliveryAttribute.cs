/*
 * Class-only attribute recording which MessageDeliveryMethod a class uses, passed to the
 * constructor and exposed as Format.
 */
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;

namespace MIVITIX.Core.Shared.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ReferenceLabDeliveryAttribute : Attribute
    {
        public MessageDeliveryMethod Format { get; set; }

        public ReferenceLabDeliveryAttribute(MessageDeliveryMethod format) 
        {
            Format = format;
        }
    }
}
