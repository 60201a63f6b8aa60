/*
 * Returns the ids of orders linked to any billing invoice that has at least one child transaction
 * of type Type3.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        #region Métodos públicos
        public IEnumerable<int> GetOrderPatientResponsability()
        {
            // There is no Distinct, so an order linked to two matching invoices appears twice.
            // ToArray runs the query right away.
            var entity = _context.GetRepository<BillingInvoice>().GetAll()
                .Where(t => t.Children.Any(p => p.TransactionType == BillingTransactionType.Type3))
                .SelectMany(t => t.Orders) 
                   .Select(t => t.Id).ToArray();

            // If no invoice matches, this is an empty array, not null.
            return entity;
        }


        #endregion
    }
}
