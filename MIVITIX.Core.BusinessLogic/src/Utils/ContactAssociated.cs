/*
 * Captures an entity as a pair of display strings: its ToString text and a label for its type. The
 * base class only exposes the two read-only-to-callers strings, and the generic subclass fills
 * them from a LISEntity.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Attributes;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public class ContactAssociated
    {
        protected ContactAssociated()
        {
        }

        public string Instance { get; protected set; }
        public string Type { get; protected set; }
    }

    public class ContactAssociated<T> : ContactAssociated where T : LISEntity
    {
        public ContactAssociated(T instance)
        {
            // The instance must not be null, because ToString is called on it directly.
            Instance = instance.ToString();
            // The label comes from the type argument T, not from the runtime type of the instance.
            var type = typeof(T);
            var attr = type.GetCustomAttributes(typeof(EntityNameAttribute), false);
            // Only an EntityNameAttribute declared directly on T counts, because inherited
            // attributes are not searched; otherwise the plain CLR type name is used.
            Type = attr.Length > 0 ? ((EntityNameAttribute)attr[0]).One : type.Name;
        }
    }
}
