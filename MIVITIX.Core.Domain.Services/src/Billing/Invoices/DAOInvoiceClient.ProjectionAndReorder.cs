/*
 * Builds invoice DTOs from an invoice query and gives client and patient charges sequential
 * display positions. Projection returns a deferred query, so the mapping runs only when the caller
 * enumerates it. ReorderCharges splits charges by order and passes each group to ReorderCharge
 * with one shared counter, so numbering runs on across orders instead of restarting.
 */
#region NameSpaces

using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Z.EntityFramework.Extensions;

#endregion

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceClient : DAO<BillingInvoiceClient>, IDAOInvoiceClient
    {

        #region Methods

        public IQueryable<InvoiceDTO> Projection(IQueryable<BillingInvoice> query)
        {
            // BillTo depends on which id is set, checking bill type first: an invoice with both a
            // bill type and a client id counts as PATIENT, and one with neither is THIRD_PARTY.
            return query.Select(x => new InvoiceDTO
            {
                Id = x.Id,
                Code = x.Code,
                Type = x.TransactionType,
                Date = x.Date,
                Amount = x.Amount,
                ParentTransactionId = x.ParentTransactionId,
                BillTo = x.TransactionBillTypeId.HasValue ? BillingType.PATIENT : (x.TransactionClientId.HasValue ? BillingType.CLIENT : BillingType.THIRD_PARTY),
                BillTypeId = x.TransactionBillTypeId,
                PayerId = x.TransactionPayerId,
                ClientId = x.TransactionClientId,
                PatientId = x.TransactionPatientId,
                Status = x.Status,
                Active = x.Active
            });
        }

        /// <summary>
        /// Numbers one order's charges upward from pos and leaves pos one past the last number
        /// used; charge types not matched below get no position.
        /// </summary>
        internal static void ReorderCharge(IEnumerable<ChargeClientPatientDTO> list, ref int pos)
        {
            foreach (var test in list.Where(t => t.ChargeType == BillingCharge.ORDER_TEST))
            {
                test.position = pos++;
                // A test's organisms are numbered in Id order, right after the test itself.
                var organism = list.OrderBy(t => t.Id).Where(t => t.ChargeType == BillingCharge.TEST_ORGANISM && t.ParentId == test.ChargeId);
                foreach (var organism2 in organism)
                {
                    organism2.position = pos++;
                    // Calculated tests follow only the last organism row with a given ChargeId.
                    // Example: a test at 1 with organisms of ChargeId 5 and Ids 10 and 11 gives
                    // them 2 and 3, and only after the Id 11 row do its calculated tests take 4
                    // and 5.
                    if (organism.Where(t => t.Id > organism2.Id && t.ChargeId == organism2.ChargeId).Count() == 0)
                    {
                        foreach (var calculated in list.Where(t => t.ChargeType == BillingCharge.TEST_CALCULATEDTEST && t.TestId == test.ChargeId && t.ParentId == organism2.ChargeId))
                            calculated.position = pos++;
                    }
                }
                foreach (var rule in list.Where(t => t.ChargeType == BillingCharge.TEST_RULE && t.ParentId == test.ChargeId))
                    rule.position = pos++;
            }
            // Antibiotics, media and additional fees come after every test block, each group in
            // list order.
            foreach (var antibiotic in list.Where(t => t.ChargeType == BillingCharge.ANTIBIOTIC))
                antibiotic.position = pos++;
            foreach (var media in list.Where(t => t.ChargeType == BillingCharge.MEDIA))
                media.position = pos++;
            foreach (var fee in list.Where(t => t.ChargeType == BillingCharge.ADITIONAL_FEE))
                fee.position = pos++;
        }

        public void ReorderCharges(IEnumerable<ChargeClientPatientDTO> orderCharges)
        {
            var position = 1;
            
            // Distinct order ids, highest first.
            var list = orderCharges.GroupBy(t => t.OrderId).Select(t => t.Key).OrderByDescending(t => t).Select(t => t);
            foreach (var orderid in list)
            {
                var charges = orderCharges.Where(t => t.OrderId == orderid);
                // position is passed by ref so the next order keeps counting: orders 7 and 3 with
                // three charges each get positions 1 to 3 and 4 to 6.
                ReorderCharge(charges, ref position);
            }
        }

        #endregion
    }
}
