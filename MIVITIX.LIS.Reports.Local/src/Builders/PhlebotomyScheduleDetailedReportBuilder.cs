using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <summary>
    /// Detailed phlebotomy schedule (current and archive): one row per scheduled requisition. The rows handed to ConfigureFor are the report's data source as given.
    /// </summary>
    public class PhlebotomyScheduleDetailedReportBuilder : ReportBuilder<Requisition>
    {
        public PhlebotomyScheduleDetailedReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
        }
    }
}
