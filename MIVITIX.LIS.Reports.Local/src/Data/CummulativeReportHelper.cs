/*
 * Loads cumulative lab result data in two passes. GetQuery filters order-test rows by dates,
 * tests, patients and clients, then reduces them to one summary per patient, test and client,
 * holding the newest row id and a row count. GetResults takes those summaries and, for each one,
 * fetches the newest matching rows as column view models. GetTestIds lists the distinct tests
 * ordered for a set of patients. All three leave out the same test types.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System;
using System.Data.Entity;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static class CummulativeReportHelper
    {
        /// <summary>
        /// Used inside every query here, so changing this array changes the results of GetQuery,
        /// GetResults and GetTestIds alike.
        /// </summary>
        static TestType[] testsToExclude = { TestType.Calculated, TestType.TextOnly, TestType.LabTest };

        public static IEnumerable<CummulativeViewModel> GetResults(IEnumerable<CummulativeDataViewModel> testWithResults,
            int cColumns, IUnitOfWork context, DateTime? initDate = null, DateTime? endDate = null)
        {
            var res2return = new List<CummulativeViewModel>();

            var query = context.GetRepository<M2MOrderTest>()
                        .GetAll(false)
                        .Include(t => t.ValidRun);

            foreach (var test in testWithResults)
            {
                // A null selection becomes an empty list, so filterClients is false and the client
                // clause below lets every row through.
                var selectedClients = test.SelectedClientToFilter?.ToList() ?? new List<int>();
                var filterClients = selectedClients.Any();
                // Example: with cColumns 3, M2mId 50 and row ids 12, 30, 41, 50 and 55 for this
                // patient and test, 55 is dropped by the id bound and the descending order keeps
                // 50, 41 and 30.
                var last2 = query.Where(TestnotCalculated)
                    .Where(_ => _.Order.PatientId == test.PatientId
                                            && _.TestId == test.TestId
                                            && _.Id <= test.M2mId)
                    .Where(_ => !test.CurrentClient || _.Order.PatientClient.Id == test.CurrentClientId)
                    .Where(_ => !filterClients ||
                                selectedClients.Contains(_.Order.PatientClient.Id))
                    .Where(_ => initDate == null || _.Order.OrderDate >= initDate.Value)
                    .Where(_ => endDate == null || _.Order.OrderDate <= endDate.Value)
                    .OrderByDescending(_ => _.Id)
                    .Take(cColumns)
                    .ToList();

                res2return.AddRange(last2.Select(c => new CummulativeViewModel(c)));
            }
            return res2return;
        }
        private static Expression<Func<M2MOrderTest, bool>> TestnotCalculated
        {
            get
            {
                // Drops rows on cancelled orders as well as the excluded test types; GetQuery
                // starts its criterion from this expression and extends it with And.
                return m2mot => (int)m2mot.Order.Status != (int)OrderStatus.Cancelled
                                    && !testsToExclude.Contains(m2mot.Test.Type);
            }
        }

        public static IEnumerable<CummulativeDataViewModel> GetQuery(DateTime? startdate, DateTime? enddate, IEnumerable<int> patients, IUnitOfWork context, IEnumerable<int> clients = null, IEnumerable<int> tests = null, bool currentClient = false)
        {
            var res2return = context.GetRepository<M2MOrderTest>()
                .GetActives();


            var criterion = TestnotCalculated;

            if (startdate != null) criterion = criterion.And(m2mot => m2mot.Order.CollectionDate >= startdate.Value);
            if (enddate != null) criterion = criterion.And(m2mot => m2mot.Order.CollectionDate <= enddate.Value);

            // A null or empty list adds no clause, so it means all tests, not none; patients are
            // handled the same way.
            var testsF = tests?.ToList() ?? Enumerable.Empty<int>();
            if (testsF.Any())
                criterion = criterion.And(m2mot => testsF.Contains(m2mot.TestId));

            var patientF = patients?.ToList() ?? Enumerable.Empty<int>();

            // With currentClient set, the clients argument is ignored and the clients of the given
            // patients are used. If none are found, no client clause is added.
            if (currentClient)
            {
                var clientFilter = context.GetRepository<Patient>().GetActives().Where(_ => patientF.Contains(_.Id))
                    .Select(_ => _.ClientId).ToArray();

                if (clientFilter.Any()) criterion = criterion.And(_ => clientFilter.Contains(_.Order.PatientClient.Id));
            }
            else if (clients != null && clients.Any())
            {
                criterion = criterion.And(_ => clients.Contains(_.Order.PatientClient.Id));
            }

            if (patientF.Any())
                criterion = criterion.And(m2mot => patientF.Contains(m2mot.Order.PatientId));


            // M2mId becomes the upper id bound in GetResults. CurrentClientId lets GetResults keep
            // only this client's rows when currentClient is set.
            var query = from m2m in res2return.Where(criterion)
                        group m2m by new { Patient = m2m.Order.PatientId, Test = m2m.TestId, Client = m2m.Order.PatientClientId } into g

                        select new CummulativeDataViewModel
                        {
                            PatientId = g.Key.Patient,
                            TestId = g.Key.Test,
                            M2mId = g.Max(_ => _.Id),
                            Count = g.Count(),
                            CurrentClient = currentClient,
                            CurrentClientId = g.Key.Client,
                            SelectedClientToFilter = clients,
                        };

            return query.ToList();

        }

        public static IEnumerable<int> GetTestIds(IEnumerable<int> patientIds, IUnitOfWork context)
        {
            var res2return = context.GetRepository<Order>()
                .GetActives().Where(o => patientIds.Contains(o.PatientId));

            // Skips excluded test types on each order, and Distinct turns a test ordered many
            // times into a single id.
            var query = res2return.SelectMany(o => o.Tests.Where(t => !testsToExclude.Contains(t.Test.Type)))
                .Select(t => t.TestId).Distinct();

            var response = query.ToArray();
            return response;
        }
    }
}
