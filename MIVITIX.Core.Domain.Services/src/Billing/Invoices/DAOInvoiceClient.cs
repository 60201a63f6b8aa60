/*
 * Reads data for client invoices through a shared data context. The connection-string constructor
 * gives each instance its own helpers for additional fees, transactions and invoices on the same
 * connection and configuration. The unit-of-work constructor leaves those helpers unset.
 * GetOrderIdsBy maps one invoice id to the ids of its orders.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Services.Billing.Transactions;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
   public partial class DAOInvoiceClient : DAO<BillingInvoiceClient>, IDAOInvoiceClient
   {
      #region Declarations

      /// <summary>
      /// Only the connection-string constructor assigns these three helpers, so they are null when
      /// built from a unit of work.
      /// </summary>
      private readonly IDAOAditionalFee _daoAditionalFee;
      private readonly IDAOTransaction _daoTransaction;
      private readonly IDAOInvoice _daoInvoice;

      #endregion

      #region Constructors

      public DAOInvoiceClient(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
      {
         _daoAditionalFee = new DAOAditionalFee(connectionString, configuration);
         _daoTransaction = new DAOTransaction(connectionString, configuration);
         _daoInvoice = new DAOInvoice(connectionString, configuration);
      }

      public DAOInvoiceClient(EfUnitOfWork context) : base(context)
      {
      }

      #endregion

      #region IDAOInvoiceClient

      public IEnumerable<int> GetOrderIdsBy(int invoiceId)
      {
         // Matching by primary key gives at most one invoice, and SelectMany flattens its Orders.
         // An invoice 7 with orders 3 and 9 yields 3 and 9. An unknown id yields an empty
         // sequence.
         var query = _context.GetRepository<BillingInvoiceClient>().GetAll(false)
            .Where(x => x.Id == invoiceId)
            .SelectMany(t => t.Orders)
            .Select(t => t.Id);

         // LINQ defers execution, so the query runs each time the caller enumerates the result.
         return query;
      }

      #endregion
   }
}
