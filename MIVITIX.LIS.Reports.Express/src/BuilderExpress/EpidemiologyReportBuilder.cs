/*
 * Builds the epidemiology report from a list of ids. The ids are handed to
 * MicrobiologyReportService, which is created through the global provider service. The returned
 * items are loaded into a list and registered as the EpidemiologyReport data source. Four
 * epidemiology report types are accepted. The Epidemiology layout is used for both print and fax,
 * so fax output looks the same as print.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.DataTransferObjects.Reports.Microbiology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.Reports.Express.DataExpress.Billing;
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class EpidemiologyReportBuilder : ReportBuilderExpress<int>
    {
        public EpidemiologyReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // All four epidemiology variants share this builder. Any other type throws.
            switch (type)
            {
                case ReportTypeEnum.MICRO_EPIDEMIOLOGY:
                case ReportTypeEnum.EPIDEMIOLOGY:
                case ReportTypeEnum.EpidemiologyReport:
                case ReportTypeEnum.EpidemiologyReportPhw:
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            // The service is created per build and disposed at the end of the using block.
            using (var reportService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MicrobiologyReportService>())
            {
                // ToList runs inside the using block, so all items are read while the service is
                // still alive. The data source therefore holds loaded rows instead of a query tied
                // to a disposed service.
                List<EpidemiologyReportDTO> result = reportService.GetItems(items).ToList();

                // The data set name EpidemiologyReport must match the binding in the Epidemiology
                // layout.
                IReportBuilderExpress returnedBuilder = this.AddDataSource(DataSets.EpidemiologyReport, result);
            }
        }

        protected override XtraReport GetReport()
        {
            return new Epidemiology();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new Epidemiology();
        }
    }
}
