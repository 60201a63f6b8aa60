/*
 * Declares data access for billing transactions over BillingTransaction. Reads come back as
 * IQueryable projections to TransactionDTO and TransactionSearchDTO, or as id lists tied to an
 * order, an invoice or a transaction. Writes attach, detach or replace cases and documents, clear
 * pending-review and on-hold state by invoice, and set an on-hold flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;


namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions
{
    public interface IDAOTransaction : IDAO<BillingTransaction>
    {
	    /// <summary>
	    /// Both accepts and returns IQueryable, so a caller's filters and the projection can be
	    /// combined before anything is enumerated.
	    /// </summary>
	    IQueryable<TransactionSearchDTO> ProjectionTransactionSearch(IQueryable<BillingTransaction> query);
        IQueryable<TransactionDTO> GetAllTransactions();
        TransactionDTO GetByIdTransaction(int id);
        IQueryable<TransactionDTO> GetActiveTransactions();
        IQueryable<TransactionSearchDTO> GetAllTransactionSearch();
        IQueryable<TransactionSearchDTO> GetActiveTransactionSearch();
        IList<TransactionDocumentDTO> GetTransactionDocuments(int id);
        IList<TransactionCaseDTO> GetTransactionCases(int id);
        BillingCreditType GetCreditType(int creditId);
        int? GetRelatedOrderByTransactionId(int transactionId);
        IList<int> GetTransactionsByOrder(int orderId);
        IList<int> GetRelatedTransactionsByInvoice(int invoiceId);
        IEnumerable<int> GetBillingTrail(int transactionId);

        /// <summary>
        /// Add and Remove take lists on both sides, case or document ids and transaction ids,
        /// whereas the Update variants further down take a single transaction id.
        /// </summary>
        void AddCasesToTransaction(IList<int> caseIds, IList<int> transationIds);
        void AddDocumentToTransaction(IList<int> documentIds, IList<int> transationIds);
        void RemoveCasesFromTransaction(IList<int> caseIds, IList<int> transactionIds);
        void RemoveDocumentFromTransaction(IList<int> documentIds, IList<int> transactionIds);
        void RemovePaymentsPendingReview(IEnumerable<int> invoiceIds);
        void RemoveTransactionOnHold(IEnumerable<int> invoiceIds);
        /// <summary>
        /// onHold defaults to true, so a call that passes only ids passes true.
        /// </summary>
        void UpdateOnHoldTransaction(IEnumerable<int> ids, bool onHold = true);

        void UpdateDocumentFromTransaction(IList<int> documentIds, int transationId);
        void UpdateCasesFromTransaction(IList<int> caseIds, int transationId);

        /// <summary>
        /// transactions is passed by ref, so the implementation may replace the caller's list
        /// reference as well as change its items.
        /// </summary>
        void CalculateCodeMemory(ref List<BillingTransaction> transactions, DateTime dateParam);
        /// <summary>
        /// Returns object, so callers must cast the result to the type they expect.
        /// </summary>
        object CalculateCodeFromSp(int id, BillingTransactionType transactionType);
    }
}
