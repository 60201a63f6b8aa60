/*
 * Property attribute naming an index and whether it is unique; one property may carry several, and
 * overriding properties do not inherit them.
 */
using System;

namespace MIVITIX.Core.Shared.Attributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public class IndexAttribute : Attribute
    {
        public IndexAttribute(string name, bool unique = false)
        {
            Name = name;
            IsUnique = unique;
        }

        public string Name { get; private set; }
        public bool IsUnique { get; private set; }
    }
}
