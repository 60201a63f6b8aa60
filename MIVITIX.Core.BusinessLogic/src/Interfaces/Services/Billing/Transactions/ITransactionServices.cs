/*
 * Disposable contract with two lookups by transaction code strings. One returns
 * TransactionSearchDTO items and the other returns only int ids; both return concrete lists.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions
{
    public interface ITransactionServices : IDisposable
    {
        List<TransactionSearchDTO> GetTransactionByCode(IEnumerable<string> codes);
        List<int> GetTransactionIdsByCode(IEnumerable<string> codes);
    }
}
