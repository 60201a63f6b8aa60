/*
 * Attribute tagging a member with the TestType it relates to.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Shared.Attributes
{
    public class EnumValueRatioFormulaDetailAttribute : Attribute
    {
        public TestType TestType { get; set; }
    }
}
