/*
 * Attribute holding a display Name and an untyped Group object.
 */
using System;

namespace MIVITIX.Core.Shared.Attributes
{
    public class EnumDetailsAttribute : Attribute
    {
        public string Name { get; set; }
        public object Group { get; set; }
    }
}
