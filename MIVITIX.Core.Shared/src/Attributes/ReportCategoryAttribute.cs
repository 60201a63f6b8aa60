/*
 * Same shape as ReportAttribute, but its category property is called ReportCategory; the
 * constructor requires both the category and the display name.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Shared.Attributes
{
    public class ReportCategoryAttribute : Attribute
    {
        public ReportCategoryType ReportCategory { get; set; }
        public string DisplayName { get; set; }

        public ReportCategoryAttribute(ReportCategoryType reportCategory, string displayName)
        {
            ReportCategory = reportCategory;
            DisplayName = displayName;
        }
    }
}
