/*
 * Collects per diem billing transactions from three sources (invoices, payments and adjustments),
 * each read through its own data access object built from the same connection string and
 * configuration. GetAllTransactions merges all three sources into one list.
 * GetRelatedTransactionByType asks only the source that matches the given transaction type for
 * records related to an id. Dispose releases all three data access objects.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments.PerDiem;
using MIVITIX.Core.Domain.Services.Billing.Transactions.Payments.PerDiem;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions
{
    public class TransactionSearchPerDiemService : IDisposable
    {
        private readonly IDAOInvoicePerDiem _daoInvoicePerDiem;
        private readonly IDAOPaymentPerDiem _daoPaymentPerDiem;
        private readonly IDAOAdjustmentPerDiem _daoAdjustmentPerDiem;


        public TransactionSearchPerDiemService(string connectionString, SqlConfiguration configuration)
        {
            this._daoInvoicePerDiem = new DAOInvoicePerDiem(connectionString, configuration);
            this._daoPaymentPerDiem = new DAOPaymentPerDiem(connectionString, configuration);
            this._daoAdjustmentPerDiem = new DAOAdjustmentPerDiem(connectionString, configuration);
        }

        public void Dispose()
        {
            _daoInvoicePerDiem?.Dispose();
            _daoPaymentPerDiem?.Dispose();
            _daoAdjustmentPerDiem?.Dispose();
        }

        /// <summary>
        /// Each call reads all three sources in full.
        /// </summary>
        public IList<TransactionSearchPerDiemDTO> GetAllTransactions()
        {
            List<TransactionSearchPerDiemDTO> transactions = new List<TransactionSearchPerDiemDTO>();

            // Rows are appended in a fixed order, invoices first, then payments, then adjustments,
            // with no sorting or deduplication across sources.
            transactions.AddRange(this._daoInvoicePerDiem.GetAllInvoices());
            transactions.AddRange(this._daoPaymentPerDiem.GetAllPayments());
            transactions.AddRange(this._daoAdjustmentPerDiem.GetAllAdjustments());
            
            return transactions;
        }

        public IList<TransactionSearchPerDiemDTO> GetRelatedTransactionByType(int transactionId, BillingTransactionTypePerDiem type)
        {
            var transactions = new List<TransactionSearchPerDiemDTO>();

            // The type decides which source interprets transactionId; a value other than Invoice,
            // Payment or Adjustment matches no case and returns an empty list.
            switch (type)
            {
                case BillingTransactionTypePerDiem.Invoice:
                    transactions.AddRange(_daoInvoicePerDiem.GetRelatedTransactionsById(transactionId));
                    break;
                case BillingTransactionTypePerDiem.Payment:
                    transactions.AddRange(_daoPaymentPerDiem.GetRelatedTransactionsById(transactionId));
                    break;
                case BillingTransactionTypePerDiem.Adjustment:
                    transactions.AddRange(_daoAdjustmentPerDiem.GetRelatedTransactionsById(transactionId));
                    break;
            }

            return transactions; 
        }
    }
}
