/*
 * Keeps the assignment of billing payers to one order's tests, stored as each payer's collection
 * of order-test link rows. UpdateOrderTestPayer first detaches the affected links from every payer
 * that holds them, then attaches each link to the payers named in the input, and commits once at
 * the end. GetOrderTestPayerInfo reads the same assignment back as payer and test pairs.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOOrderTestPayer : DAO<BillingPayer>, IDAOOrderTestPayer
    {

        public DAOOrderTestPayer(string connectionString, SqlConfiguration configuration)
          : base(connectionString, configuration)
        {

        }

        public DAOOrderTestPayer(EfUnitOfWork context)
          : base(context)
        {

        }

        /// <summary>
        /// Updates the order test payer.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="param">The test bill info.</param>
        public void UpdateOrderTestPayer(int orderId, IEnumerable<OrderTestBillingInfoDTO> param)
        {
            // The input is enumerated several times below, so it is materialized once here.
            var dtoTestBillInfo = param.ToList();
            if(!dtoTestBillInfo.Any())
            {
                // Empty input leaves the database untouched and skips the commit.
                return;
            }
            var payerIds = dtoTestBillInfo.Select(x => x.PayerId);
            var testIds = dtoTestBillInfo.Select(x => x.TestId);
            // Only links belonging to this order and the listed tests are loaded; a listed test
            // with no link for the order is ignored.
            var m2mOrderTests = _context.GetRepository<M2MOrderTest>().GetAll().Where(x => orderId == x.OrderId && testIds.Contains(x.TestId)).ToList();
            var m2mOrderTestsIds = m2mOrderTests.Select(x => x.Id).ToList();
            // OrderTests is loaded eagerly so the links can be removed from each payer's
            // collection in memory.
            var billingPayers = GetAll().Include(x => x.OrderTests).Where(x => x.OrderTests.Any( ot => m2mOrderTestsIds.Contains(ot.Id))).ToList();
            foreach (var billingPayer in billingPayers)
            {
                var remove = billingPayer.OrderTests.Where(x => m2mOrderTestsIds.Contains(x.Id)).Select(x => x.Id);
                foreach (var m2oItem in _context.GetRepository<M2MOrderTest>().GetById(remove))
                    billingPayer.OrderTests.Remove(m2oItem);
                _context.Update(billingPayer);
            }
            // A payer id that matches no existing payer is skipped without error.
            var selectedBillingPayers =  GetAll().Where(x => payerIds.Contains(x.Id)).ToList();
            foreach (var payer in selectedBillingPayers)
            {
                // For example, inputs (payer 7, test 3) and (payer 7, test 4) attach the order's
                // links for tests 3 and 4 to payer 7; a test listed under two payers is attached
                // to both.
                var dtoTests = dtoTestBillInfo.Where(x => x.PayerId == payer.Id).Select(x => x.TestId);
                foreach (var m2oTest in m2mOrderTests.Where(x => dtoTests.Contains(x.TestId) && x.OrderId == orderId))
                {
                    payer.OrderTests.Add(m2oTest);
                }
                _context.Update(payer);
            }
            // Removals and additions are committed together in this one call.
            _context.BulkCommit(true);
        }

        public IEnumerable<OrderTestBillingInfoDTO> GetOrderTestPayerInfo(int orderId, IEnumerable<int> testIds)
        {
            var query = _context.GetRepository<BillingPayer>().GetAll()
                        .Where(p => p.OrderTests.Any(ot => ot.OrderId == orderId && testIds.Contains(ot.TestId)))
                        .Select(x => new
                        {
                            PayerId = x.Id,
                            OrderTests = x.OrderTests.Where(ot => ot.OrderId == orderId && testIds.Contains(ot.TestId)).Select(ot => new { ot.OrderId, ot.TestId })
                        });
            var result = new List<OrderTestBillingInfoDTO>();
            // One result row is produced per payer and test pair, so a test with two payers gives
            // two rows and a test with no payer gives none.
            foreach (var item in query)
            {
                foreach (var ot in item.OrderTests)
                {
                    result.Add(new OrderTestBillingInfoDTO { OrderId = orderId, PayerId = item.PayerId, TestId = ot.TestId });
                }
            }
            return result;
        }

    }
}
