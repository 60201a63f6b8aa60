/*
 * Counts how often each test was ordered, either across all orders or split by the patient's
 * client. It then builds a second list of the ten highest counts. The constructor limits the
 * builder to five volume and percentage report types. ConfigureForGeneric reads the Type that was
 * passed to the base to pick the grouping. Both lists are registered as named data sources, the
 * full counts first and the top ten second.
 */
namespace MIVITIX.LIS.Reports.Local.Builders
{
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Reports.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class TestVolumeByTestReportBuilder : ReportBuilder<M2MOrderTest>
    {
        public TestVolumeByTestReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
            // Any report type other than these five throws, so the grouping choice in
            // ConfigureForGeneric only ever sees known types.
            switch (type) 
            {
                case ReportTypeEnum.OrderByTestVolume:
                case ReportTypeEnum.OrderByTestPercentages:
                case ReportTypeEnum.QuotationsByTestVolume:
                case ReportTypeEnum.OrderByClientVolume:
                case ReportTypeEnum.OrderByClientPercentage:
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<M2MOrderTest> items, IUnitOfWork context)
        {
            List<ViewItemVolume> volumeByTest;

            // The two client types group by client code and name as well as by test. The same test
            // therefore yields one row for each client that ordered it.
            if (Type == ReportTypeEnum.OrderByClientVolume || Type == ReportTypeEnum.OrderByClientPercentage)
            {
                // Profile and Heading tests are left out, so only the other test types are
                // counted. Count is the number of order-test links in each group.
                volumeByTest = items
                .Where(c => c.Test.Type != TestType.Profile && c.Test.Type != TestType.Heading)
                .GroupBy(c => new
                {
                    c.Order.PatientClient.Code,
                    c.Order.PatientClient.Name,
                    c.TestId,
                    c.Test.ShortName,
                    c.Test.Type
                })
                .Select(c => new ViewItemVolume
                {
                    ClientCode = c.Key.Code,
                    ClientName = c.Key.Name,
                    Id = c.Key.TestId,
                    ItemName = c.Key.ShortName,
                    Count = c.Count(),
                    TestType = c.Key.Type
                })
                .ToList();
            }
            else
            {
                // Grouping ignores the client here. For example, three links to test A and two to
                // test B give rows with counts 3 and 2.
                volumeByTest = items
                .Where(c => c.Test.Type != TestType.Profile && c.Test.Type != TestType.Heading)
                .GroupBy(c => new
                {
                    c.TestId,
                    c.Test.ShortName,
                    c.Test.Type
                })
                .Select(c => new ViewItemVolume
                {
                    Id = c.Key.TestId,
                    ItemName = c.Key.ShortName,
                    Count = c.Count(),
                    TestType = c.Key.Type
                })
                .ToList();
            }

            var test = AddDataSource(Properties.Resources.TestVolumeByTestReportDataSource, volumeByTest);

            // The list is sorted by count from highest to lowest, and ties are sorted by name. It
            // keeps at most ten rows. In client mode the rows are per client, so the same test
            // name can appear more than once.
            var itemsList = volumeByTest.Select(c => new
            {
                ItemName = c.ItemName,
                Count = c.Count,
            }).OrderByDescending(c => c.Count).ThenBy(c => c.ItemName).Take(10);

            var topTen = AddDataSource(Properties.Resources.TestVolumeTopTenReportDataSource, itemsList.ToList());
        }
    }
}
