/*
 * Builds the data for an abnormal-results report. Each order among the given tests yields one view
 * model holding client, patient and order info, the tests whose valid run carries a critical flag,
 * and three toxicology medication lists. Confidential tests are fetched per patient client from
 * the client service. They are removed from both the flagged test lists and the toxicology input.
 * All results are computed once in the constructor and kept, so GetResults only returns that
 * stored list.
 */
namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    using MIVITIX.LIS.Reports.Express.DataExpress.Toxicology;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Aoe;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Extensions;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Reports.Core;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.LIS.Reports.Express.ViewModels;
    using MIVITIX.LIS.Reports.Express.ViewModels.Abnormal;
    using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;
    using MIVITIX.LIS.Reports.Express.Properties;

    public class AbnormalResultManager
    {
        private const string NotAvailable = "N/A";
        private readonly IList<AbnormalResultViewModel> _results;
        /// <summary>
        /// A test counts as critical when its valid run flag contains any of these values as a
        /// substring. When onlyCriticalFlag is set, BuildResults replaces the array with the Crit
        /// flag alone, and that choice stays for the life of the instance.
        /// </summary>
        private string[] _criticalFlags = new[] { Resources.Flag_EU, Resources.Flag_AA, Resources.Flag_XX, Resources.Flag_Crit };

        public AbnormalResultManager(IEnumerable<M2MOrderTest> items, ReportParams reportParams, bool onlyCriticalFlag = false)
        {
            _results = BuildResults(items, reportParams, onlyCriticalFlag);
        }
        public AbnormalResultManager(IEnumerable<Order> items, ReportParams reportParams, bool onlyCriticalFlag = false)
        {
            // Flattens every order's tests into one sequence, so an order with no tests produces
            // no view model.
            _results = BuildResults(items.SelectMany(p => p.Tests), reportParams, onlyCriticalFlag);
        }
        public IEnumerable<AbnormalResultViewModel> GetResults()
        {
            return _results;
        }

        private IList<AbnormalResultViewModel> BuildResults(IEnumerable<M2MOrderTest> tests, ReportParams reportParams, bool onlyCriticalFlag = false)
        {
            // Materialised once because the sequence is enumerated several times below.
            var l_enumerable = tests as M2MOrderTest[] ?? tests.ToArray();
            // Distinct patient client ids of the orders; these are the keys the confidential-test
            // lookup and exclusion match on.
            var l_orderIds = l_enumerable.Select(p => p.Order).Select(p => p.PatientClientId).Distinct();

            var l_Confidents = GetConfidentialTests(l_orderIds).ToList();

            // Must happen before the per-order projection below calls HasCriticalFlag.
            if (onlyCriticalFlag)
            {
                _criticalFlags = new[] { Resources.Flag_Crit };
            }
            var returnResult = new List<AbnormalResultViewModel>();
            // One entry per distinct Order among the tests, compared by Order's default equality.
            var l_orderResults = l_enumerable.GroupBy(p => p.Order).Select(p => p.Key).ToList();

            var l_medications = ExcludeConfidentialTests(l_enumerable, l_Confidents).GetToxicologyResult().ToList();
            var l_medicationInfo = GetMedicationInfo(l_orderResults);

            // The same list is passed by ref to both the expected-positive and unexpected-negative
            // regions, so it is created before either region.
            var l_toxicFixedTestGarbage = new List<Tuple<int, int>>();

            // Each region is built once over all orders and medications, then queried per order
            // id.
            var l_toxicologyResult = new Dictionary<ToxicologyRegionEnum, IToxicologyResult>
                                    {
                                        {ToxicologyRegionEnum.ExpectedPositive, new ExpectedPositiveRegion(l_medications, l_medicationInfo, ref l_toxicFixedTestGarbage)},
                                        {ToxicologyRegionEnum.UnexpectedNegative, new UnexpectedNegativeRegion(l_medications, l_medicationInfo, ref l_toxicFixedTestGarbage, reportParams)},
                                        {ToxicologyRegionEnum.UnexpectedPositive, new UnexpectedPositiveRegion(l_medications, reportParams)}
                                    };

            returnResult.AddRange(l_orderResults.Select(order =>
            {
                    // Keeps only this order's tests whose flag matches the current critical flag
                    // set.
                    var l_currentOrderTests = l_enumerable.Where(p => p.OrderId == order.Id).Where(HasCriticalFlag).ToList();

                    var l_confidentialTests = ExcludeConfidentialTests(l_currentOrderTests, l_Confidents);
                    // HaveConfidentialTests is true when a confidential test id for this order's
                    // patient client appears among the order's flagged tests, meaning at least one
                    // was left out of the tests list. Unit and reference range become empty when
                    // null or equal to the literal N\A.
                    var l_viewModel = new AbnormalResultViewModel()
                    {
                        Client = ClientInfoManager.Get(order),
                        Patient = PatientInfoManager.Get(order),
                        Order = OrderInfoManager.Get(order),
                        HaveConfidentialTests = l_Confidents.Where(p => p.ClientId == order.PatientClientId).SelectMany(p => p.Tests).Any(p => l_currentOrderTests.Select(orderTest => orderTest.TestId).Contains(p)),
                        InfoComment = ReportStrings.CommentConfidentialTests,
                        tests = l_confidentialTests.Select(test => new AbnormalTestViewModel()
                        {
                            TestName = test.Test.ShortName,
                            Result = test.ResultFormatted(),
                            Flag = test.GetFlag(),
                            MeasuringUnit = (null != test.MeasuringUnit && test.MeasuringUnit != "N\\A") ? test.MeasuringUnit : string.Empty,
                            ReferenceRange = ((test.ReferenceRange != null && test.ReferenceRange != "N\\A") ? (test.ReferenceRange.Trim()) : string.Empty), ResultComment = test.Comments
                        }).ToList(),
                        ExpectedPositiveResult = l_toxicologyResult[ToxicologyRegionEnum.ExpectedPositive].GetResultsByOrder(order.Id).Cast<MedicationResultViewModel>(),
                        UnexpectedNegativeResult = l_toxicologyResult[ToxicologyRegionEnum.UnexpectedNegative].GetResultsByOrder(order.Id).Cast<MedicationResultViewModel>(),
                        UnexpectedPositiveResult = l_toxicologyResult[ToxicologyRegionEnum.UnexpectedPositive].GetResultsByOrder(order.Id).Cast<MedicationResultViewModel>()
                    };
                    return l_viewModel;
            }));
            return returnResult;
        }

        private bool HasCriticalFlag(M2MOrderTest test)
        {
            var l_flag = test.ValidRun?.Flag;
            // Tests without a valid run or flag are never critical. Matching uses Contains, so a
            // flag that holds a critical value plus other characters still matches.
            return l_flag != null && _criticalFlags.Any(p => test.ValidRun.Flag.Contains(p));
        }

        private IList<Tuple<int, int[]>> GetMedicationInfo(IEnumerable<Order> orders)
        {
            // Pairs each order id with its distinct medication ids. An order listing one
            // medication twice gives a single id, and an order with no medications gets no tuple.
            return (from orderResult in orders from medicationOrder in orderResult.Medications select new { OrderId = orderResult.Id, MedicationID = medicationOrder.MedicationId } into groupSet group groupSet by groupSet.OrderId into groupResult let l_orderId = groupResult.Key let medicationIds = groupResult.Select(p => p.MedicationID).Distinct().ToArray() select new Tuple<int, int[]>(l_orderId, medicationIds)).ToList();
        }

        private IEnumerable<ClientConfidentialTestDTO> GetConfidentialTests(IEnumerable<int> clientIds)
        {
            // The client service comes from the global provider service and is disposed after the
            // call. ToList runs the query before disposal.
            using(var l_clientServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientServices>())
                return l_clientServices.GetConfidentialTest(clientIds).ToList();
        }

        private IEnumerable<M2MOrderTest> ExcludeConfidentialTests(IEnumerable<M2MOrderTest> tests, IEnumerable<ClientConfidentialTestDTO> confidentialTests)
        {
            // Drops a test when its test id is in the confidential list of any record for its
            // order's patient client. The filter is lazy and runs each time the result is
            // enumerated.
            return tests.Where(test => !confidentialTests.Where(confidential => confidential.ClientId == test.Order.PatientClientId).SelectMany(confidential => confidential.Tests).Contains(test.TestId));
        }
    }
}
