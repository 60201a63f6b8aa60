/*
 * Builds ABN report rows for orders and for requisitions. Each row holds only the tests flagged
 * for frequency limitations or research-only use, and each test price is replaced by a matching
 * price rule when one exists. Both public methods follow the same path: load the active
 * billing-information links, project the entities into DTOs, take payer and bill type from the
 * link with the lowest Position, query the price-rule DAO with a filter, then overwrite the test
 * prices. One EF unit of work is created in the constructor, shared by both methods and released
 * by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.ABN;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;

namespace MIVITIX.Core.Domain.Services.Billing.Reports.ABN
{
    public class DAOAbnReport : IDAOAbnReport
    {
        protected readonly string _connectionString;
        protected readonly SqlConfiguration _configuration;
        /// <summary>
        /// Created once per instance and used by every query in this class, so calls on one
        /// instance share a single EF context until Dispose.
        /// </summary>
        protected EfUnitOfWork _context;

        private readonly IDAOPriceRule _daoPriceRule;

        public DAOAbnReport(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(connectionString);
            // With a null configuration the context keeps its default proxy, change-detection and
            // lazy-loading settings.
            if (configuration != null)
            {
                _context.Configuration.ProxyCreationEnabled = configuration.EnableProxy;
                _context.Configuration.AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled;
                _context.Configuration.LazyLoadingEnabled = configuration.LazyLoadingEnabled;
            }

            // The price-rule DAO is built from the same connection string and configuration, so
            // its queries run with the same settings as this class.
            _daoPriceRule = new DAOPriceRule(connectionString, configuration);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IEnumerable<AbnDTO> GetOrderItems(IEnumerable<int> orderIds)
        {
            // Materialized with ToArray so the per-order lookups in the loop below filter in
            // memory instead of querying again; only active links are kept.
            var orderBillingInformations = _context.GetRepository<M2MOrderBillingInformation>().GetActives().Where(t => orderIds.Contains(t.OrderId)).ToArray();

            // Orders with no qualifying tests still produce a row with an empty Tests list; each
            // AbnTestDTO.Id is set to the order's Id, not to a test id.
            var result = (_context.GetRepository<Domain.Data.Entities.OrderEntry.Order>().GetAll()
                .Where(t => orderIds.Contains(t.Id))
                .Select(t => new AbnDTO
                {
                    Id = t.Id,
                    Code = t.CodeValue,
                    PatientId = t.PatientId,
                    PatientFullName = t.PatientLastName + ", " + t.PatientFirstName,
                    PatientBirthDate = t.Patient.BirthDate,
                    PatientAddress = t.PatientAddress,
                    ClientId = t.PatientClientId,
                    Tests = t.Tests.Where(x => x.Test.FrequencyLimitations || x.Test.ResearchOnly).Select(x => new AbnTestDTO
                    {
                        Id = t.Id,
                        TestId = x.TestId,
                        TestName = x.Test.ShortName,
                        Reason = x.Test.AbnReason,
                        Price = x.Test.Price
                    }).ToList()
                })).ToArray();

            foreach (var order in result)
            {
                // Both stay null when an order has no active billing link, so the price search
                // then runs without a payer or bill type.
                int? payerId = null;
                int? billTypeId = null;

                var orderBillingInformation = orderBillingInformations.Where(t => t.OrderId == order.Id).ToArray();
                if (orderBillingInformation.Any())
                {
                    // Searching billing info using the payment order
                    var minPos = orderBillingInformation.Min(t => t.Position);
                    // The smallest Position wins, so links at positions 2 and 1 give position 1;
                    // if positions tie, the first match in array order is used.
                    var lastBillingInformation = orderBillingInformation.First(ob => ob.Position == minPos);

                    payerId = lastBillingInformation.Billing.PayerId;
                    billTypeId = lastBillingInformation.Billing.BillTypeId;
                }

                // Search billing price
                var priceFilter = new PriceSearchFilterDTO
                {
                    BillTo = order.BillTo,
                    BillTypeId = billTypeId,
                    PayerId = payerId,
                    PatientId = order.PatientId,
                    ClientId = order.ClientId,
                    TestIds = order.Tests.Select(t => t.TestId).ToList(),
                    AdditionalFeeIds = order.AdditionalFeeIds.ToList(),
                    TravelFeeIds = order.TravelFeeIds.ToList()
                };

                // Materialized once per order so the price loop below can scan the rules
                // repeatedly without re-running the query.
                var filteredPriceRules = _daoPriceRule.GetFilterData(priceFilter).ToArray();

                //Update order price to match the one setup in the price section
                foreach (var test in order.Tests)
                {
                    // Among rules for the same test, the most recently modified one wins: rules at
                    // T1 priced 40 and T2 priced 35 give 35. When no rule matches, the catalog
                    // price from the projection stays.
                    test.Price = filteredPriceRules.Any(y => y.TestId == test.TestId)
                        ? filteredPriceRules.OrderByDescending(y => y.LastModifiedDate).First(y => y.TestId == test.TestId).Price
                        : test.Price;
                }
            }

            // The DTOs in the returned array already carry the overwritten prices, because the
            // tests were changed in place.
            return result;
        }

        /// <summary>
        /// Mirrors GetOrderItems step for step, but reads requisitions and their billing links
        /// instead of orders.
        /// </summary>
        public IEnumerable<AbnDTO> GetRequisitionItems(IEnumerable<int> requisitionIds)
        {
            var requisitionBillingInformations = _context.GetRepository<M2MRequisitionBillingInformation>().GetActives().Where(t => requisitionIds.Contains(t.RequisitionId)).ToArray();

            var result = (_context.GetRepository<Domain.Data.Entities.OrderEntry.Requisitions.Requisition>().GetAll()
                .Where(t => requisitionIds.Contains(t.Id))
                .Select(t => new AbnDTO
                {
                    Id = t.Id,
                    Code = t.CodeValue,
                    PatientId = t.PatientId,
                    PatientFullName = t.PatientLastName + ", " + t.PatientFirstName,
                    PatientBirthDate = t.Patient.BirthDate,
                    PatientAddress = t.PatientAddress,
                    ClientId = t.PatientClientId,
                    Tests = t.Tests.Where(x => x.Test.FrequencyLimitations || x.Test.ResearchOnly).Select(x => new AbnTestDTO
                    {
                        Id = t.Id,
                        TestId = x.TestId,
                        TestName = x.Test.ShortName,
                        Reason = x.Test.AbnReason,
                        Price = x.Test.Price
                    }).ToList()
                })).ToArray();

            foreach (var req in result)
            {
                int? payerId = null;
                int? billTypeId = null;

                // Links are matched by RequisitionId against the row Id, which the projection
                // copied from the requisition's Id.
                var requisitionBillingInformation = requisitionBillingInformations.Where(t => t.RequisitionId == req.Id).ToArray();
                if (requisitionBillingInformation.Any())
                {
                    // Searching billing info using the payment order
                    var minPos = requisitionBillingInformation.Min(t => t.Position);
                    // As with orders, the link with the lowest Position supplies the payer and
                    // bill type.
                    var lastBillingInformation = requisitionBillingInformation.First(ob => ob.Position == minPos);

                    payerId = lastBillingInformation.Billing.PayerId;
                    billTypeId = lastBillingInformation.Billing.BillTypeId;
                }

                // Search billing price
                var priceFilter = new PriceSearchFilterDTO
                {
                    BillTo = req.BillTo,
                    BillTypeId = billTypeId,
                    PayerId = payerId,
                    PatientId = req.PatientId,
                    ClientId = req.ClientId,
                    TestIds = req.Tests.Select(t => t.TestId).ToList(),
                    AdditionalFeeIds = req.AdditionalFeeIds.ToList(),
                    TravelFeeIds = req.TravelFeeIds.ToList()
                };

                var filteredPriceRules = _daoPriceRule.GetFilterData(priceFilter).ToArray();

                //Update order price to match the one setup in the price section
                foreach (var test in req.Tests)
                {
                    // The newest rule for a test overrides its catalog price; tests with no rule
                    // keep the projected price.
                    test.Price = filteredPriceRules.Any(y => y.TestId == test.TestId)
                        ? filteredPriceRules.OrderByDescending(y => y.LastModifiedDate).First(y => y.TestId == test.TestId).Price
                        : test.Price;
                }
            }

            return result;
        }
    }
}
