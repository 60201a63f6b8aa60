/*
 * Builds the worksheet report. The constructor accepts only the WorksheetsSpecifica type.
 * ConfigureForGeneric reads worksheet rows for the single config's order and worksheet ids and
 * adds them as a data source. The normal and fax report hooks both return a new WorkSheets layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class WorkSheetReportBuilder : ReportBuilderExpress<WorkSheetReportConfig>
    {
        public WorkSheetReportBuilder(ReportTypeEnum type, MIVITIX.Core.Shared.Enums.ReportFormat format) :
             base(type, format)
        {
            // Any other report type throws InvalidOperationException, so this builder serves
            // exactly one type.
            if (type != ReportTypeEnum.WorksheetsSpecifica)
                throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<WorkSheetReportConfig> items)
        {
            // Single throws unless exactly one config item is passed in.
            var config = items.Single();
            // The service is disposed when the using block ends, so ToList reads every row into
            // memory before that happens.
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<WorkSheetReportService>())
            {
                this.AddDataSource(service.GetItems(config.orderIds, config.worksheetIds).ToList());
            }
        }
        protected override XtraReport GetReport()
        {
            return new WorkSheets();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new WorkSheets();
        }
    }
}
