/*
 * Builds past-due view models from transactions and sorts dates into notice levels. The
 * constructor keeps only plain invoices, casts them to InvoiceOrder, and maps each to its Id,
 * Code, billed orders and price. ToList returns that list. GetLevelLetter is static and uses no
 * instance state; it ranks a date by how many days it lies before today.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Billing;

public class PastdueManager
{
    private readonly IList<PastDueViewModel> _viewModels;

    public PastdueManager(IEnumerable<Transaction> items)
    {
        var invoices = items
            .Where(x => x.TransactionType == TransactionType.Invoice).Cast<InvoiceOrder>();

        var transactionItemManager = new TransactionItemManager(invoices, false);
        _viewModels = invoices.Select(ToViewModel).ToList();
    }

    private static PastDueViewModel ToViewModel(InvoiceOrder invoice)
    {
        return new PastDueViewModel
        {
            Id = invoice.Id,
            Code = invoice.Code,
            Orders = new BilledItemsManager(invoice.BilledEntities).Get(),
            Price = MIVITIX.Core.BusinessLogic.Archive.Invoice.InvoiceManager.Price(invoice)
        };
    }

    public IList ToList()
    {
        return _viewModels as IList;
    }

    public static int GetLevelLetter(DateTime date)
    {
        // Checks run in this order, and the first matching window wins. For example, a date 45
        // days ago returns Level30Days, 75 days ago Level60Days, 120 days ago Level90Days and 10
        // days ago Level1Day.
        if (date >= DateTime.Today.Subtract(new TimeSpan(60, 0, 0, 0)) && date <= DateTime.Today.Subtract(new TimeSpan(30, 0, 0, 0)))
            return (int)InvoiceNoticeLevel.Level30Days;
        if (date >= DateTime.Today.Subtract(new TimeSpan(90, 0, 0, 0)) && date <= DateTime.Today.Subtract(new TimeSpan(61, 0, 0, 0)).Add(new TimeSpan(23, 59, 59)))
            return (int)InvoiceNoticeLevel.Level60Days;
        if (date >= new DateTime(1800, 1, 1) && date <=
            DateTime.Today.Subtract(new TimeSpan(91, 0, 0, 0)).Add(new TimeSpan(23, 59, 59)))
            return (int)InvoiceNoticeLevel.Level90Days;
        if (date >= DateTime.Today.Subtract(new TimeSpan(30, 0, 0, 0)) && date <= DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0)))
            return (int)InvoiceNoticeLevel.Level1Day;
        // Reached by dates from yesterday after midnight onward, including today and future dates,
        // and by dates before 1800.
        return (int)InvoiceNoticeLevel.DueNowDays;
    }
}
