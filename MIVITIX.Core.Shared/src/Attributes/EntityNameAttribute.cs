/*
 * Attribute carrying two settable name strings, One and Many, with no constructor arguments or
 * usage limits.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Shared.Attributes
{
    public class EntityNameAttribute : Attribute
    {
        public string One { get; set; }
        public string Many { get; set; }
    }
}
