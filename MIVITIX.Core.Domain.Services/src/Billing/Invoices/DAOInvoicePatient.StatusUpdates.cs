/*
 * Sets status fields on batches of patient invoices and projects billing invoices into invoice
 * DTOs. Each update method loads the invoices for the given ids, changes one field on each,
 * registers each with the shared context, and then saves all of them with a single bulk commit.
 * Projection returns an IQueryable, so callers can keep composing the query before it runs.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Collections.Generic;
using System;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoicePatient : DAO<BillingInvoicePatient>, IDAOInvoicePatient
    {
        public void UpdateStatus(IEnumerable<int> invoiceIds, BillingInvoiceStatus status)
        {
            var invoices = GetById(invoiceIds);
            foreach (var i in invoices)
            {
                i.Status = status;

                _context.Update(i);
            }

            // The commit comes after the loop, so all changed invoices are saved in one call
            // rather than one per invoice.
            _context.BulkCommit();
        }

        public void UpdateCollectionLetter(IEnumerable<int> invoiceIds, BillingCollectionLetterLevel level)
        {
            var invoices = GetById(invoiceIds);
            foreach (var i in invoices)
            {
                // Passing None, or an invoice whose level is still Open, replaces the level
                // outright. Otherwise the new level is OR-ed into the existing flags, so levels
                // already reached are kept.
                i.CollectionLetterLevel = (level == BillingCollectionLetterLevel.None || i.CollectionLetterLevel == BillingCollectionLetterLevel.Open) ? level : i.CollectionLetterLevel | level;
                _context.Update(i);
            }

            _context.BulkCommit();
        }

        public void UpdateCollectionLetterSendingStatus(IEnumerable<int> invoiceIds, BillingSendingStatus status)
        {
            var invoices = GetById(invoiceIds);
            foreach (var i in invoices)
            {
                i.CollectionLetterSendingStatus = status;
                _context.Update(i);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// BillTo is Account when a bill type id is set, even if a client id is also set; it is
        /// Client only when there is a client id but no bill type id, and Patient when neither is
        /// set.
        /// </summary>
        public IQueryable<InvoiceDTO> Projection(IQueryable<BillingInvoice> query) =>
            query
            .Select(x =>
                        new InvoiceDTO
                        {
                            Id = x.Id,
                            Code = x.Code,
                            Type = x.TransactionType,
                            Date = x.Date,
                            Amount = x.Amount,
                            ParentTransactionId = x.ParentTransactionId,
                            BillTo = x.TransactionBillTypeId.HasValue ? BillingType.Account : x.TransactionClientId.HasValue ? BillingType.Client : BillingType.Patient,
                            BillTypeId = x.TransactionBillTypeId,
                            PayerId = x.TransactionPayerId,
                            ClientId = x.TransactionClientId,
                            PatientId = x.TransactionPatientId,
                            Status = x.Status,
                            Active = x.Active
                        }
                    );
    }
}
