/*
 * Reads and writes order billing data. It updates the billing status of orders, builds order-id
 * queries that can be combined as search filters, and projects the billing order view into search
 * DTOs. The update methods go through the shared _context. The two UpdateBillingStatus overloads
 * commit their changes, but BulkUpdateBillingStatus issues no commit of its own. Each filter
 * method returns a deferred IQueryable<int>, so nothing runs until it is enumerated or composed.
 * Private helpers turn physician names, payer entries and the first-position insurance entry into
 * display strings.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.Linq;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;

namespace MIVITIX.Core.Domain.Services.Billing.Orders
{
    public partial class DAOBillingOrder : DAO<Order>, IDAOBillingOrder
    {
        /// <summary>
        /// Runs one update per distinct status instead of one per order. For example, five DTOs
        /// with statuses A, A, B, A, B give two updates: one for three ids and one for two.
        /// </summary>
        public void BulkUpdateBillingStatus(IEnumerable<OrderBillingRuleDTO> param)
        {
            // Materialized once, because the list is enumerated again for every distinct status.
            var orders = param.ToList();

            foreach (var billingStatus in orders.Select(x => x.BillingStatus).Distinct().ToList())
            {
                // Collected into a list so the Contains below acts as the id filter for this
                // status's update.
                var orderIds = orders.Where(x => x.BillingStatus == billingStatus)
                    .Select(x => x.Id).ToList();

                _context.Update<Order>(x => orderIds.Contains(x.Id), order => new Order
                {
                    BillingStatus = billingStatus
                });
            }
        }
        /// <summary>
        /// Queues one update per DTO and then runs a single BulkCommit. An empty sequence queues
        /// nothing but still reaches BulkCommit.
        /// </summary>
        public void UpdateBillingStatus(IEnumerable<OrderBillingRuleDTO> orders)
        {
            foreach (var dto in orders)
            {
                _context.Update<Order>(x => x.Id == dto.Id, order => new Order
                {
                    BillingStatus = dto.BillingStatus
                });
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Single-order variant: one update followed by an immediate Commit.
        /// </summary>
        public void UpdateBillingStatus(OrderBillingRuleDTO dto)
        {
            _context.Update<Order>(x => x.Id == dto.Id, order => new Order
            {
                BillingStatus = dto.BillingStatus
            });

            _context.Commit(true);
        }

        /// <summary>
        /// Loads the whole order through the repository only to return its billing status.
        /// </summary>
        public BillingStatus GetBillingStatus(int orderId)
        {
            return _context.GetRepository<Order>().GetById(orderId).BillingStatus;
        }

        /// <summary>
        /// Returns the ids of orders whose BillingInfoType equals billTo, as a deferred query.
        /// </summary>
        public IQueryable<int> GetOrderByBillingInfoType(BillingType billTo)
        {
            return _context.GetRepository<Order>().GetAll(true).Where(x => x.BillingInfoType == billTo).Select(x => x.Id);
        }


        /// <summary>
        /// Narrows the given ids to the orders billed to billTo.
        /// </summary>
        public IQueryable<int> FilterOrderByBillingInfoType(IEnumerable<int> orderIds, BillingType billTo)
        {
            return _context.GetRepository<Order>().GetById(orderIds, false, 1000).Where(x => x.BillingInfoType == billTo).Select(x => x.Id);
        }

        public IQueryable<vwBillingOrders> GetBillingOrderSearch()
        {
            return _context.GetRepository<vwBillingOrders>().GetAll(false);
        }

        public IQueryable<BillingOrderSearchDTO> GetBillingOrderSearchDTO()
        {
            // Applies the shared projection to the view, so the caller still gets a query that can
            // be filtered or paged before it runs.
            return ProjectionBillingOrderSearch().Invoke(_context.GetRepository<vwBillingOrders>().GetAll(false));
        }

        /// <summary>
        /// ORs together one clause per dictionary entry. An order test matches when its TestId
        /// equals the key and, unless the status is None, its Status shares at least one flag with
        /// that status. For example, {7: None, 9: A|B} matches every order test of test 7 and the
        /// test-9 rows flagged A or B. The order ids are not made distinct.
        /// </summary>
        public IQueryable<int> GetOrderTestToFilter(Dictionary<int, TestStatus> dictionary)
        {
            var query = _context.GetRepository<M2MOrderTest>().GetAll(false);

            // This always-true predicate survives only when the dictionary is empty, and then
            // every order test's order id is returned.
            Expression<Func<M2MOrderTest, bool>> expBase = t => true;

            for (int i = 0; i < dictionary.Count; i++)
            {
                KeyValuePair<int, TestStatus> item = dictionary.ElementAt(i);
                // These locals are declared inside the loop, so each lambda captures the key and
                // status of its own entry.
                int testId = item.Key;
                TestStatus status = item.Value;

                // The first entry replaces the starting predicate instead of being ORed with it,
                // because ORing with true would match every row.
                if (i == 0)
                {
                    expBase = t => t.TestId == testId
                    && (status == TestStatus.None || (t.Status & status) != TestStatus.None);
                }
                else
                {
                    expBase = expBase.Or(t => t.TestId == testId
                    && (status == TestStatus.None || (t.Status & status) != TestStatus.None));
                }
            }

            query = query.Where(expBase);

            return query.Select(x => x.OrderId);
        }

        public IQueryable<int> GetOrderTestTypeToFilter(IEnumerable<TestType> types)
        {
            // Distinct ids of orders with an active test of any of the given types.
            return _context.GetRepository<M2MOrderTest>().GetActives().Where(t => types.Contains(t.Test.Type)).Select(t => t.OrderId).Distinct();
        }

        public IQueryable<int> GetOrderFlagsToFilter(IEnumerable<string> flags)
        {
            // Micro-flag tests match on their own MicroFlag value.
            var microFlagOrderIds = _context.GetRepository<M2MOrderTest>().GetActives().Where(t => t.Test.ResultType == ResultType.MicroFlag && flags.Contains(t.MicroFlag)).Select(t => t.OrderId);

            // All other tests match on the Flag of their valid run, which requires ValidRunId to
            // be set.
            var validRunFlagOrderIds = _context.GetRepository<M2MOrderTest>().GetActives().Where(t => t.Test.ResultType != ResultType.MicroFlag && t.ValidRunId != null && flags.Contains(t.ValidRun.Flag)).Select(t => t.OrderId);

            // Concat keeps duplicates, so an order matched by several tests, or by both branches,
            // appears more than once.
            return microFlagOrderIds.Concat(validRunFlagOrderIds);
        }

        public IQueryable<int> GetOrderPhysiciansToFilter(IEnumerable<int> physicianIds)
        {
            // Distinct ids of active orders that have at least one of the given physicians.
            return _context.GetRepository<Order>().GetActives().Where(t => t.Physicians.Any(p => physicianIds.Contains(p.Id))).Select(t => t.Id).Distinct();
        }

        public IQueryable<int> GetOrderHoldResultToFilter()
        {
            // Only cases that are active, open and marked HoldResult qualify an order.
            return _context.GetRepository<Order>().GetActives().Where(t => t.Cases.Any(c => c.HoldResult && c.Active && c.Status == CaseStatus.Open)).Select(t => t.Id).Distinct();
        }

        public IQueryable<int> GetOrderHoldBillingToFilter()
        {
            // Same as the hold-result filter, but checks HoldBilling.
            return _context.GetRepository<Order>().GetActives().Where(t => t.Cases.Any(c => c.HoldBilling && c.Active && c.Status == CaseStatus.Open)).Select(t => t.Id).Distinct();
        }

        /// <summary>
        /// Kept as a static delegate so other queries over vwBillingOrders can reuse the same
        /// projection. BillingOrderSearchDTO carries the view's own columns.
        /// </summary>
        public static Func<IQueryable<vwBillingOrders>, IQueryable<BillingOrderSearchDTO>> ProjectionBillingOrderSearch() =>
            query => query
                .Select(t => new BillingOrderSearchDTO
                {
                    Id = t.Id,
                    Active = t.Active,
                    RowVersion = t.RowVersion,
                    OrderCode = t.OrderCode,
                    OrderDate = t.OrderDate,
                    OrderCollectionDate = t.OrderCollectionDate,
                    OrderReceivedDate = t.OrderReceivedDate,
                    OrderBillTo = t.OrderBillTo,
                    OrderStatus = t.OrderStatus,
                    OrderBillingStatus = t.OrderBillingStatus,
                    OrderStatusJob = t.OrderStatusJob,
                    PatientId = t.PatientId,
                    PatientLastName = t.PatientLastName,
                    PatientMiddleName = t.PatientMiddleName,
                    PatientFirstName = t.PatientFirstName,
                    PatientAddress = t.PatientAddress,
                    PatientCityId = t.PatientCityId,
                    PatientCity = t.PatientCity,
                    PatientStateId = t.PatientStateId,
                    PatientState = t.PatientState,
                    PatientZipCodeId = t.PatientZipCodeId,
                    PatientZipCode = t.PatientZipCode,
                    PatientZipCodeExtra = t.PatientZipCodeExtra,
                    PatientGender = t.PatientGender,
                    PatientDoB = t.PatientDoB,
                    Bed = t.Bed,
                    Room = t.Room,
                    ClientId = t.ClientId,
                    Client = t.Client,
                    UnitId = t.UnitId,
                    Unit = t.Unit,
                    M2MOrderBillingPosition = t.M2MOrderBillingPosition,
                    BillTypeId = t.BillTypeId,
                    BillType = t.BillType,
                    PayerId = t.PayerId,
                    Payer = t.Payer,
                    TestNames = t.TestNames,
                    Tags = t.Tags,
                    InsuranceId = t.InsuranceId,
                    DiagnosisCodes = t.DiagnosisCodes,
                    OrderingPhysicians = t.OrderingPhysicians,
                    AditionalFee = t.AditionalFee,
                    TravelFee = t.TravelFee,
                    Payer2 = t.Payer2,
                    Payer3 = t.Payer3,
                    InsuranceId2 = t.InsuranceId2,
                    InsuranceId3 = t.InsuranceId3,
                    PatientPhone = t.PatientPhone,
                    ClientNPI = t.ClientNPI,
                    PatientResponsability = t.PatientResponsability,
                    PatientCode = t.PatientCode,
                    EligibilityCheckStatus = t.EligibilityCheckStatus
                });

        /// <summary>
        /// Joins names with "; ", so "A", "B" gives "A; B". A blank accumulated value is replaced
        /// by the next name, so "", "B" gives "B". An empty input gives "".
        /// </summary>
        private string GetPhysicianDtoFullName(IEnumerable<PhysicianDTO> p) => 
            p.Select(k => k.FullName).Aggregate("", (current, elem) => string.IsNullOrWhiteSpace(current) ? elem : current + "; " + elem);

        /// <summary>
        /// Payer name of the first active entry at the given billing position, or an empty string
        /// when there is none.
        /// </summary>
        private string GetBillingInfoPatientDtoByPosition(IEnumerable<PatientBillingInformationDTO> billing, int position) => 
            billing.Where(t=>t.Active).FirstOrDefault(x => x.BillingOrder == position)?.PayerName ?? string.Empty;
        /// <summary>
        /// One "BillType - Payer" line per active entry, in billing order. Every line ends in CRLF,
        /// including the last one, and no active entries give "".
        /// </summary>
        private string GetBillingInfoFromPatientDto(IEnumerable<PatientBillingInformationDTO> billing) => billing.Where(t=>t.Active)
            .OrderBy(t=>t.BillingOrder)
            .Select(t => $"{t.BillTypeName} - {t.PayerName}").ToList().
            Aggregate("", (current, s) => current + s + "\r\n");

        /// <summary>
        /// Looks at the entry with the lowest Position. When several entries share that position,
        /// the first one in sequence order wins.
        /// </summary>
        private string GetInsuranceOrder(IEnumerable<M2MBillingInformationOrderDTO> b)
        {
            if (b == null || !b.Any())
            {
                return string.Empty;
            }

            var minPos = b.Min(t => t.Position);

            var x = b.FirstOrDefault(ob => ob.Position == minPos);

            // The property pattern also rejects a null x, and it returns empty unless that entry
            // is an insurance billing.
            if (x is not { OrderBillingInfoType: BillingType.Insurance })
            {
                return string.Empty;
            }

            return x.BillTypeName;
        }

        /// <summary>
        /// Uses the same lowest-position insurance entry as GetInsuranceOrder, but returns its
        /// payer name.
        /// </summary>
        private string GetPayerOrder(IEnumerable<M2MBillingInformationOrderDTO> b)
        {
            if (b == null || !b.Any())
            {
                return string.Empty;
            }

            var minPos = b.Min(t => t.Position);

            var x = b.FirstOrDefault(ob => ob.Position == minPos);

            if (x is not { OrderBillingInfoType: BillingType.Insurance })
            {
                return string.Empty;
            }

            // An insurance entry without a PayerId yields empty instead of its PayerName.
            if (x.PayerId is null)
            {
                return string.Empty;
            }

            return x.PayerName;
        }
    }
}
