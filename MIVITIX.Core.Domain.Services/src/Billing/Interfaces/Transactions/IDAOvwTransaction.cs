/*
 * Declares data access over the vwTransactions view. It provides a projection to search DTOs,
 * factory methods that each return an expression predicate over the view for import mode, remark
 * or adjustment codes, their on-hold variants and payment totals, and list reads by codes or ids.
 * Because the predicates are expression trees, callers can combine them into one query before it
 * runs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions
{
    public interface IDAOvwTransaction : IDAO<vwTransactions>
    {
        IQueryable<TransactionSearchDTO> ProjectionTransactionSearch(IQueryable<vwTransactions> query);
        Expression<Func<vwTransactions, bool>> GetTransactionImportModeFilter();
        Expression<Func<vwTransactions, bool>> GetTransactionRemarkCodeFilter(int remarkCodeId);
        Expression<Func<vwTransactions, bool>> GetTransactionAdjusmentCodeFilter(int adjusmentCodeId);
        Expression<Func<vwTransactions, bool>> GetTransactionOnHoldAdjusmentCodeFilter(int adjusmentCodeId);
        Expression<Func<vwTransactions, bool>> GetTransactionOnHoldRemarkCodeFilter(int remarkCodeId);
        Expression<Func<vwTransactions, bool>> GetTransactionsWithPaymentsGreaterThanZero();
        Expression<Func<vwTransactions, bool>> GetTransactionsWithPaymentsEqualToZero();
        List<TransactionSearchDTO> GetTransactionByCode(IEnumerable<string> codes);
        List<TransactionSearchDTO> GetTransactionSearchById(IEnumerable<int> ids);
    }
}
