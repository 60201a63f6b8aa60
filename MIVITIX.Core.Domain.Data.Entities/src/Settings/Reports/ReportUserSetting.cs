/*
 * Per-employee placement of a built-in report: which ReportTypeEnum report, its default category
 * and its position, owned by the Employee given by UserId.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Settings.Reports
{
    public class ReportUserSetting : LISEntity
    {
        public ReportTypeEnum Report { get; set; }
        public ReportDefaultCategory Category { get; set; }
        public int Position { get; set; }
        public int UserId { get; set; }
        public virtual Employee User { get; set; }
    }
}
