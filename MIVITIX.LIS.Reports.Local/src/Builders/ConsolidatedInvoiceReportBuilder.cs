using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <summary>
    /// Consolidated invoice: one row per billed entity. The rows handed to ConfigureFor are the report's data source as given.
    /// </summary>
    public class ConsolidatedInvoiceReportBuilder : ReportBuilder<BilledEntity>
    {
        public ConsolidatedInvoiceReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
        }
    }
}
