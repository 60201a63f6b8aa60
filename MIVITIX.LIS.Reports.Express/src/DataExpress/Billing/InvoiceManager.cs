/*
 * Turns the invoice transactions of a sequence into InvoiceViewModel rows for a report. One
 * TransactionItemManager is shared across all invoices and supplies each invoice's transaction
 * items by id. GetLevelLetter grades each invoice date by its age in days.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Billing
{
    public class InvoiceManager
    {
        private readonly IList<InvoiceViewModel> _items;

        public InvoiceManager(IEnumerable<Transaction> items)
        {
            // Every Invoice-type transaction must be an InvoiceOrder, or the cast throws. The
            // query is lazy, so TransactionItemManager enumerates it once and the Select below
            // enumerates it again.
            var invoices = items.Where(t => t.TransactionType == TransactionType.Invoice).Cast<InvoiceOrder>();
            var transactionItemManager = new TransactionItemManager(invoices, false);

            _items = invoices.Select(i =>
            {
                // Comment joins the comment texts with no separator, and it is empty when
                // InternalComments is null.
                var result = new InvoiceViewModel
                {
                    Id = i.Id,
                    Code = i.Code,
                    Comment = i.InternalComments?.Select(c => c.Text).Aggregate(string.Empty, (c, c1) => c + c1) ??
                              string.Empty,
                    InvoiceComment = i.InvoiceComment,
                    Orders = new BilledItemsManager(i.BilledEntities).Get(),
                    Transactions = transactionItemManager.Get(i.Id),
                    Balance = i.Balance(),
                    SecretCode = i.SecretCode,
                    BilledDate = i.Date.ToLocalTime().ToShortDateString(),
                    Status = i.Status,
                    StatusFormatted = i.Status.ToString(),
                    LetterLever = GetLevelLetter(i.Date)
                };
                return result;
            }).ToList();
        }

        public IList ToList()
        {
            return (IList)_items;
        }
        /// <summary>
        /// select letter that should be show in document.
        /// </summary>
        public static int GetLevelLetter(DateTime date)
        {
            // The ranges are tested in order and the first match wins; T is today's midnight. A
            // date from T-60d to T-30d gives 3, and from T-90d to the last second of T-61d gives
            // 4. From 1800 to the last second of T-91d gives 5, and after T-30d up to exactly T-1d
            // gives 2. Anything else gives 1, for example today, a future date, yesterday after
            // 00:00 or a date before 1800.
            if (date >= DateTime.Today.Subtract(new TimeSpan(60, 0, 0, 0)))
            {
                if (date <= DateTime.Today.Subtract(new TimeSpan(30, 0, 0, 0)))
                {
                    return 3;
                }
            }
            if (date >= DateTime.Today.Subtract(new TimeSpan(90, 0, 0, 0)))
            {
                if (date <= DateTime.Today.Subtract(new TimeSpan(61, 0, 0, 0)).Add(new TimeSpan(0, 23, 59, 59)))
                {
                    return 4;
                }
            }
            if (date >= new DateTime(1800, 1, 1))
            {
                if (date <= DateTime.Today.Subtract(new TimeSpan(91, 0, 0, 0)).Add(new TimeSpan(0, 23, 59, 59)))
                {
                    return 5;
                }
            }
            if (date >= DateTime.Today.Subtract(new TimeSpan(30, 0, 0, 0)))
            {
                if (date <= DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0)))
                {
                    return 2;
                }
            }
            return 1;
        }
    }
}
