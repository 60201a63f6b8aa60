using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Reports.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>The previous ERA report (the locator's PreviousERAReport): one line per PreviousERAReportDTO.</summary>
    public class PreviousERABuilder : ReportBuilderExpress<PreviousERAReportDTO>
    {
        public PreviousERABuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override XtraReport GetReport() => new PreviousERA();
    }
}
