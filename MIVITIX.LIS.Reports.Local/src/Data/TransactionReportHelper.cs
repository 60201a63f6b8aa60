/*
 * Turns a set of transactions into flat report rows, grouped by invoice and carrying running
 * balances. GetViewTransactions first chooses the invoices to walk. When given a single
 * transaction, ExtractInvoicesFromInvoiceOrderInvoicePerDiem resolves it to the invoices it
 * touches; otherwise all items are taken in date order. For each invoice, AddExtraTransactions
 * fills a reused buffer with an invoice row and rows for its linked payments, adjustments, refunds
 * and credits. The loop then signs amounts, numbers rows, fills per-invoice and cumulative
 * balances, and marks each invoice's last row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static class TransactionReportHelper
    {
        /// <summary>
        /// Converts list of transaction to ViewTransaction.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="onlyPastDue">if set to <c>true</c> [only past due].</param>
        /// <param name="showAllTransactions">if set to <c>true</c> [show all transactions].</param>
        /// <param name="invoiceShowNegative">if set to <c>true</c> [invoice shows negative].</param>
        /// <param name="paymentShowNegative">if set to <c>true</c> [payment shows negative].</param>
        /// <param name="creditShowNegative">if set to <c>true</c> [credit shows negative].</param>
        /// <param name="refundShowNegative">if set to <c>true</c> [refund shows negative].</param>
        /// <param name="adjustmentShowNegative">if set to <c>true</c> [adjustment shows negative].</param>
        /// <returns></returns>
        public static IList<ViewTransaction> GetViewTransactions(this IEnumerable<Transaction> items,
            bool onlyPastDue = false,
            bool showAllTransactions = false, bool invoiceShowNegative = false,
            bool paymentShowNegative = false, bool creditShowNegative = false, bool refundShowNegative = false,
            bool adjustmentShowNegative = false)
        {
            // Collects rows from every invoice in the order the invoices are processed.
            var result = new List<ViewTransaction>();

            // An input that is already a List is reused instead of being enumerated into a new
            // one.
            var transactions = items as List<Transaction> ?? items.ToList();
            // One transaction is expanded to its invoices. For example, a single payment linked to
            // two invoices produces those two invoice groups. Zero or several transactions are
            // kept as given, ordered by date, and items that are not invoices go to the
            // showAllTransactions branch.
            var invoiceTransactions = transactions.Count == 1
                ? transactions.Single().ExtractInvoicesFromInvoiceOrderInvoicePerDiem()
                : transactions
                    .OrderBy(x => x.Date)
                    .Select(x => x).ToList();

            // Buffer reused for each invoice and cleared at the start of each pass. Rows already
            // copied into result stay there.
            var viewTransactions = new List<ViewTransaction>();
            // Counts invoice rows across the whole call, so the first invoice gets SortByInvoice
            // 1, the second gets 2, and so on. Other rows carry the count current when they are
            // reached.
            var invoiceSort = 0;
            // balanceTotal is declared outside the invoice loop, so BalanceTotal keeps adding each
            // invoice's opening amount and linked lines to those of the invoices before it.
            decimal balanceTotal = 0;
            foreach (var item in invoiceTransactions)
            {
                // Restarts for each invoice, so Sort numbers rows 1..n within one invoice group.
                var sort = 0;
                viewTransactions.Clear();

                var invoice = item as InvoiceBase;
                if (invoice == null)
                {
                    if (showAllTransactions)
                    {
                        // Rows that are not invoices get a zero amount argument and no balance
                        // fields. They add nothing to balanceTotal or invoiceSort.
                        result.Add(new ViewTransaction(item, decimal.Zero)
                        {
                            Level = InvoiceReportHelpers.GetLevelLetter(item.Date)
                        });
                    }
                    continue;
                }

                // With onlyPastDue, invoices that are paid or have a zero virtual balance are
                // skipped entirely and affect no counters or totals.
                if (onlyPastDue && (invoice.Status == InvoiceBillingStatus.Paid || invoice.VirtualBalance() == 0))
                {
                    continue;
                }

                // The opening balance is the invoice amount. The invoice's own row is later
                // excluded from accumulation, so this amount is counted once.
                var balance = invoice.Amount();
                AddExtraTransactions(viewTransactions, invoice);

                var localBalance = balance;
                balanceTotal = balanceTotal + balance;
                
                // Id order decides both the Sort numbers and the order in which amounts build the
                // running balances.
                foreach (var viewTransaction in viewTransactions.OrderBy(x => x.Id))
                {
                    // for negative values
                    if (viewTransaction.TransactionType == TransactionType.Refund && refundShowNegative ||
                        viewTransaction.TransactionType == TransactionType.Payments && paymentShowNegative ||
                        viewTransaction.TransactionType == TransactionType.Adjustment && adjustmentShowNegative ||
                        viewTransaction.TransactionType == TransactionType.Credits && creditShowNegative ||
                        viewTransaction.TransactionType == TransactionType.Invoice && invoiceShowNegative)
                    {
                        // The sign is flipped before accumulation, so it changes the balances. For
                        // example, an invoice of 100 with a payment of 30 gives a balance of 70
                        // when paymentShowNegative is set, and 130 when it is not. Flipping an
                        // invoice row only changes the shown amount.
                        viewTransaction.AmountValue = viewTransaction.AmountValue * -1;
                    }

                    // only Invoice has an invoice sort to display everything in order;
                    if (viewTransaction.TransactionType == TransactionType.Invoice)
                    {
                        invoiceSort++;
                    }

                    // Pre-increment gives the first row 1. After the loop, sort holds the highest
                    // number used.
                    viewTransaction.Sort = ++sort;
                    viewTransaction.InvoiceCode = item.Code;
                    viewTransaction.SortByInvoice = invoiceSort;

                    // Invoice and per-diem rows skip this step because their amount was already
                    // added as the opening balance.
                    if (viewTransaction.TransactionType != TransactionType.Invoice &&
                        viewTransaction.TransactionType != TransactionType.InvoicePerDiem) 
                    {
                        localBalance = localBalance + viewTransaction.AmountValue;
                        balanceTotal = balanceTotal + viewTransaction.AmountValue;
                    }

                    // Invariant culture keeps '.' as the decimal separator whatever the machine's
                    // locale.
                    viewTransaction.Balance = localBalance.ToString(CultureInfo.InvariantCulture);
                    viewTransaction.BalanceTotal = balanceTotal.ToString(CultureInfo.InvariantCulture);
                }

                // The row with the highest Sort is the last one in Id order. The invoice row is
                // always in the buffer, so a match exists.
                var lastTransaction = viewTransactions.FirstOrDefault(x => x.Sort == sort);
                if (lastTransaction != null)
                {
                    // IsLastTransaction holds the invoice code rather than a flag.
                    lastTransaction.IsLastTransaction = invoice.Code;
                    lastTransaction.VirtualBalance = invoice.VirtualBalance();
                }

                // Copies the rows in Sort order into result before the next pass clears the
                // buffer.
                result.AddRange(viewTransactions.OrderBy(x => x.Sort));
            }            

            return result;
        }

        /// <summary>
        /// Adds the invoice row first, then payment, adjustment, refund and credit rows, in that
        /// group order. A manager with several non-null parts yields one row per part. Credits of
        /// type None are left out. Every row takes its level letter from the invoice date, not from
        /// its own date. When TransactionManagers is null, only the invoice row is added.
        /// </summary>
        private static void AddExtraTransactions(List<ViewTransaction> viewTransactions, InvoiceBase invoice)
        {
            var invoiceViewTransaction = new ViewTransaction(invoice, decimal.Zero)
            {
                Level = InvoiceReportHelpers.GetLevelLetter(invoice.Date)
            };
            viewTransactions.Add(invoiceViewTransaction);

            if (invoice.TransactionManagers != null)
            {
                viewTransactions.AddRange(invoice.TransactionManagers
                    .Where(x => x.Payment != null)
                    .Select(x => new ViewTransaction(x.PaymentValue, x.Payment)
                    {
                        Level = InvoiceReportHelpers.GetLevelLetter(invoice.Date)
                    }));
                viewTransactions.AddRange(invoice.TransactionManagers
                    .Where(x => x.Adjustment != null)
                    .Select(x => new ViewTransaction(x.AdjustmentValue, x.Adjustment)
                    {
                        Level = InvoiceReportHelpers.GetLevelLetter(invoice.Date)
                    }));
                viewTransactions.AddRange(invoice.TransactionManagers
                    .Where(x => x.Refund != null)
                    .Select(x => new ViewTransaction(x.RefundValue, x.Refund)
                    {
                        Level = InvoiceReportHelpers.GetLevelLetter(invoice.Date)
                    }));
                viewTransactions.AddRange(invoice.TransactionManagers
                    .Where(x => x.Credit != null && x.Credit.Type != CreditType.None)
                    .Select(x => new ViewTransaction(x.CreditValue, x.Credit)
                    {
                        Level = InvoiceReportHelpers.GetLevelLetter(invoice.Date)
                    }));
            }
        }

        /// <summary>
        /// Invoice and per-diem items return themselves, cast to their concrete type. Payments,
        /// adjustments and refunds return the invoice of each of their transaction managers. Any
        /// other type returns an empty list, so the report gets no rows.
        /// </summary>
        private static List<Transaction> ExtractInvoicesFromInvoiceOrderInvoicePerDiem(this Transaction item)
        {
            var result = new List<Transaction>();
            switch (item.TransactionType)
            {
                case TransactionType.Invoice:
                    result.Add(item as InvoiceOrder);
                    break;
                case TransactionType.Payments:
                    var itemPayment = item as Payment;
                    if (itemPayment != null)
                    {
                        // The list is replaced rather than appended to, one entry per manager.
                        result = itemPayment.TransactionManagers.Select(x => x.Invoice).ToList<Transaction>();
                    }
                    break;
                case TransactionType.Adjustment:
                    var itemAdjustment = item as Adjustment;
                    if (itemAdjustment != null)
                    {
                        result = itemAdjustment.TransactionManagers.Select(x => x.Invoice).ToList<Transaction>();
                    }
                    break;
                case TransactionType.Refund:
                    var itemRefund = item as Refund;
                    if (itemRefund != null)
                    {
                        result = itemRefund.TransactionManagers.Select(x => x.Invoice).ToList<Transaction>();
                    }
                    break;
                case TransactionType.InvoicePerDiem:
                    result.Add(item as InvoicePerDiem);
                    break;
            }
            return result;
        }
    }
}
