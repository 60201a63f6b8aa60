using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DataExpress.MissingInformation;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>The rejection report (the locator's RejectionReport): the required results given, through MissingInformationManager.</summary>
    public class RejectionReportBuilder : ReportBuilderExpress<RequiredResultDTO>
    {
        public RejectionReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<RequiredResultDTO> items) => AddDataSource(new MissingInformationManager(items).ToList());

        protected override XtraReport GetReport() => new RejectionReport();
    }

    /// <summary>The rejection information (the locator's RejectionInfoReport): the same report over the required results themselves.</summary>
    public class RejectionInfoReportBuilder : ReportBuilderExpress<RequiredResult>
    {
        public RejectionInfoReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<RequiredResult> items) => AddDataSource(new MissingInformationManager(items).ToList());

        protected override XtraReport GetReport() => new RejectionReport();
    }
}
