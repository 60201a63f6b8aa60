/*
 * Attribute that pairs a Code string with a Name string.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    public class BodyFluidTypeDetailAttribute : Attribute
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
