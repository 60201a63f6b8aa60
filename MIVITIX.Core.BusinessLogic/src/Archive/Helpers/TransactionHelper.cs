/*
 * Builds money totals for a set of transactions and turns a transaction view model into a held
 * payment. GetTransactionsBalanceByPages splits the ids into pages, runs GetTransactionsBalance
 * for each page and adds the page totals field by field, so each query gets a shorter id list.
 * GetTransactionsBalance filters the repository by id once. It then sums invoice charges, per-diem
 * charges, rebilled and voided invoices, payments, adjustments and, when asked, refunds and
 * credits, each by its own query on the transaction subtype. CreatePaymentOnHold copies the
 * transaction's header values and adds one held line per billed payment.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.", false)]
    public static class TransactionHelper
    {
        public static TransactionsBalance GetTransactionsBalanceByPages(this IRepository<Transaction> repository,
            IEnumerable<int> transactionsId, bool refunds = true, bool credits = true, int pageSize = 50)
        {
            TransactionsBalance result = new TransactionsBalance();

            var pagesTransactionum = transactionsId.AsQueryable().GetPages(pageSize);

            foreach (var pageTransaction in pagesTransactionum)
            {
                var transactionBalance = repository.GetTransactionsBalance(pageTransaction, refunds, credits);
                // A missing page total stops the whole run with an exception rather than returning
                // a partial sum.
                if (transactionBalance == null)
                {
                    throw new Exception("Invalid transaction balance.");
                }

                result.InvoiceOrderAmount += transactionBalance.InvoiceOrderAmount;
                result.InvoicePerDiemAmount += transactionBalance.InvoicePerDiemAmount;
                result.RebilledAmount += transactionBalance.RebilledAmount;
                result.VoidedAmount += transactionBalance.VoidedAmount;
                result.AdjusmentsAmount += transactionBalance.AdjusmentsAmount;
                result.PaymentsAmount += transactionBalance.PaymentsAmount;
                result.RefundsAmount += transactionBalance.RefundsAmount;
                result.CreditsAmount += transactionBalance.CreditsAmount;
            }

            return result;
        }

        public static TransactionsBalance GetTransactionsBalance(this IRepository<Transaction> repository,
            IEnumerable<int> transactionsId, bool refunds = true, bool credits = true)
        {
            // The filtered query is not run here; each total below applies its own subtype filter
            // and projection to it.
            var query = repository.GetAll(false)
                .Where(m => transactionsId.Contains(m.Id));

            TransactionsBalance result = new TransactionsBalance();

            // Counts every invoice order whatever its status, so a rebilled invoice with charges
            // 10 and 5 adds 15 both here and to RebilledAmount below. Prices are loaded into a
            // list and summed in memory, and an empty set sums to zero.
            result.InvoiceOrderAmount = query.OfType<InvoiceOrder>()
                .SelectMany(m => m.BilledEntities)
                .Select(m => m.Price)
                .ToList()
                .Sum();

            // Per-diem invoices contribute the price of every charge of every patient per diem
            // they hold.
            result.InvoicePerDiemAmount = query.OfType<InvoicePerDiem>()
                .SelectMany(m => m.PatientPerDiems)
                .SelectMany(m => m.Charges)
                .Select(m => m.Price)
                .ToList()
                .Sum();

            result.RebilledAmount = query.OfType<InvoiceOrder>()
                .Where(m => m.Status == InvoiceBillingStatus.Rebilled)
                .SelectMany(m => m.BilledEntities)
                .Select(m => m.Price)
                .ToList()
                .Sum();

            result.VoidedAmount = query.OfType<InvoiceOrder>()
                .Where(m => m.Status == InvoiceBillingStatus.Voided)
                .SelectMany(m => m.BilledEntities)
                .Select(m => m.Price)
                .ToList()
                .Sum();

            // Payments and adjustments are summed over their transaction managers, each manager
            // contributing its PaymentValue or AdjustmentValue.
            result.PaymentsAmount =
                query
                    .OfType<Payment>()
                    .SelectMany(m => m.TransactionManagers)
                    .Select(m => m.PaymentValue)
                    .ToList()
                    .Sum();

            result.AdjusmentsAmount =
                query
                    .OfType<Adjustment>()
                    .SelectMany(m => m.TransactionManagers)
                    .Select(m => m.AdjustmentValue)
                    .ToList()
                    .Sum();

            // When refunds or credits is false, that total is not set here and keeps the value it
            // has in a new TransactionsBalance.
            if (refunds)
            {
                result.RefundsAmount =
                    query
                        .OfType<Refund>()
                        .SelectMany(m => m.TransactionManagers)
                        .Select(m => m.RefundValue)
                        .ToList()
                        .Sum();
            }

            if (credits)
            {
                // Credits contribute their Available amount directly, not values taken from
                // transaction managers.
                result.CreditsAmount =
                    query
                        .OfType<Credit>()
                        .Select(m => m.Available)
                        .ToList()
                        .Sum();
            }

            return result;
        }

        public static PaymentOnHold CreatePaymentOnHold(TransactionManagerViewModel self, string checkNumber)
        {
            // Throws when the transaction has no bill type, before any object is built.
            if (!self.Transaction.BillTypeId.HasValue)
            {
                throw new Exception("BillTypeId can't be null.");
            }

            var paymentOnHold = new PaymentOnHold
            {
                BillTypeId = self.Transaction.BillTypeId.Value,
                InvoiceId = self.Transaction.InvoiceId.Value,
                CheckNumber = checkNumber,
                CheckDateTime = self.CheckDateTime,
                PaymentValue = self.Transaction.PaymentValue,
                AdjustmentValue = self.Transaction.AdjustmentValue,
                BilledPayments = new List<BilledPaymentOnHold>(),
            };

            // One held billed payment is added per view model, in the view models' order.
            foreach (BilledPaymentViewModel billedPaymentViewModel in self.PaymentViewModels)
            {
                var billedPaymentOnHold = billedPaymentViewModel.CreateBilledPaymentOnHold();
                paymentOnHold.BilledPayments.Add(billedPaymentOnHold);
            }

            return paymentOnHold;
        }
    }
}
