/*
 * Builds a cumulative report from a list of ids by matching them against the Id of each active
 * order-test link, skipping image tests. Matching links are grouped by client, patient and test,
 * and each group becomes one view model row carrying all of that group's results. The constructor
 * accepts only four cumulative report types. The rows are registered as the CReport data source,
 * which the CummulativeResult2 layout or its fax variant renders.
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
using System.Data;
using System.Linq;
using MIVITIX.LIS.Reports.Express.DataExpress.Billing;
using MIVITIX.LIS.Reports.Express.ViewModels;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class CummulativeByTestResultBuilder : ReportBuilderExpress<int>
    {
        public CummulativeByTestResultBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Only these four cumulative types are accepted; any other type throws at
            // construction, so a builder is never created for an unrelated report.
            switch (type)
            {
                case ReportTypeEnum.CUMMULATIVERESULT2:
                case ReportTypeEnum.CUMMULATIVERESULT:
                case ReportTypeEnum.CummulativeResultReportA:
                case ReportTypeEnum.CummulativeResultReportB:
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            IList<int> workOrders = items;

            // The ids are compared with the order-test link's own Id, not with an order id, so
            // callers must pass order-test ids.
            var orderTest = context.GetRepository<M2MOrderTest>()
 		 		 		 .GetActives()
                         .Where(c => workOrders.Contains(c.Id) && c.Test.Type != TestType.IMAGE);

		    // Example: a patient with three glucose results under one client gives one row whose
		    // TestResults list holds three entries. Sort is part of the key, so the same test with
		    // different Sort values would split into separate rows.
		    List<CummulativeResultViewModel> oItemsFinal = orderTest
                .GroupBy(order => new  {order.Order.PatientClient, order.Order.Patient, order.TestId, order.Test.ShortName, order.Test.Sort  })
                .ToList()
                .Select(cShrtName => new CummulativeResultViewModel{
                    Client = ClientInfoManager.Get(cShrtName.Key.PatientClient),
                    Patient = PatientInfoManager.Get(cShrtName.Key.Patient),
                    TestName = cShrtName.Key.ShortName,
                    TestId = cShrtName.Key.TestId,
                    TestResults = cShrtName.Select(c => new ViewModels.Cummulative.CummulativeTestResultViewModel(c, false)).ToList()
                }).ToList();

            // The report layouts bind to the CReport name, so this key must match what they
            // expect.
            AddDataSource(DataSets.CReport, oItemsFinal);
        }

        protected override XtraReport GetReport()
        {
            return new CummulativeResult2();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new CummulativeResult2Fax();
        }
    }
}
