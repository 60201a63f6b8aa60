/*
 * Stores one user's position for a report within a category, keyed by UserId.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.DefaultReport
{
    public class ReportUserSettingDTO : LISDTO
    {
        public ReportTypeEnum Report { get; set; }
        public ReportDefaultCategory Category { get; set; }
        public int Position { get; set; }
        public int UserId { get; set; }
    }
}
