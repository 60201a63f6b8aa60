/*
 * Builds the send-out report from a list of integer ids. ConfigureForGeneric passes all ids to a
 * SendOutReportService in one call, materialises the rows and registers them under the
 * SENDOUT_REPORT name. The fax path uses the SendOutFax layout instead of the standard SendOut
 * definition.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class SendOutBuilder : ReportBuilderExpress<int>
    {
        public SendOutBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Only ReportTypeEnum.SendOut is accepted; every other type throws.
            if (type != ReportTypeEnum.SendOut) throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            using var qc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SendOutReportService>();
            // ToList pulls every row before the service is disposed at the end of the method.
            var sendout = qc.GetItems(items).ToList();

            var builder = AddDataSource(DomainNames.SENDOUT_REPORT, sendout);
        }

        protected override XtraReport GetReport()
        {
            return new DefinitionsExpress.SendOut();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new SendOutFax();
        }
    }
}
