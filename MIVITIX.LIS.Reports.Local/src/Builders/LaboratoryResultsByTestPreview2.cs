using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <summary>
    /// Laboratory results by test for toxicology rows: one row per toxicology test result. The rows handed to ConfigureFor are the report's data source as given.
    /// </summary>
    public class LaboratoryResultsByTestPreview2 : ReportBuilder<ToxicologyByTestViewModel>
    {
        public LaboratoryResultsByTestPreview2(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
        }
    }
}
