/*
 * Runs the collection-letter cycle for patient invoices. Pending invoices are unpaid or partially
 * paid, unsent and older than 30 days. Sent stores each invoice's age level and marks the batch
 * sent. UpdateCollectionLetterUnsentStatus later resets sent invoices whose age has reached a
 * level not yet recorded. Purge moves settled or cancelled invoices to Blocked, which the sent
 * filter excludes. Levels are measured from today on every call.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;

using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Linq.Expressions;

using Domain.Data.EntityFramework.Services;
using Domain.Data.Extensions;
using Domain.Services.Billing.Invoices;

using DataTransferObjects;
using DataTransferObjects.Billing.Transactions.Invoices;
using Domain.Data.Entities.Billing.Transactions.Invoices;

using Shared.Enums.Transactions;

public class InvoiceCollectionLetterService(string connectionString, SqlConfiguration configuration) : InvoicePatientService(connectionString, configuration)
{
    /// <summary>
    /// Only the 30-day threshold uses this; the 60- and 90-day steps are written out in
    /// CalculateCollectionLetterLevel.
    /// </summary>
    private const int LevelInterval = 30;

    public Func<IQueryable<BillingInvoicePatient>, IQueryable<InvoiceCollectionLetterDTO>> Projection()
    {
        return DAOInvoicePatient.ProjectionCollectionLetter;
    }

    /// <summary>
    /// Blocked is the level Purge assigns, so purged invoices never come back through this filter.
    /// </summary>
    private Expression<Func<BillingInvoicePatient, bool>> CollectionLetterFilter()
    {
        return
            invoice =>
                invoice.CollectionLetterSendingStatus == BillingSendingStatus.Sent
                && invoice.CollectionLetterLevel != BillingCollectionLetterLevel.Warning
                && invoice.CollectionLetterLevel != BillingCollectionLetterLevel.Blocked;
    }

    private Expression<Func<BillingInvoicePatient, bool>> PendingCollectionLetterFilter()
    {
        // The comparison is strict, so an invoice dated exactly 30 days ago is not yet pending.
        DateTime level1Date = DateTime.Today.Subtract(new TimeSpan(LevelInterval, 0, 0, 0));

        return
            invoice =>
                    invoice.TransactionPatient.Active
                    && !invoice.TransactionPatient.Blocked
                    && (invoice.Status == BillingInvoiceStatus.Unpaid || invoice.Status == BillingInvoiceStatus.PartiallyPaid)
                    && invoice.CollectionLetterSendingStatus == BillingSendingStatus.Unsent
                    && invoice.Date < level1Date;
    }

    /// <summary>
    /// Returns the filtered query without running it, so callers can compose further.
    /// </summary>
    public IQueryable<BillingInvoicePatient> GetAllInvoiceCollectionLetterDomain()
    {
        return
            _dao
                .GetAll(true)
                .Where(CollectionLetterFilter());
    }

    public IEnumerable<InvoiceCollectionLetterDTO> GetAllInvoiceCollectionLetter()
    {
        return
            _dao
                .GetAllInvoiceCollectionLetter(CollectionLetterFilter());
    }

    public IQueryable<BillingInvoicePatient> GetAllInvoicePendingCollectionLetterDomain()
    {
        return
            _dao
                .GetAll(true)
                .Where(PendingCollectionLetterFilter());
    }

    public IEnumerable<int> GetAllInvoicePendingCollectionLetter()
    {
        return
            _dao
                .GetAllInvoiceCollectionLetterIds(PendingCollectionLetterFilter());
    }

    /// <summary>
    /// An invoice whose stored level lacks the flag of its current age level is reset so its next
    /// letter can go out. For example, if Level1 does not carry the Level2 flag, a letter stored at
    /// Level1 on a 65-day-old invoice is reset. The codes of the reset invoices are returned.
    /// </summary>
    public IEnumerable<string> UpdateCollectionLetterUnsentStatus(DateTime checkDate)
    {
        IEnumerable<InvoiceCollectionLetterDTO> invoices =
            GetAllInvoiceCollectionLetter();

        IEnumerable<IGrouping<BillingCollectionLetterLevel, InvoiceCollectionLetterDTO>> levelGroups =
            CalculateCollectionLetterLevel(invoices);

        List<InvoiceCollectionLetterDTO> alreadySent = new();
        foreach (IGrouping<BillingCollectionLetterLevel, InvoiceCollectionLetterDTO> group in levelGroups)
        {
            alreadySent
                .AddRange(
                    group
                        .Where(x => !x.CollectionLetterLevel.HasFlag(group.Key)));
        }

        // The returned codes come from the same list, so they match exactly the invoices reset
        // here.
        _dao
            .UpdateCollectionLetterSendingStatus(
                alreadySent
                    .Select(x => x.Id),
                BillingSendingStatus.Unsent);

        return
            alreadySent
                .Select(x => x.Code);
    }

    public void Sent(IEnumerable<InvoiceCollectionLetterDTO> invoices)
    {
        // Invoices under 30 days old fall in Warning and keep their stored level, yet the final
        // update still marks every passed invoice Sent.
        IEnumerable<IGrouping<BillingCollectionLetterLevel, InvoiceCollectionLetterDTO>> levelGroups =
            CalculateCollectionLetterLevel(invoices)
                .Where(x => x.Key != BillingCollectionLetterLevel.Warning);

        foreach (IGrouping<BillingCollectionLetterLevel, InvoiceCollectionLetterDTO> group in levelGroups)
        {
            // One bulk update runs per level, so each invoice gets the level of its group.
            _dao
                .UpdateCollectionLetter(
                    group
                        .Select(x => x.Id),
                    group.Key);
        }

        _dao
            .UpdateCollectionLetterSendingStatus(
                invoices
                    .Select(x => x.Id),
                BillingSendingStatus.Sent);
    }

    /// <summary>
    /// Only the sending status changes and the stored level stays.
    /// </summary>
    public void Unsent(IEnumerable<InvoiceCollectionLetterDTO> invoices)
    {
        _dao
            .UpdateCollectionLetterSendingStatus(
                invoices
                    .Select(x => x.Id),
                BillingSendingStatus.Unsent);
    }

    /// <summary>
    /// Only Paid, Blocked or Cancelled invoices are moved to the Blocked level; all others in the
    /// input are left untouched.
    /// </summary>
    public void Purge(IEnumerable<InvoiceCollectionLetterDTO> invoiceIds)
    {
        IEnumerable<int> invoices =
            invoiceIds
                .Where(x => x.Status == BillingInvoiceStatus.Paid || x.Status == BillingInvoiceStatus.Blocked || x.Status == BillingInvoiceStatus.Cancelled)
                .Select(x => x.Id);

        _dao
            .UpdateCollectionLetter(
                invoices,
                BillingCollectionLetterLevel.Blocked);
    }

    /// <summary>
    /// Older than 90 days gives Level3, older than 60 gives Level2, older than 30 gives Level1, and
    /// anything newer is Warning. For example, a 75-day-old invoice fails the 90-day test and
    /// passes the 60-day one, giving Level2. Exactly 60 days old gives Level1.
    /// </summary>
    private IEnumerable<IGrouping<BillingCollectionLetterLevel, InvoiceCollectionLetterDTO>> CalculateCollectionLetterLevel(IEnumerable<InvoiceCollectionLetterDTO> invoices)
    {
        DateTime level1Date = DateTime.Today.Subtract(new TimeSpan(LevelInterval, 0, 0, 0));
        DateTime level2Date = DateTime.Today.Subtract(new TimeSpan(60, 0, 0, 0));
        DateTime level3Date = DateTime.Today.Subtract(new TimeSpan(90, 0, 0, 0));

        return
            invoices
                .GroupBy(
                    x =>
                        x.Date < level3Date
                            ? BillingCollectionLetterLevel.Level3
                            : x.Date < level2Date
                                ? BillingCollectionLetterLevel.Level2
                                : x.Date < level1Date ? BillingCollectionLetterLevel.Level1 : BillingCollectionLetterLevel.Warning);
    }
}
