/*
 * Query-building contract over the vwTransactions view. Two methods return base IQueryables, and
 * several return Expression predicates that callers pass to Where. Because the predicates are
 * expression trees, a LINQ provider can translate them instead of running them in memory. One
 * method returns a projection to TransactionSearchDTO, and two list reads look up transactions by
 * code strings or ids.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions
{
    public interface ITransactionService : IService<TransactionDTO>, IDisposable
    {
        IQueryable<vwTransactions> GetAllVwValid();
        /// <summary>
        /// Returns a plain function, not an expression, so callers apply it to a query that is
        /// already filtered, as in projection(query).
        /// </summary>
        Func<IQueryable<vwTransactions>, IQueryable<TransactionSearchDTO>> ProjectionFastTransactionSearch();
        Expression<Func<vwTransactions, bool>> GetTransactionImportModeFilter();
        IQueryable<vwTransactions> GetAllVwInvoiceOnHold();
        Expression<Func<vwTransactions, bool>> GetTransactionRemarkCodeFilter(int remarkCodeId);
        Expression<Func<vwTransactions, bool>> GetTransactionAdjusmentCodeFilter(int adjusmentCodeId);
        Expression<Func<vwTransactions, bool>> GetTransactionOnHoldRemarkCodeFilter(int remarkCodeId);
        Expression<Func<vwTransactions, bool>> GetTransactionOnHoldAdjusmentCodeFilter(int adjusmentCodeId);
        Expression<Func<vwTransactions, bool>> GetTransactionsWithPaymentsGreaterThanZero();
        Expression<Func<vwTransactions, bool>> GetTransactionsWithPaymentsEqualToZero();

        List<TransactionSearchDTO> GetTransactionByCode(IEnumerable<string> codes);
        List<TransactionSearchDTO> GetTransactionById(IEnumerable<int> ids);
    }
}
