/*
 * Counts how often each test was ordered and feeds the counts to a report as two data sources: the
 * full volume list and a ranked top list. Test rows come from the orders passed in, or from
 * archive filters when no orders are given. The predicate set in the constructor drops IQC and
 * Group tests before grouping. Facility reports also split counts by the order's patient client.
 * The facility summary ranks clients, while every other type ranks tests, and both are added under
 * the same data-source name.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class TestVolumeReportBuilder : ReportBuilder<Order>
    {
        /// <summary>
        /// Only the five volume report types are accepted, and any other type throws before the
        /// test predicate is assigned.
        /// </summary>
        public TestVolumeReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
            // yes verbose as it reads a little better this way
            switch (type)
            {
                case ReportTypeEnum.TestVolume:
                case ReportTypeEnum.ClientVolumeDetailed:
                case ReportTypeEnum.ClientVolumeSummary:
                case ReportTypeEnum.FacilityVolumeDetailed:
                case ReportTypeEnum.FacilityVolumeSummary:
                    break;

                default:
                    throw new System.InvalidOperationException();
            }

            // Exclude quality control and group tests from the volume counts.
            _extractTestPredicate = mt => mt.Test.Type != TestType.IQC &&
                                          mt.Test.Type != TestType.Group;
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            IQueryable<M2MOrderTest> tests;
            List<ViewItemVolume> volumeData;

            // An empty order list does not produce an empty report; it switches to loading orders
            // through the archive filters.
            if (items.Any())
            {
                // Orders loaded in Repository (initial load)
                var orderIds = items.Select(o => o.Id).ToArray();
                // The query is only composed here and is not run until one of the ToList calls
                // below.
                tests = context.GetRepository<M2MOrderTest>().GetAll(false).Where(mt => orderIds.Contains(mt.OrderId));
            }
            else
            {
                // no orders loaded in repository - reload as necessary
                var archiveFilters = GetArchiveFilters();
                // The archive filters are applied to orders first, then each matching order's
                // tests are flattened into one sequence.
                tests = RepositoryHelpers.Where(context.GetRepository<Order>().GetAll(false), archiveFilters).SelectMany(o => o.Tests);
            }

            if (Type == ReportTypeEnum.FacilityVolumeDetailed || Type == ReportTypeEnum.FacilityVolumeSummary)
            {
                // The client code and name are part of the grouping key, so one test splits per
                // client. For example, test A ordered three times for client X and twice for
                // client Y gives the rows X/A=3 and Y/A=2.
                volumeData = tests
                    .Where(_extractTestPredicate)
                    .GroupBy(rec => new
                    {
                        rec.Order.PatientClient.Code,
                        rec.Order.PatientClient.Name,
                        rec.TestId,
                        rec.Test.ShortName,
                        rec.Test.Type
                    })
                    .Select(rec => new ViewItemVolume
                    {
                        ClientCode = rec.Key.Code, 
                        ClientName = rec.Key.Name,
                        ItemName = rec.Key.ShortName,
                        TestType = rec.Key.Type, 
                        Id = rec.Key.TestId, 
                        Count = rec.Count()
                    })
                    .ToList();
            }
            else
                {
                // The rows are grouped by test only, so ClientCode and ClientName stay unset on
                // these rows.
                volumeData = tests
                    .Where(_extractTestPredicate)
                    .GroupBy(rec => new
                    {
                        rec.TestId,
                        rec.Test.ShortName, rec.Test.Type
                    })
                    .Select(rec => new ViewItemVolume
                    {
                        ItemName = rec.Key.ShortName,
                        TestType = rec.Key.Type,
                        Id = rec.Key.TestId,
                        Count = rec.Count()
                    })
                    .ToList();
                }

            // add report data source
            AddDataSource(volumeData);

            // add top volume data source
            List<ViewItemVolume> topRecords;
            // This regroups the per-client, per-test rows in memory and sums them per client. For
            // example, X/A=3 and X/B=4 become X=7, and only the five largest clients are kept.
            if (Type == ReportTypeEnum.FacilityVolumeSummary)
            {
                topRecords = volumeData
                    .GroupBy(rec => new
                    {
                        rec.ClientCode, rec.ClientName
                    })
                    .Select(rec => new ViewItemVolume
                    {
                        ClientCode = rec.Key.ClientCode,
                        ClientName = rec.Key.ClientName,
                        Count = rec.Sum(x => x.Count)
                    })
                    .OrderByDescending(rec => rec.Count)
                    .Take(5)
                    .ToList();
            }
            else
            {
                // Tests are ranked by count, with ties ordered by name so the cut at ten is
                // deterministic.
                topRecords = volumeData
                    .Select(rec => new ViewItemVolume
                    {
                        Id = rec.Id,
                        ItemName = rec.ItemName,
                        Count = rec.Count
                    })
                    .OrderByDescending(rec => rec.Count)
                    .ThenBy(rec => rec.ItemName)
                    .Take(10)
                    .ToList();
            }

            AddDataSource("TopFiveVolumeRecords", topRecords);
        }

        /// <summary>
        /// The owner parameter is cast to a concrete List, so a value of any other type throws
        /// InvalidCastException.
        /// </summary>
        private System.Collections.Generic.IEnumerable<System.Linq.Expressions.Expression<System.Func<Order, bool>>> GetArchiveFilters()
        {
            return (List<System.Linq.Expressions.Expression<System.Func<Order, bool>>>)GetOwnerParameter(ArchiveReportCriteriaBuilder.ArchiveReportCriteria);
        }

        /// <summary>
        /// The predicate is kept as an expression tree so it can become part of the database query
        /// rather than run after loading.
        /// </summary>
        private readonly System.Linq.Expressions.Expression<System.Func<M2MOrderTest, bool>> _extractTestPredicate;
    }
}
