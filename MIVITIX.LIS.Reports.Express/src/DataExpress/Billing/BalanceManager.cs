/*
 * Turns a mixed set of billing transactions into one balance row per invoice. Invoice and
 * invoice-snapshot transactions are used directly. Payments, refunds, adjustments and credits are
 * followed to the invoices they touch, and those invoices are appended. A TransactionItemManager
 * built over the combined list supplies each row's transactions. When openBalance is set, rows are
 * kept only for invoices whose computed balance is above zero.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Billing
{
    public class BalanceManager
    {
        private IList<BalanceViewModel> _balanceList;

        public BalanceManager(IEnumerable<Transaction> items, bool openBalance = false)
        {

            // Cast throws InvalidCastException if an Invoice or InvoiceSnapshot transaction is not
            // an InvoiceBase.
            var list = items.Where(t => t.TransactionType == TransactionType.Invoice || t.TransactionType == TransactionType.InvoiceSnapshot)
                .Cast<InvoiceBase>().ToList();

            // A lazy query, enumerated once by Any and again by the loop in ManageTrasaction.
            var transactions = items.Where(t => t.TransactionType != TransactionType.Invoice && t.TransactionType != TransactionType.InvoiceSnapshot);

            if (transactions.Any())
            {
                // Ids are captured before anything is appended, so invoices already in the list
                // are not added a second time through linked transactions.
                var invoiceIds = list.Select(x => x.Id).ToArray();
                list.AddRange( ManageTrasaction(transactions,invoiceIds));
            }
            
            var txManager = new TransactionItemManager(list, true);

            // With openBalance false every invoice is kept, including those with zero or negative
            // balances; with it true, Balance is computed once for the filter and again for the
            // row.
            _balanceList = list.Where(t => !openBalance || MIVITIX.Core.BusinessLogic.Archive.Invoice.InvoiceManager.Balance(t) > 0).Select(r => new BalanceViewModel()
            {
                SecretCode = r.SecretCode,
                Date = r.Date,
                Letter = InvoiceManager.GetLevelLetter(r.Date) ,
                Balance = MIVITIX.Core.BusinessLogic.Archive.Invoice.InvoiceManager.Balance(r),
                Bill = BillInfoManager.GetBill(r),
                Transactions = txManager.Get(r.Id)
            }).ToList();
        }

        /// <summary>
        /// Exposes the list built in the constructor as a non-generic IList; no copy is made.
        /// </summary>
        public IList ToList()
        {
            return (IList)_balanceList;
        }

        /// <summary>
        /// Invoice ids already in the list are skipped, and the same invoice reached through two
        /// transactions is added only once.
        /// </summary>
        private IEnumerable<InvoiceBase> ManageTrasaction(IEnumerable<Transaction> transactions, int[] invoiceIds)
        {
            var allTransactions = new List<InvoiceBase>();

            foreach (Transaction item in transactions)
            {
                switch (item.TransactionType)
                {
                    case TransactionType.Payment:
                        // InvoiceId is nullable, so the int ids are cast to int? to compare them.
                        allTransactions.AddRange(((Payment)item).TransactionManagers.Where(i => !invoiceIds.Cast<int?>().Contains(i.InvoiceId)).Select(x => x.Invoice));
                        break;

                    case TransactionType.Refund:
                        allTransactions.AddRange(((Refund)item).TransactionManagers.Where(i => !invoiceIds.Cast<int?>().Contains(i.InvoiceId)).Select(x => x.Invoice));
                        break;

                    case TransactionType.Adjustment:
                        allTransactions.AddRange(((Adjustment)item).TransactionManagers.Where(i => !invoiceIds.Cast<int?>().Contains(i.InvoiceId)).Select(x => x.Invoice));
                        break;

                    case TransactionType.Credit:
                        // Credits link to invoices through UsedFromTransactionManagers;
                        // transaction types not listed in the switch add nothing.
                        allTransactions.AddRange(((Credit)item).UsedFromTransactionManagers.Where(i => !invoiceIds.Cast<int?>().Contains(i.InvoiceId)).Select(x => x.Invoice));
                        break;
                }
            }

            // Keeps the first instance seen for each invoice Id, in first-seen order.
            return allTransactions.GroupBy(x => x.Id).Select(g => g.First());
        }
    }
}
