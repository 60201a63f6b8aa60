/*
 * Reads rows of the vwTransactions view through the base DAO and turns them into two DTO shapes: a
 * short TransactionDTO and a wider TransactionSearchDTO. Each getter picks a base query
 * (GetAll(true), GetActives or GetById) and passes it through one of the two projections, so most
 * results stay unexecuted IQueryable values for callers to extend. The filter methods build
 * subqueries over the invoice, transaction and payment-charge repositories of the shared _context.
 * Each returns a predicate that keeps a view row when its Id is in that subquery, so callers can
 * combine several of them with Where on the queries returned here.
 */
namespace MIVITIX.Core.Domain.Services.Billing.Transactions
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Linq.Expressions;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Data.Views.Billing;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.Transactions;

    /// <summary>
    /// Data access object for <see cref="BillingTransaction"/>.
    /// </summary>
    /// <seealso cref="DAO&lt;MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions&gt;" />
    /// <seealso cref="MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.IDAOvwTransaction" />
    public class DAOvwTransaction : DAO<vwTransactions>, IDAOvwTransaction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DAOvwTransaction" /> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="configuration">The configuration.</param>
        public DAOvwTransaction(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DAOvwTransaction" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public DAOvwTransaction(EfUnitOfWork context)
            : base(context)
        {
        }

        /// <summary>
        /// Transactions the projection.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>IQueryable&lt;TransactionDTO&gt;.</returns>
        public IQueryable<TransactionDTO> Projection(IQueryable<vwTransactions> query)
        {
            // The projection is written inside Select on an IQueryable, so it stays an expression
            // that the query provider can turn into a column list instead of loading whole view
            // rows.
            return query.Select(x => new TransactionDTO
            {
                Id = x.Id,
                Code = x.Code,
                Date = x.Date,
                Type = x.Type,
                Amount = x.Amount,
                Active = x.Active
            });
        }

        public IQueryable<TransactionSearchDTO> ProjectionTransactionSearch(IQueryable<vwTransactions> query)
        {
            // OnHold folds the nullable HoldCriteria into a bool: null gives false, zero gives
            // false, and any other value gives true, so a row with HoldCriteria 3 is on hold.
            return query.Select(x => new TransactionSearchDTO
            {
                Id = x.Id,
                Code = x.Code,
                CreatedDate = x.CreatedDate,
                Type = x.Type,
                Date = x.Date,
                Amount = x.Amount,
                ParentTransactionId = x.ParentTransactionId,
                BillTo = x.BillTo,
                BillTypeId = x.BillTypeId,
                BillType = x.BillType,
                PayerId = x.PayerId,
                Payer = x.Payer,
                ClientId = x.ClientId,
                Client = x.Client,
                PatientId = x.PatientId,
                PatientFirstName = x.PatientFirstName,
                PatientLastName = x.PatientLastName,
                PatientBirthDate = x.PatientBirthDate,
                Order = x.OrderCode,
                InvoiceStatus = x.InvoiceStatus,
                InvoiceSendingStatus = x.InvoiceSendingStatus,
                PaymentMethod = x.PaymentMethod,
                Balance = x.Balance,
                PatientResponsability = x.PatientResponsability,
                Active = x.Active,
                OnHold = x.HoldCriteria != null ? x.HoldCriteria != 0 ? true : false : false,
                OrderId = x.OrderId
            });
        }

        #region Operations

        #region Transaction

        /// <summary>
        /// Gets all transactions.
        /// </summary>
        /// <returns>IQueryable&lt;TransactionDTO&gt;.</returns>
        public IQueryable<TransactionDTO> GetAllTransactions()
        {
            // Nothing runs here; the caller decides when to enumerate the returned query.
            return Projection(GetAll(true));
        }

        /// <summary>
        /// Gets the by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>TransactionDTO.</returns>
        public TransactionDTO GetByIdTransaction(int id)
        {
            // The Id filter is applied to the view before projecting. First throws
            // InvalidOperationException when no row has the given id, instead of returning null.
            return Projection(GetAll(true).Where(x => x.Id == id)).First();
        }

        /// <summary>
        /// Gets the active transactions.
        /// </summary>
        /// <returns>IQueryable&lt;TransactionDTO&gt;.</returns>
        public IQueryable<TransactionDTO> GetActiveTransactions()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// Gets all transactions.
        /// </summary>
        /// <returns>IQueryable&lt;TransactionSearchDTO&gt;.</returns>
        public IQueryable<TransactionSearchDTO> GetAllTransactionSearch()
        {
            return ProjectionTransactionSearch(GetAll(true));
        }

        /// <summary>
        /// Gets the transaction search by identifier.
        /// </summary>
        /// <param name="ids">All transaction to be loaded by ids.</param>
        /// <returns>List&lt;TransactionSearchDTO&gt;.</returns>
        public List<TransactionSearchDTO> GetTransactionSearchById(IEnumerable<int> ids)
        {
            // Unlike the other search getters, this one calls ToList, so the query runs here and
            // the caller gets materialised DTOs.
            return ProjectionTransactionSearch(GetById(ids, false, 1000)).ToList();
        }

        /// <summary>
        /// Gets all active transactions.
        /// </summary>
        /// <returns>IQueryable&lt;TransactionSearchDTO&gt;.</returns>
        public IQueryable<TransactionSearchDTO> GetActiveTransactionSearch()
        {
            return ProjectionTransactionSearch(GetActives());
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionImportModeFilter()
        {
            // Both repositories come from the same _context, so the subqueries below can be
            // composed into one query with the view query that later uses the returned predicate.
            IQueryable<BillingInvoice> invoices = _context.GetRepository<BillingInvoice>().GetAll(false);
            IQueryable<BillingTransaction> transactions = _context.GetRepository<BillingTransaction>().GetAll(false);

            // The group join pairs each invoice with its child transactions, matched where a
            // child's ParentTransactionId equals the invoice Id. DefaultIfEmpty keeps invoices
            // that have no children.
            var query =
                from invoice in invoices
                join t in transactions on invoice.Id equals t.ParentTransactionId
                into innerTransaction
                select new
                {
                    Invoice = invoice,
                    Transactions = innerTransaction.DefaultIfEmpty()
                };

            // An invoice passes when at least one child of type Transactions is held with
            // ImportModeWizard and the invoice is not Paid, NonCollectable or
            // WrittenOffInappropriate. Invoices with no children fail the Any test.
            query = query.Where(x => x.Transactions.Any(d => d.HoldCriteria == BillingHoldCriteria.ImportModeWizard && d.TransactionType == BillingTransactionType.Transactions)
                        && x.Invoice.Status != BillingInvoiceStatus.Paid
                        && x.Invoice.Status != BillingInvoiceStatus.NonCollectable
                        && x.Invoice.Status != BillingInvoiceStatus.WrittenOffInappropriate);

            IQueryable<int> invoiceIds = query.Select(x => x.Invoice.Id);

            // The predicate compares the view row Id with invoice ids, so it matches the invoice
            // row itself. The captured invoiceIds query runs only as part of whatever outer query
            // uses the predicate.
            return t => invoiceIds.Contains(t.Id);
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionOnHoldRemarkCodeFilter(int remarkCodeId)
        {
            // Keeps charges whose payment is held for Voiding and carries the given remark code.
            // The result is the payment's ParentTransactionId, so the filter matches the parent
            // transaction of such a payment, not the payment row.
            IQueryable<int?> query =
                _context.GetRepository<BillingPaymentCharges>().GetAll(false)
                .Where(t => t.BillingPayment.HoldCriteria == BillingHoldCriteria.Voiding
                    && t.RemarkCodes.Any(r => r.Id == remarkCodeId))
                .Select(t => t.BillingPayment.ParentTransactionId);

            return t => query.Contains(t.Id);
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionOnHoldAdjusmentCodeFilter(int adjusmentCodeId)
        {
            // Same as the on-hold remark filter, but the code is matched on AdjustmentCodeId of
            // the adjustment entries rather than on Id.
            IQueryable<int?> query =
                _context.GetRepository<BillingPaymentCharges>().GetAll(false)
                .Where(t => t.BillingPayment.HoldCriteria == BillingHoldCriteria.Voiding
                    && t.AdjustmentCodes.Any(r => r.AdjustmentCodeId == adjusmentCodeId))
                .Select(t => t.BillingPayment.ParentTransactionId);

            return t => query.Contains(t.Id);
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionRemarkCodeFilter(int remarkCodeId)
        {
            // Any hold criteria except ImportModeWizard passes, Voiding included. The payment's
            // own Id is selected, so this matches the payment row in the view, unlike the on-hold
            // variants, which match its parent.
            IQueryable<int> query =
                _context.GetRepository<BillingPaymentCharges>().GetAll(false)
                .Where(t => t.BillingPayment.HoldCriteria != BillingHoldCriteria.ImportModeWizard
                    && t.RemarkCodes.Any(r => r.Id == remarkCodeId))
                .Select(t => t.BillingPayment.Id);

            return t => query.Contains(t.Id);
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionAdjusmentCodeFilter(int adjusmentCodeId)
        {
            // Mirrors the remark filter above, matching adjustment entries by AdjustmentCodeId and
            // returning the payment's own Id.
            IQueryable<int> query =
                _context.GetRepository<BillingPaymentCharges>().GetAll(false)
                .Where(t => t.BillingPayment.HoldCriteria != BillingHoldCriteria.ImportModeWizard
                    && t.AdjustmentCodes.Any(r => r.AdjustmentCodeId == adjusmentCodeId))
                .Select(t => t.BillingPayment.Id);

            return t => query.Contains(t.Id);
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionsWithPaymentsGreaterThanZero()
        {
            // Selects parents that have at least one child of type Transactions, not held with
            // ImportModeWizard, and with Amount above zero. The null check keeps null parent ids
            // out of the list.
            IQueryable<int?> query =
                _context.GetRepository<BillingTransaction>().GetAll(false)
                .Where(t => t.HoldCriteria != BillingHoldCriteria.ImportModeWizard
                        && t.TransactionType == BillingTransactionType.Transactions
                        && t.ParentTransactionId != null
                        && t.Amount > 0)
                .Select(t => t.ParentTransactionId);

            return t => query.Contains(t.Id);
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionsWithPaymentsEqualToZero()
        {
            // This is an existence test per child, not a sum. For example, a parent with children
            // of amounts 0 and 25 matches both this filter and the greater-than-zero one.
            IQueryable<int?> query =
                _context.GetRepository<BillingTransaction>().GetAll(false)
                .Where(t => t.HoldCriteria != BillingHoldCriteria.ImportModeWizard
                        && t.TransactionType == BillingTransactionType.Transactions
                        && t.ParentTransactionId != null
                        && t.Amount == 0)
                .Select(t => t.ParentTransactionId);

            return t => query.Contains(t.Id);
        }

        public List<TransactionSearchDTO> GetTransactionByCode(IEnumerable<string> codes)
        {
            // Codes are matched as suffixes: "123" matches a view Code of "INV-00123". Rows with a
            // null Code are skipped, an empty codes list returns an empty list, and a row matched
            // by several codes still appears once.
            return this.ProjectionTransactionSearch(GetAll(true).Where(x => x.Code != null && codes.Any(code => x.Code.EndsWith(code)))).ToList();
        }

        #endregion

        #endregion
    }
}
