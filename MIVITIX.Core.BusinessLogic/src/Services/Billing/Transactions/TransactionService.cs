/*
 * Reads and updates billing transactions through two data access objects built from the same
 * connection string and configuration. One works on the transaction entity and the other on the
 * vwTransactions view. The filtered getters return IQueryable queries with fixed hold-criteria and
 * type rules, so callers can add further conditions before anything runs. Projection and filter
 * getters hand out delegates and expressions from the data access objects for callers to apply to
 * their own queries. Other methods pass case links, document links, hold state and id lookups
 * straight to the transaction data access object. Only that object is disposed in Dispose.
 */
#region Using Directives

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

#endregion Using Directives

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions
{
    public class TransactionService : ITransactionService
    {
        #region Private Properties

        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IDAOTransaction _dao;
        private readonly IDAOvwTransaction _daoVw;

        #endregion Private Properties

        #region Public Constructors

        public TransactionService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _dao = new DAOTransaction(connectionString, configuration);
            _daoVw = new DAOvwTransaction(connectionString, configuration);
        }

        #endregion Public Constructors

        public IQueryable<vwTransactions> GetAllVwValid()
        {
            // A row is kept when its hold criteria is Initial, or when it is OnHoldCharge and its
            // type is Charge; InvoiceCharge rows are always dropped. For example, an Initial
            // Payment is kept, an OnHoldCharge Credit is dropped and an Initial InvoiceCharge is
            // dropped.
            return this._daoVw.GetAll(false).Where(t => ((t.HoldCriteria == BillingHoldCriteria.Initial) || (t.HoldCriteria == BillingHoldCriteria.OnHoldCharge && t.Type == BillingTransactionType.Charge)) && t.Type != BillingTransactionType.InvoiceCharge);
        }

        public IQueryable<vwTransactions> GetAllVwInvoiceOnHold()
        {
            // Keeps Source-held rows whose invoice status is either null or Review; rows with any
            // other invoice status are left out.
            return this._daoVw.GetAll(false).Where(t => t.HoldCriteria == BillingHoldCriteria.Source &&
            (t.InvoiceStatus == null || t.InvoiceStatus == BillingInvoiceStatus.Review));
        }

        public IQueryable<Domain.Data.Entities.Billing.Transactions.BillingTransaction> GetAllInvoiceOnHold()
        { 
            // Reads Status through a cast to BillingInvoice and keeps Source-held rows whose
            // status is Review or Pending. Unlike the view query above, a Pending status qualifies
            // here and a null invoice status is not tested.
            return this._dao.GetAll(false).Where(t => t.HoldCriteria == BillingHoldCriteria.Source &&
            ((t as Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoice).Status  == Shared.Enums.Transactions.BillingInvoiceStatus.Review ||
            (t as Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoice).Status == Shared.Enums.Transactions.BillingInvoiceStatus.Pending));
        }

        public IQueryable<Domain.Data.Entities.Billing.Transactions.BillingTransaction> GetAllValid()
        {
            // Drops InvoiceCharge, OnHoldCredit and OnHoldValidateDebit rows, and drops
            // OnHoldCharge rows unless their type is Charge. Every other hold criteria passes, so
            // this set is wider than GetAllVwValid. For example, a Source-held Payment is kept
            // here but dropped there.
            return this._dao.GetAll(false).Where(t => (t.HoldCriteria != BillingHoldCriteria.OnHoldCharge || (t.HoldCriteria == BillingHoldCriteria.OnHoldCharge && t.TransactionType == BillingTransactionType.Charge)) && t.TransactionType != BillingTransactionType.InvoiceCharge && t.HoldCriteria != BillingHoldCriteria.OnHoldCredit && t.HoldCriteria != BillingHoldCriteria.OnHoldValidateDebit);
        }

        /// <summary>
        /// No filter at all, so invoice charges and rows in every hold state are included.
        /// </summary>
        public IQueryable<Domain.Data.Entities.Billing.Transactions.BillingTransaction> GetAllDomain()
        {
            return this._dao.GetAll(false);
        }  

        public IQueryable<TransactionDTO> GetAll()
        {
            return this._dao.GetAllTransactions();
        }

        public IQueryable<TransactionDTO> GetActives()
        {
            return this._dao.GetActiveTransactions();
        }

        /// <summary>
        /// The view DAO's projection of vwTransactions rows to TransactionSearchDTO, for grids that
        /// bind their own vwTransactions query.
        /// </summary>
        public Func<IQueryable<vwTransactions>, IQueryable<TransactionSearchDTO>> ProjectionFastTransactionSearch()
        {
            return _daoVw.ProjectionTransactionSearch;
        }

        /// <summary>
        /// The transaction DAO's projection of BillingTransaction rows to TransactionSearchDTO, the
        /// table twin of ProjectionFastTransactionSearch.
        /// </summary>
        public Func<IQueryable<Domain.Data.Entities.Billing.Transactions.BillingTransaction>, IQueryable<TransactionSearchDTO>> ProjectionTransactionSearch()
        {
            return _dao.ProjectionTransactionSearch;
        }

        public IQueryable<TransactionSearchDTO> GetAllTransactionSearch()
        {
            return this._dao.GetAllTransactionSearch();
        }

        /// <summary>
        /// The trail comes back as transaction ids only, in whatever order the data access object
        /// returns them.
        /// </summary>
        public IEnumerable<int> GetBillingTrail(int transactionId)
        {
            return this._dao.GetBillingTrail(transactionId);
        }

        public BillingCreditType GetCreditType(int creditId)
        {
            return _dao.GetCreditType(creditId);
        }

        public int? GetRelatedOrderByTransactionId(int transactionId)
        {
            return this._dao.GetRelatedOrderByTransactionId(transactionId);
        }

        public IList<int> GetTransactionsByOrder(int orderId)
        {
            return this._dao.GetTransactionsByOrder(orderId);
        }

        public IList<int> GetRelatedTransactionsByInvoice(int invoiceId)
        {
            return this._dao.GetRelatedTransactionsByInvoice(invoiceId);
        }

        public void Dispose()
        {
            this._dao.Dispose();
        }

        public void UpdateOnHoldInvoiceTransaction(IEnumerable<int> invocesIds, bool onHold = true)
        {
            // Collects the ids of active transactions that have a patient, whose parent is one of
            // the given invoices and whose hold criteria is Source. The invoice ids are then
            // appended, so the invoices and those children change hold state together in one call.
            // For example, invoice 10 with Source-held children 11 and 12 gives [11, 12, 10].
            // invocesIds is read both inside the query and by AddRange.
            var transactionIds = this._dao.GetActives().Where(t => t.TransactionPatientId != null && invocesIds.Contains(t.ParentTransactionId.Value) && t.HoldCriteria == BillingHoldCriteria.Source).Select(t=> t.Id).ToList();

            transactionIds.AddRange(invocesIds);

            this._dao.UpdateOnHoldTransaction(transactionIds, onHold);
        }

        public void RemovePaymentsPendingReview(IEnumerable<int> invoiceIds)
        {
            this._dao.RemovePaymentsPendingReview(invoiceIds);
        }

        public void RemoveTransactionOnHold(IEnumerable<int> invoiceIds)
        {
            this._dao.RemoveTransactionOnHold(invoiceIds);
        }

        public void AddCasesToTransaction(IList<int> caseIds, IList<int> transactionIds)
        {
            this._dao.AddCasesToTransaction(caseIds, transactionIds);
        }

        public void RemoveCasesFromTransaction(IList<int> caseIds, IList<int> transactionIds)
        {
            this._dao.RemoveCasesFromTransaction(caseIds, transactionIds);
        }

        public void UpdateCasesFromTransaction(IList<int> caseIds, int transactionId)
        {
            this._dao.UpdateCasesFromTransaction(caseIds, transactionId);
        }

        public void AddDocumentToTransaction(IList<int> documentIds, IList<int> transactionIds)
        {
            this._dao.AddDocumentToTransaction(documentIds, transactionIds);
        }

        public void RemoveDocumentFromTransaction(IList<int> documentIds, IList<int> transactionIds)
        {
            this._dao.RemoveDocumentFromTransaction(documentIds, transactionIds);
        }

        public void UpdateDocumentFromTransaction(IList<int> documentIds, int transactionId)
        {
            this._dao.UpdateDocumentFromTransaction(documentIds, transactionId);
        }

        public IList<TransactionDocumentDTO> GetTransactionDocuments(int id)
        {
            return this._dao.GetTransactionDocuments(id);
        }

        public IList<TransactionCaseDTO> GetTransactionCases(int id)
        {
            return this._dao.GetTransactionCases(id);
        }

        /// <summary>
        /// These filter getters return predicates, not results, so a caller can combine several of
        /// them in Where clauses on one vwTransactions query before it runs.
        /// </summary>
        public Expression<Func<vwTransactions, bool>> GetTransactionImportModeFilter()
        {
            return _daoVw.GetTransactionImportModeFilter();
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionRemarkCodeFilter(int remarkCodeId)
        {
            return _daoVw.GetTransactionRemarkCodeFilter(remarkCodeId);
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionAdjusmentCodeFilter(int adjusmentCodeId)
        {
            return _daoVw.GetTransactionAdjusmentCodeFilter(adjusmentCodeId);
        }

        /// <summary>
        /// This and the next method mirror the remark-code and adjustment-code filters above, but
        /// through the data access object's on-hold variants; they take the same kind of id.
        /// </summary>
        public Expression<Func<vwTransactions, bool>> GetTransactionOnHoldRemarkCodeFilter(int remarkCodeId)
        {
            return _daoVw.GetTransactionOnHoldRemarkCodeFilter(remarkCodeId);
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionOnHoldAdjusmentCodeFilter(int adjusmentCodeId)
        {
            return _daoVw.GetTransactionOnHoldAdjusmentCodeFilter(adjusmentCodeId);
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionsWithPaymentsGreaterThanZero()
        {
            return _daoVw.GetTransactionsWithPaymentsGreaterThanZero();
        }

        public Expression<Func<vwTransactions, bool>> GetTransactionsWithPaymentsEqualToZero()
        {
            return _daoVw.GetTransactionsWithPaymentsEqualToZero();
        }
        /// <summary>
        /// Unlike the query getters above, these two return lists that are already loaded; the id
        /// lookup calls the data access object's GetTransactionSearchById.
        /// </summary>
        public List<TransactionSearchDTO> GetTransactionByCode(IEnumerable<string> codes)
        {
            return this._daoVw.GetTransactionByCode(codes);
        }
        public List<TransactionSearchDTO> GetTransactionById(IEnumerable<int> ids)
        {
            return this._daoVw.GetTransactionSearchById(ids);
        }
    }
}
