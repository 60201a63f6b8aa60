/*
 * Copies freshly loaded results into orders already held in OrderDataSource, queues selectable
 * orders for result loading, and checks whether whole sets of orders or results may be edited.
 * ApplyResults matches incoming orders by Id and replaces their results, patient code and
 * comments. It then stamps every result with the order code, patient age and gender. The two flag
 * checks fold their ids with Aggregate, inside a BeginUpdate2, SaveChanges, EndUpdate3 bracket on
 * the order or result data. The static helpers filter test results and active ratio formulas by
 * test id and compare ids for matching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ResultEntryForm3 : ScannerForm
    {
        #region Search

        protected void ApplyResults(IEnumerable<OrderResultBase> ordersToApply)
        {
            // The input is materialized once before the loop. An incoming order whose Id is not
            // loaded is skipped without notice, and SingleOrDefault throws if two loaded orders
            // share that Id.
            foreach (var orderDTO in ordersToApply.ToList())
            {
                var existentOrder = OrderDataSource.SingleOrDefault(o => o.Id == orderDTO.Id);

                if (existentOrder != null)
                {
                    // Clearing before AddRange replaces the results instead of appending, so
                    // applying the same order twice leaves one copy of each result.
                    existentOrder.Results.Clear();
                    existentOrder.Results.AddRange(orderDTO.Results);
                    existentOrder.PatientCode = orderDTO.PatientCode;
                    existentOrder.Comments = orderDTO.Comments;

                    // Age and gender are computed once per order and shared by all its results. A
                    // missing birth date or an empty gender string gives null.
                    var agep = existentOrder.BirthDate.HasValue 
                        ? PatientService.GetPatientAge(existentOrder.BirthDate.Value) : null;

                    var genderp = string.IsNullOrEmpty(existentOrder.Gender) 
                        ? (Gender?)null : EnumHelper.StringToValue<Gender>(existentOrder.Gender);

                    foreach(var res in existentOrder.Results)
                    {
                        res.OrderCode = existentOrder.Code;
                        res.PatientAge = agep;
                        res.PatientGender = genderp;
                    }
                }
            }
        }

        private void LoadSortedIds(IEnumerable<PatientOrder> ordersToRefresh)
        {
            List<int> orderIdsToLoad = new List<int>();

            this.OrderData.BeginUpdate2();

            // Highest Id first, so selectable orders 3, 7 and 5 reach ResultLoader3 as 7, 5, 3.
            var orders = ordersToRefresh
                             .OrderByDescending(o => o.Id);

            foreach (var order in orders)
            {
                if (IsOrderSelectable(order))
                    orderIdsToLoad.Add(order.Id);
            }

            this.OrderData.EndUpdate3();

            // The loader is called after the update bracket closes, and it receives the list even
            // when the list is empty.
            this.ResultLoader3.AddToLoad(orderIdsToLoad);
        }

        private void Release()
        {
            this.OrderData.EndUpdate3();
        }

        private bool ComputeOrderFlags(IEnumerable<int> orderIds)
        {
            this.OrderData.BeginUpdate2();

            // The seed is true, so the fold stays true only while each id resolves to one editable
            // order. Any missing id makes it false, and an empty id list yields true.
            var result = orderIds.Aggregate(true, CombineOrderFlag);

            this.OrderData.SaveChanges();
            this.OrderData.EndUpdate3();
            return result;
        }

        private bool ComputeResultFlags(IEnumerable<int> testResultIdsToLoad)
        {
            this.ResultData.BeginUpdate2();

            var result = testResultIdsToLoad.Aggregate(true, CombineResultFlag);

            this.ResultData.SaveChanges();
            this.ResultData.EndUpdate3();
            return result;
        }

        private bool CombineOrderFlag(bool b, int id)
        {
            // The lookup runs for every id, even after the flag has turned false. CanEditOrder is
            // called only while b is still true, because && short-circuits.
            var orderDTO = this.OrderDataSource.SingleOrDefault(o => o.Id == id);

            return b && orderDTO != null && CanEditOrder(orderDTO);
        }

        private bool CombineResultFlag(bool b, int id)
        {
            var result = this.ResultDataSource.SingleOrDefault(tr => tr.Id == id);
            return b && result != null && CanEditResult(result);
        }

        private ICollection<PatientOrder> BuildFilteredOrders(IEnumerable<int> orderIds)
        {
            // The captured orderIds sequence is checked with Contains for each candidate order, so
            // it may be enumerated many times.
            return FindOrders(o => orderIds.Contains(o.Id));
        }

        private ICollection<PatientOrder> GetMatchingOrders(Expression<Func<PatientOrder, bool>> filter)
        {
            return FindOrders(filter);
        }

        private bool HasMatchingOrders(Task<ICollection<PatientOrder>> findTask)
        {
            // If the task has not completed, this returns false and does not block. Result is read
            // only after completion.
            return findTask.IsCompleted && TryProcessOrders(findTask.Result);
        }

        private static bool MatchesGroupKey(OrderResultBase order, IGrouping<int, EditableResult> group)
        {
            return order.Id == group.Key;
        }

        private static IEnumerable<TestResultDTO> GetTestResultsByIds(ITestService testService, IEnumerable<int> testIds)
        {
            // The Where filter is deferred, so test results are fetched and filtered only when the
            // caller enumerates the sequence.
            return testService.GetTestResults()
                              .Where(tr => testIds.Contains(tr.Id));
        }

        private static IEnumerable<RatioFormulaDTO> GetActiveRatioFormulasByTestIds(RatioFormulaService ratioFormulaService, IEnumerable<int> testIds)
        {
            return ratioFormulaService.GetActives()
                                      .Where(rf => testIds.Contains(rf.TestId));
        }

        private static bool MatchesTest(RatioFormulaDTO ratioFormula, TestResultDTO testResult)
        {
            return ratioFormula.TestId == testResult.Id;
        }

        #endregion


    }
}
