/*
 * Builds the data for cumulative test result reports: order tests are grouped into one row per
 * client, patient and test, each row is flagged when the client marks that test confidential, and
 * the rows are bound as the report data source. The confidential-test list comes from a client
 * service before grouping, and the full or fax layout is chosen through the two report overrides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Client;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Cummulative;
using DevExpress.XtraReports.UI;



namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using Environment;
    using System.Collections.Generic;
    using System.Linq;
    
    public class CummulativeByM2MOrderTestResultBuilder : ReportBuilderExpress<M2MOrderTest>
    {
        public CummulativeByM2MOrderTestResultBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Only these four report types are accepted; any other type makes construction fail.
            if (!(type == ReportTypeEnum.CummulativeTestByM2MOrderTestResult || type == ReportTypeEnum.CummulativeTestByM2MOrderTestResultFax
                  || type == ReportTypeEnum.CummulativeResultReportA || type == ReportTypeEnum.CummulativeResultReportB))
            {
                throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<M2MOrderTest> items)
        {
            // Reuses the input when it is already an array, so the items are enumerated from one
            // fixed set.
            var values = items as M2MOrderTest[] ?? items.ToArray();
            // Distinct client ids keep the confidential-test request free of repeats.
            var clientIds = values.Select(x => x.Order).Select(x => x.PatientClientId).Distinct();
            var confidentialTests = GetConfidentialTest(clientIds).ToList();
            // Gather tests are skipped; for example, three results of one test for one patient and
            // client become a single row with three entries in TestResults.
            var data = values.Where(x => x.Test.Type != TestType.GatherTest)
                .GroupBy(x => new { x.Order.PatientClient, x.Order.Patient, x.TestId, x.Test.Name })
                .ToList()
                .Select(x => new CummulativeResultViewModel
                {
                    Client = ClientInfoManager.Get(x.Key.PatientClient),
                    Patient = PatientInfoManager.Get(x.Key.Patient),
                    TestId = x.Key.TestId,
                    TestName = x.Key.Name,
                    IsConfidentialTest = confidentialTests
                        .Where(cd => cd.ClientId == x.Key.PatientClient.Id)
                        .SelectMany(cd => cd.Tests)
                        .Contains(x.Key.TestId),
                    InfoComment = ReportStrings.CommentConfidentialTests,
                    TestResults = x
                        .Select(z => new CummulativeTestResultViewModel(z, false))
                });

            // The row projection is lazy, so this ToList is where the client and patient lookups
            // actually run.
            AddDataSource(DataSets.CReport, data.ToList());

        }

        protected override XtraReport GetReport()
        {
            return new CummulativeResult2();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new CummulativeResult2Fax();
        }

        private IEnumerable<ClientConfidentialTestDTO> GetConfidentialTest(IEnumerable<int> clientIds)
        {
            IClientServices services =
               GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientServices>();

            using (services)
            {
                // The results are materialized inside the using block so they are fully read
                // before the service is disposed.
                return services.GetConfidentialTest(clientIds).ToList();
            }
        }
    }
}
