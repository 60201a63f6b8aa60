using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace App.Billing
{
    /// <summary>
    /// Queries behind the cumulative report screen (CumulativeReportForm). They read the ordered
    /// tests (M2MOrderTest) of the selected patients with the same rules the report's
    /// CummulativeResultManager applies to each entry: active tests, collection date (order date
    /// when there is none) within the range, and pending results only when asked for. Each call
    /// disposes the unit of work it is given.
    /// </summary>
    internal static class CummulativeReportHelper
    {
        /// <summary>
        /// One entry per patient, test and patient client: the newest ordered test in the range
        /// (M2mId, up to which the report shows the history) and how many there are. The tests are
        /// the selected ones; "All" (includeAllTests) takes every test of the patients, and the
        /// secondary tests are added when given ("Selected").
        /// </summary>
        internal static IEnumerable<CummulativeDataViewModel> GetQuery(DateTime? dateFrom, DateTime? dateTo, IEnumerable<int> patientIds,
            IUnitOfWork unitOfWork, IEnumerable<int> secondaryTestIds, IEnumerable<int> testIds, bool includeAllTests, bool includePendingResult)
        {
            using (unitOfWork)
            {
                List<int> patients = patientIds.ToList();
                IQueryable<M2MOrderTest> query = unitOfWork.GetRepository<M2MOrderTest>().GetActives()
                    .Where(test => patients.Contains(test.Order.PatientId));

                if (!includeAllTests)
                {
                    List<int> tests = testIds.Concat(secondaryTestIds).Distinct().ToList();
                    query = query.Where(test => tests.Contains(test.TestId));
                }

                if (dateFrom != null)
                {
                    query = query.Where(test => test.Order.CollectionDate != null
                        ? test.Order.CollectionDate >= dateFrom
                        : test.Order.OrderDate >= dateFrom);
                }

                if (dateTo != null)
                {
                    query = query.Where(test => test.Order.CollectionDate != null
                        ? test.Order.CollectionDate <= dateTo
                        : test.Order.OrderDate <= dateTo);
                }

                if (!includePendingResult)
                {
                    query = query.Where(test => test.ValidRunId != null
                        && ((test.ValidRun.Result != null && test.ValidRun.Result != "")
                            || (test.ValidRun.SpecialResult != null && test.ValidRun.SpecialResult != "")));
                }

                return query
                    .GroupBy(test => new { test.Order.PatientId, test.TestId, test.Order.PatientClientId })
                    .Select(group => new { group.Key.PatientId, group.Key.TestId, group.Key.PatientClientId, M2mId = group.Max(test => test.Id), Count = group.Count() })
                    .ToList()
                    .Select(entry => new CummulativeDataViewModel
                    {
                        PatientId = entry.PatientId,
                        TestId = entry.TestId,
                        M2mId = entry.M2mId,
                        Count = entry.Count,
                        CurrentClient = true,
                        CurrentClientId = entry.PatientClientId,
                        SelectedClientToFilter = null
                    })
                    .ToList();
            }
        }

        /// <summary>
        /// Ids of the tests ordered (and not deleted) for the given patients.
        /// </summary>
        internal static IEnumerable<int> GetTestIds(IEnumerable<int> patientIds, IUnitOfWork unitOfWork)
        {
            using (unitOfWork)
            {
                List<int> patients = patientIds.ToList();
                return unitOfWork.GetRepository<M2MOrderTest>().GetActives()
                    .Where(test => patients.Contains(test.Order.PatientId))
                    .Select(test => test.TestId)
                    .Distinct()
                    .ToList();
            }
        }
    }
}
