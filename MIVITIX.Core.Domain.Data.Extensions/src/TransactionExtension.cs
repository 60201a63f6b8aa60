using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Interfaces;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class TransactionExtension
    {
        public static ICollection<Transaction> GetTransactions(this ITransactionable self)
        {
            return self.Transactions;
        }

        /// <summary>
        /// Replaces the current collection, even when it is still null.
        /// </summary>
        public static void SetTransactions(this ITransactionable self,
            IList<Transaction> transactions)
        {
            self.Transactions = transactions;
        }

        public static void AddTransactions(this ITransactionable self,
            IList<Transaction> transactions)
        {
            // only Add new transaction
            foreach (var t in transactions.Except(self.Transactions))
                self.Transactions.Add(t);
        }
    }
}
