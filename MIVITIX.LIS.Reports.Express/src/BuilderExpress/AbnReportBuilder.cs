/*
 * Builds the advance beneficiary notice report in two forms: one builder feeds it order items
 * looked up by integer id, and the other feeds it requisition items. Each constructor rejects
 * every report type but its own. ConfigureForGeneric pulls rows from an AbnReportService created
 * through the provider service and registers them as the data source. The screen and fax layouts
 * are the same fixed report class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using GlobalConfiguration = MIVITIX.LIS.Environment.GlobalConfiguration;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class AbnReportBuilder : ReportBuilderExpress<int>
    {
        /// <summary>
        /// Only ReportTypeEnum.AbnReport is accepted; any other type throws
        /// InvalidOperationException after the base constructor has already run.
        /// </summary>
        public AbnReportBuilder(ReportTypeEnum type, ReportFormat format) :
            base(type, format)
        {
            if (type != ReportTypeEnum.AbnReport)
            {
                throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            using (var svc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AbnReportService>())
            {
                // ToList reads every row while the service is still inside the using block, so
                // nothing is enumerated after the service is disposed.
                var abnReport = svc.GetOrderItems(items).ToList();
                AddDataSource(abnReport);
            }

        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new AdvanceBeneficiaryNoticeFixed();
        }

        /// <summary>
        /// The fax version returns the same layout as GetReport, so both formats render
        /// identically.
        /// </summary>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new AdvanceBeneficiaryNoticeFixed();
        }

    }

    public class AbnRequisitionReportBuilder : ReportBuilderExpress<int>
    {
        /// <summary>
        /// Mirrors AbnReportBuilder but accepts only ReportTypeEnum.AbnRequisitionReport and throws
        /// for anything else.
        /// </summary>
        public AbnRequisitionReportBuilder(ReportTypeEnum type, ReportFormat format) :
            base(type, format)
        {
            if (type != ReportTypeEnum.AbnRequisitionReport)
            {
                throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            using (var svc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AbnReportService>())
            {
                // Same as the order path except the ids go to GetRequisitionItems; the list is
                // again materialized before disposal.
                var abnReport = svc.GetRequisitionItems(items).ToList();
                AddDataSource(abnReport);
            }

        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new AdvanceBeneficiaryNoticeFixed();
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new AdvanceBeneficiaryNoticeFixed();
        }
    }
}
