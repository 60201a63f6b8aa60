/*
 * Builds reusable order-id subqueries for order searches. Each method reads one repository from
 * the shared unit of work and returns an IQueryable of order ids matching one criterion. Nothing
 * runs here; callers combine these id sets with their own queries over the same context. Some
 * methods apply Distinct and others do not, so some id sets can repeat an order.
 */
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Search
{
    public class OrderSearchCommonFilters
    {
        private readonly IUnitOfWork _context;

        public OrderSearchCommonFilters(IUnitOfWork context)
        {
            _context = context;
        }

        #region Order Created Elements FIlters


        public IQueryable<int> GetOrderTestTypeToFilter(IEnumerable<TestType> types)
        {
            return _context.GetRepository<M2MOrderTest>()
                                    .GetActives()
                                    .Where(t => types.Contains(t.Test.Type))
                                    .Select(t => t.OrderId)
                                    .Distinct();
        }

        /// <summary>
        /// Unions two id sets: microbiology tests match on their own flag, and other tests match on
        /// the flag of their valid run, which is only read when one is set. Concat keeps
        /// duplicates, so an order with several matching tests appears several times.
        /// </summary>
        public IQueryable<int> GetOrderFlagsToFilter(IEnumerable<string> flags)
        {

            //order test results flags
            IQueryable<int> q = _context.GetRepository<M2MOrderTest>()
                                        .GetActives()
                                        .Where(t => t.Test.ResultType == ResultType.Microbiology && flags.Contains(t.MicroFlag))
                                        .Select(t => t.OrderId);


            //order test result already valid flags
            IQueryable<int> w = _context.GetRepository<M2MOrderTest>()
                                        .GetActives()
                                        .Where(t => t.Test.ResultType != ResultType.Microbiology && t.ValidRunId != null && flags.Contains(t.ValidRun.Flag))
                                        .Select(t => t.OrderId);
            return q.Concat(w);
        }

        public IQueryable<int> GetOrderTestToFilter(Dictionary<int, TestStatus> dictionary)
        {
            IQueryable<M2MOrderTest> tests = _context.GetRepository<M2MOrderTest>().GetAll(false);

            // Seed predicate; with an empty dictionary it is never replaced, so every order-test
            // row's order id is returned.
            Expression<Func<M2MOrderTest, bool>> query = t => true;

            for (int i = 0; i < dictionary.Count; i++)
            {
                var pair = dictionary.ElementAt(i);
                // Copied into locals declared inside the loop body so each closure captures its
                // own pair instead of sharing one variable across iterations.
                int testId = pair.Key;
                TestStatus status = pair.Value;

                // The first pair overwrites the seed, so the always-true seed does not take part
                // in the final predicate.
                if (i == 0)
                {
                    // A status of None accepts any status; otherwise the row's status and the
                    // requested status must share at least one bit. For example, the pair (12,
                    // None) matches any row of test 12.
                    query = t => t.TestId == testId && (status == TestStatus.None || (t.Status & status) != 0);
                }
                else
                {
                    // Later pairs are passed to the Or extension along with the predicate built so
                    // far.
                    query = query.Or(t => t.TestId == testId && (status == TestStatus.None || (t.Status & status) != 0));
                }
            }

            return tests.Where(query).Select(x => x.OrderId);
        }

        /// <summary>
        /// Reads all order-test rows through GetAll(false) with no Distinct, so an order with two
        /// requested tests yields its id twice.
        /// </summary>
        public IQueryable<int> GetOrderTestToFilter(IEnumerable<int> testIds)
        {
            IQueryable<M2MOrderTest> tests = _context.GetRepository<M2MOrderTest>().GetAll(false);

            Expression<Func<M2MOrderTest, bool>> query = t => testIds.Contains(t.TestId);

            return tests.Where(query).Select(x => x.OrderId);
        }


        public IQueryable<int> GetOrderPhysiciansToFilter(IEnumerable<int> physicianIds)
        {
            return _context.GetRepository<Order>()
                .GetActives()
                .Where(t => t.Physicians.Any(p => physicianIds.Contains(p.Id)))
                .Select(t => t.Id).Distinct();
        }

        /// <summary>
        /// Only active cases in Open status with HoldResult set count; the billing variant below
        /// differs only in testing HoldBilling.
        /// </summary>
        public IQueryable<int> GetOrderHoldResultToFilter()
        {
            return _context.GetRepository<Order>()
                                    .GetActives()
                                    .Where(t => t.Cases.Any(c => c.HoldResult && c.Active && c.Status == CaseStatus.Open))
                                    .Select(t => t.Id).Distinct();
        }

        public IQueryable<int> GetOrderHoldBillingToFilter()
        {
            return _context.GetRepository<Order>()
                                    .GetActives()
                                    .Where(t => t.Cases.Any(c => c.HoldBilling && c.Active && c.Status == CaseStatus.Open))
                                    .Select(t => t.Id).Distinct();
        }

        public IQueryable<int> GetOrdersEmployeeToFilter(IEnumerable<int> ids)
        {
            return _context.GetRepository<Order>()
                .GetActives()
                .Where(t => t.PatientClient.Employees.Any(x => ids.Contains(x.EmployeeId)))
                .Select(t => t.Id).Distinct();
        }

        
        /// <summary>
        /// Selects orders flagged for patient responsibility that still have an active charge
        /// billed in patient-responsibility mode and in Pending status.
        /// </summary>
        public IQueryable<int> GetPendingPatientResponsabilityFilter()
        {
            return _context.GetRepository<Charge>()
               .GetActives()
               .Where(t => t.Order.PatientResponsability && t.BillMode == BillingChargeBillMode.PatientResponsability && t.Status == BillingChargeStatus.Pending)
               .Select(t => t.OrderId).Distinct();

        }
        #endregion Order Created Elements FIlters
    }
}
