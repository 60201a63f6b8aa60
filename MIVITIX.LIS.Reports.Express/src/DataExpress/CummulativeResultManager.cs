/*
 * Builds a cumulative result list for reports. For each requested row, it queries the active order
 * tests with that row's patient, test and client, up to the row's order-test id. The query can be
 * narrowed by a date window and by whether a valid run carries a result. It keeps the newest
 * cColumns order tests and groups them into view models keyed by client, patient and test.
 * Confidential test lists are fetched once for all distinct clients before the loop and used to
 * flag each group, and callers read the accumulated models through ToList.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Aoe;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Client;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Cummulative;
using Patient = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient;

using m2ex = MIVITIX.Core.Domain.Data.Extensions.M2MOrderTestExtension;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public class CummulativeResultManager
    {
        /// <summary>
        /// Filled only by the constructor; ToList hands out this same instance.
        /// </summary>
        private List<CummulativeResultViewModel> ResultList;

        [Obsolete]
        public CummulativeResultManager(IList<CummulativeDataViewModel> testWithResults, int cColumns,
            IUnitOfWork context, DateTime? initDate = null, DateTime? endDate = null,
            bool includePendingResult = false)
        {
            this.ResultList = new List<CummulativeResultViewModel>();
            // Fetched once, for the distinct client ids of all rows, so the loop looks up
            // confidentiality in memory instead of calling the service per row.
            var ClientsWithConfidentialTests = GetClientsWithConfidentialTests(testWithResults.Select(e => e.CurrentClientId).Distinct()).ToList();
            var repository = context.GetRepository<M2MOrderTest>();
            // Including ValidRun loads each order test's valid run in the same query that the
            // predicate and result view models work from.
            var queryTestRun = repository.GetActives().Include(e => e.ValidRun);

            foreach (var testWithResult in testWithResults)
            {
                // Starts as always-true and is narrowed with And. Each lambda captures the current
                // row, so the predicate is rebuilt per row. Id <= M2mId keeps only order tests
                // whose id does not exceed the row's own.
                Expression<Func<M2MOrderTest, bool>> predicate = e => true;
                predicate = predicate.And(em2 => em2.Order.PatientId == testWithResult.PatientId);
                predicate = predicate.And(em2 => em2.TestId == testWithResult.TestId);
                predicate = predicate.And(e => e.Id <= testWithResult.M2mId);
                predicate = predicate.And(em2 => em2.Order.PatientClient.Id == testWithResult.CurrentClientId);
                // A null SelectedClientToFilter adds no restriction; otherwise the patient's
                // client id must be in that set.
                predicate = predicate.And(
                    em2 => (testWithResult.SelectedClientToFilter == null) ||
                                testWithResult.SelectedClientToFilter.Contains(
                                    em2.Order.PatientClient.Id));

                if (initDate != null)
                {
                    // Collection date is used when present, otherwise order date; the bound is
                    // inclusive, e.g. no collection date, order date on the 5th, initDate the 1st
                    // passes.
                    predicate = predicate.And(em2 =>
                        (em2.Order.CollectionDate != null
                            ? em2.Order.CollectionDate >= initDate
                            : em2.Order.OrderDate >= initDate));
                }

                if (endDate != null)
                {
                    // Same fallback as the lower bound; a value equal to endDate still passes.
                    predicate = predicate.And(em2 =>
                        (em2.Order.CollectionDate != null
                            ? em2.Order.CollectionDate <= endDate
                            : em2.Order.OrderDate <= endDate));
                }

                //al mostrar los tests para un cliente, se en forma de un resultado, asi que elimino los pendientes
                if (!includePendingResult)
                    predicate = predicate.And(em2 =>
                        em2.ValidRunId != null && ((em2.ValidRun.Result != null && em2.ValidRun.Result != "") ||
                                                   (em2.ValidRun.SpecialResult != null &&
                                                    em2.ValidRun.SpecialResult != "")));

                // Only composes the query; nothing runs until ToList below.
                var queryableResults = queryTestRun.Where(predicate);
                // Sorting is by order date descending with higher id breaking ties, and Take runs
                // in the database before grouping. For example, cColumns 5 with 8 matches keeps
                // the 5 newest, which are then grouped in memory.
                var resultsToDisplay = queryableResults
                    .OrderByDescending(m => m.Order.OrderDate)
                    .ThenByDescending(m => m.Id)
                    .Take(cColumns).ToList()
                    .GroupBy(m => new
                    {
                        m.Order.PatientClient,
                        m.Order.Patient,
                        m.TestId,
                        m.Test.ShortName,
                        m.Test.Sort
                    }).ToList();
                
                // This Select is lazy and runs when AddRange enumerates it. IsConfidentialTest is
                // true when the group's test id appears among the confidential tests listed for
                // that group's client.
                var cummulativeResultViewModels = resultsToDisplay.Select(testResult =>
                    new CummulativeResultViewModel
                    {
                        Client = ClientInfoManager.Get(testResult.Key.PatientClient),
                        Patient = PatientInfoManager.Get(testResult.Key.Patient),
                        TestName = testResult.Key.ShortName,
                        TestId = testResult.Key.TestId,
                        IsConfidentialTest = ClientsWithConfidentialTests
                            .Where(e => e.ClientId == testResult.Key.PatientClient.Id)
                            .SelectMany(e => e.Tests)
                            .Contains(testResult.Key.TestId),
                        InfoComment = ReportStrings.CommentConfidentialTests,
                        TestResults = testResult.Select(testResult2 => new CummulativeTestResultViewModel(testResult2,false))
                    });
                ResultList.AddRange(cummulativeResultViewModels);
            }
        }

        /// <summary>
        /// The service is created and disposed per call; ToList inside the using materializes the
        /// results before disposal.
        /// </summary>
        private IEnumerable<ClientConfidentialTestDTO> GetClientsWithConfidentialTests(IEnumerable<int> clientsIds)
        {
            using (IClientServices clientServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientServices>())
            {
                return clientServices.GetConfidentialTest(clientsIds).ToList();
            }
        }

        /// <summary>
        /// Returns the internal list itself as a non-generic IList, so changes made by a caller
        /// affect this manager's list.
        /// </summary>
        public System.Collections.IList ToList()
        {
            return this.ResultList;
        }


        /// <summary>
        /// Returns a pass-all predicate when pending results are included; otherwise it returns one
        /// that rejects order tests whose formatted result equals the text of the WITHOUT_RESULT
        /// status.
        /// </summary>
        private Func<M2MOrderTest, bool> UsingValidResut(bool includePendingResult)
        {
            Func<M2MOrderTest, bool> predicate1 = e => true;
            Func<M2MOrderTest, bool> predicate2 = e =>
                m2ex.ResultFormatted(e) != MIVITIX.Core.Shared.Utils.EnumUtils.ValueToString(MIVITIX.Core.Shared.Enums.OrderStatus.WITHOUT_RESULT);
            return includePendingResult ? predicate1 : predicate2;
        }
    }
}
