/*
 * Describes a default report: its type, category, display name, position and whether it has a fax
 * form.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.DefaultReport
{
    public class DefaultReportDTO : LISDTO
    {
        public ReportTypeEnum Report { get; set; }
        public ReportDefaultCategory Category { get; set; }
        public bool HaveFax { get; set; }
        public string DisplayName { get; set; }
        public int Position { get; set; }
        public int OtherCategory { get; set; }
    }
}
