using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>The missing information of the task (the locator's MissingInformationReportTask): the missing
    /// information given, in the layout OrderMissingInformationReportBuilder fills from the service.</summary>
    public class MissingInformationReportBuilder : ReportBuilderExpress<MissingInformationRequiredInfoDTO>
    {
        public MissingInformationReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override XtraReport GetReport() => new MissingInformation();

        protected override XtraReport GetReportFaxVersion() => new MissingInformationFax();
    }
}
