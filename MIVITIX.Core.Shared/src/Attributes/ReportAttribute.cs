/*
 * Attribute pairing a ReportCategoryType with a display name, both required by the constructor yet
 * settable afterwards.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Shared.Attributes
{
    public class ReportAttribute : Attribute
    {
        public ReportCategoryType Category { get; set; }
        public string DisplayName { get; set; }

        public ReportAttribute(ReportCategoryType reportCategory, string displayName)
        {
            Category = reportCategory;
            DisplayName = displayName;
        }
    }
}
