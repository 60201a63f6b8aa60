/*
 * Reads and updates billing invoices through the repositories of a shared EF unit of work held in
 * `_context`. Queries return either id lists or `InvoiceDTO` rows, and most DTO rows are shaped by
 * `Projection`. The charge lookups and several updates pass large id lists through `Split(1000)`
 * and run one query per resulting group. Changes made to loaded entities are saved by
 * `_context.BulkCommit()`, while `UpdateStatus` writes its change through a set-based query
 * update.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public class DAOInvoice : DAO<BillingInvoice>, IDAOInvoice
    {
        /// <summary>
        /// Lets the base `DAO` build its own context from a connection string and SQL
        /// configuration.
        /// </summary>
        public DAOInvoice(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Uses a unit of work supplied by the caller, so this DAO can share that context and its
        /// commits with other DAOs.
        /// </summary>
        public DAOInvoice(EfUnitOfWork context)
            : base(context)
        {
        }

        /// <summary>
        /// Maps each invoice to a DTO inside the query, so the database only selects the listed
        /// columns. `BillTo` is chosen by precedence: a bill type id gives LAB, else a client id
        /// gives CLIENT, else PATIENT. For example, an invoice with no bill type id and client id 7
        /// maps to CLIENT. An invoice with both a bill type id and a client id maps to LAB.
        /// </summary>
        public IQueryable<InvoiceDTO> Projection(IQueryable<BillingInvoice> query)
        {
            return query.Select(x => new InvoiceDTO()
            {
                Id = x.Id,
                Code = x.Code,
                Type = x.TransactionType,
                Date = x.Date,
                Amount = x.Amount,
                ParentTransactionId = x.ParentTransactionId,
                BillTo = x.TransactionBillTypeId.HasValue
                        ? BillingType.LAB
                        : x.TransactionClientId.HasValue
                        ? BillingType.CLIENT
                        : BillingType.PATIENT,
                BillTypeId = x.TransactionBillTypeId,
                PayerId = x.TransactionPayerId,
                ClientId = x.TransactionClientId,
                PatientId = x.TransactionPatientId,
                Status = x.Status,
                Active = x.Active
            });
        }

        public IEnumerable<InvoiceDTO> GetAllInvoices()
        {
            return Projection(_context.GetRepository<BillingInvoice>().GetAll(true));
        }

        /// <inheritdoc />
        public IEnumerable<InvoiceDTO> GetInvoicesById(IEnumerable<int> invoiceIds)
        {
            return Projection(_context.GetRepository<BillingInvoice>().GetById(invoiceIds));
        }

        /// <inheritdoc />
        public IEnumerable<InvoiceDTO> GetInvoicesByStatus(BillingInvoiceStatus status, bool except = false)
        {
            // With `except` true the filter is inverted, so the result holds every invoice whose
            // status differs from `status`.
            if (!except)
                return Projection(_context.GetRepository<BillingInvoice>().GetAll().Where(x => x.Status == status));
            else
                return Projection(_context.GetRepository<BillingInvoice>().GetAll().Where(x => x.Status != status));
        }

        public IEnumerable<int> GetOrderByInvoiceIds(IEnumerable<int> invoiceIds)
        {
            // Flattens the orders of all matching invoices into one list, which is loaded at once.
            // An order linked to two requested invoices appears twice.
            return _context.GetRepository<BillingInvoice>().GetAll(true).Where(x => invoiceIds.Contains(x.Id))
                                    .SelectMany(x => x.Orders)
                                    .Select(x => x.Id)
                                    .ToList();
        }

        /// <inheritdoc />
        public IEnumerable<int> GetChargesByInvoiceIds(IEnumerable<int> invoiceIds)
        {
            // Queries each group of ids returned by `Split` separately, so the number of values in
            // each `Contains` list stays bounded. The result is lazy, and its queries run when the
            // caller enumerates it.
            return invoiceIds.Split(1000).SelectMany(chunkIds =>
                 _context.GetRepository<BillingInvoiceData>().GetAll(true).Where(x => chunkIds.Contains(x.InvoiceId))
                                       .Select(x => x.ChargeId));
        }

        /// <inheritdoc />
        public IEnumerable<int> GetChargesToRebillByInvoiceIds(IEnumerable<int> invoiceIds)
        {
            // Keeps only invoice lines whose charge is INVOICED or BILLED. Charges in any other
            // status are left out.
            return invoiceIds.Split(1000).SelectMany(chunkIds =>
                _context.GetRepository<BillingInvoiceData>().GetAll(true)
                .Where(x => chunkIds.Contains(x.InvoiceId))
                .Where(x => x.Charge.Status == Shared.Enums.MasterFiles.BillingChargeStatus.INVOICED || x.Charge.Status == Shared.Enums.MasterFiles.BillingChargeStatus.BILLED)
                .Select(x => x.ChargeId));
        }

        /// <inheritdoc />
        public IEnumerable<int> GetChargesToRebillPatientResponsability(IEnumerable<int> invoiceIds)
        {
            // Uses the same filter as `GetChargesToRebillByInvoiceIds`: lines of the given
            // invoices whose charge is INVOICED or BILLED.
            return invoiceIds.Split(1000).SelectMany(chunkIds =>
                _context.GetRepository<BillingInvoiceData>().GetAll(true)
                .Where(x => chunkIds.Contains(x.InvoiceId))
                .Where(x => x.Charge.Status == Shared.Enums.MasterFiles.BillingChargeStatus.INVOICED || x.Charge.Status == Shared.Enums.MasterFiles.BillingChargeStatus.BILLED)
                .Select(x => x.ChargeId));
        }

        public IEnumerable<int> GetClientByInvoiceIds(IEnumerable<int> invoiceIds)
        {
            // Skips invoices without a client. The result is not made distinct, so invoices that
            // share a client repeat that client id.
            return _context.GetRepository<BillingInvoice>()
                .GetById(invoiceIds)
                .Where(x => x.TransactionClientId != null)
                .Select(x => x.TransactionClientId.Value);
        }

        /// <inheritdoc />
        public IEnumerable<InvoiceDTO> GetInvoicesByOrder(int orderId)
        {
            // Fills only `Id` and `Status`, so the other DTO fields keep their default values.
            return _context.GetRepository<BillingInvoice>().GetAll()
                .Where(x => x.Orders.Select(y => y.Id).Contains(orderId))
                .Select(x => new InvoiceDTO()
                {
                    Id = x.Id,
                    Status = x.Status
                });
        }

        /// <inheritdoc />
        public IEnumerable<InvoiceDTO> GetInvoicesByOrderIds(IEnumerable<int> orderIds)
        {
            // `Orders` holds every order linked to a matching invoice, not just the ids that were
            // requested.
            return _context.GetRepository<BillingInvoice>().GetAll()
                .Where(x => x.Orders.Any(o => orderIds.Contains(o.Id)))
                .Select(x => new InvoiceDTO()
                {
                    Id = x.Id,
                    Orders = x.Orders.Select(o => o.Id),
                    Status = x.Status
                });
        }

        /// <inheritdoc />
        public void UpdateStatus(IEnumerable<int> invoiceIds, BillingInvoiceStatus status)
        {
            foreach (var chunkIds in invoiceIds.Split(1000))
            {
                // Issues the status change as a set-based update over the matching rows without
                // loading the invoices, and does it once per id group.
                _context.GetRepository<BillingInvoice>()
                       .GetAll()
                       .Where(i => chunkIds.Contains(i.Id))
                       .UpdateFromQuery(i => new BillingInvoice() { Status = status });
            }
        }

        /// <inheritdoc />
        public void UpdateStatusChargesToPaid(IEnumerable<int> ids)
        {
            // Loads the charge ids first with `ToList`, so the loop below is not running against
            // an open invoice query.
            var chargeIds = _context.GetRepository<BillingInvoice>().GetAll().Where(t => ids.Contains(t.Id)).SelectMany(t => t.InvoiceData).Select(t => t.ChargeId).ToList();
            foreach (var cids in chargeIds.Split(1000))
            {
                // Sets every charge on these invoices to BILLED, then commits once per group of
                // ids.
                foreach (var charge in _context.GetRepository<Charge>().GetById(cids))
                {
                    charge.Status = Shared.Enums.MasterFiles.BillingChargeStatus.BILLED;
                }

                _context.BulkCommit();
            }
        }

        /// <inheritdoc />
        public void UpdateStatusChargesToPending(IEnumerable<int> ids)
        {
            var chargeIds = _context.GetRepository<BillingInvoice>().GetAll().Where(t => ids.Contains(t.Id)).SelectMany(t => t.InvoiceData).Select(t => t.ChargeId).ToList();
            foreach (var cids in chargeIds.Split(1000))
            {
                // Sets every charge on these invoices back to PENDING, with one commit per group.
                foreach (var charge in _context.GetRepository<Charge>().GetById(cids))
                {
                    charge.Status = Shared.Enums.MasterFiles.BillingChargeStatus.PENDING;
                }

                _context.BulkCommit();
            }
        }

        public void UpdateSendingStatus(IEnumerable<int> invoiceIds, BillingSendingStatus status)
        {
            // This is lazy, so each group is loaded while the `foreach` below enumerates it. All
            // changes are kept until the single commit at the end.
            var invoices = invoiceIds
                .Split(1000)
                .SelectMany(chunkIds => _context.GetRepository<BillingInvoice>().GetById(chunkIds));
            foreach (var invoice in invoices)
            {
                invoice.SendingStatus = status;
            }

            _context.BulkCommit();
        }

        /// <inheritdoc />
        public IEnumerable<int> FilterByBillTo(IEnumerable<int> invoiceIds, BillingType billTo)
        {
            // Checks only the id field that belongs to the requested target. An invoice with both
            // a bill type id and a client id therefore passes both the LAB and CLIENT filters,
            // although `Projection` reports it as LAB.
            switch (billTo)
            {
                case BillingType.LAB:
                    return _context.GetRepository<BillingInvoice>().GetById(invoiceIds)
                                   .Where(x => x.TransactionBillTypeId != null)
                                   .Select(x => x.Id);

                case BillingType.CLIENT:
                    return _context.GetRepository<BillingInvoice>().GetById(invoiceIds)
                                   .Where(x => x.TransactionClientId != null)
                                   .Select(x => x.Id);

                case BillingType.PATIENT:
                    return _context.GetRepository<BillingInvoice>().GetById(invoiceIds)
                                   .Where(x => x.TransactionPatientId != null)
                                   .Select(x => x.Id);

                // Any other `BillingType` value returns no ids.
                default: return Enumerable.Empty<int>();
            }
        }

        /// <inheritdoc />
        public IEnumerable<int> FilterByStatus(IEnumerable<int> invoiceIds, IEnumerable<BillingInvoiceStatus> statusList)
        {
            // Uses the inherited `GetById` and keeps the ids of invoices whose status is in
            // `statusList`. An empty list returns nothing.
            return GetById(invoiceIds).Where(x => statusList.Contains(x.Status)).Select(x => x.Id);
        }

        public void UpdateReportComments(IEnumerable<int> ids, string reportComment)
        {
            // Writes the same comment to every invoice found and saves them with one commit.
            var invoices = GetById(ids);
            foreach (var invoice in invoices)
            {
                invoice.ReportComment = reportComment;
            }

            _context.BulkCommit();
        }

        public string GetInvoiceReportComment(int id)
        {
            // Reads the comment from the invoice loaded by the inherited single-id `GetById`.
            var invoice = GetById(id);
            return invoice.ReportComment;
        }
    }
}
