/*
 * Looks up client invoices through a generic unit of work rather than a dedicated data access
 * object. A caller can let the service build its own Entity Framework unit of work from a
 * connection string, or pass one in. In both cases Dispose disposes it, so a unit of work passed
 * in is closed together with this service.
 */
#region Using Directives

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using System;
using System.Linq;

#endregion Using Directives

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments
{
    public class PaymentClientServices : IDisposable, IPaymentClientServices
    {
        #region Private Fields

        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IUnitOfWork _context;

        #endregion Private Fields

        #region Public Constructors

        public PaymentClientServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// With this constructor only the unit of work is set; the connection string and
        /// configuration fields stay null.
        /// </summary>
        public PaymentClientServices(IUnitOfWork context)
        {
            _context = context;
        }

        #endregion Public Constructors

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Returns the id of the one client invoice with the given Code and a status of Sent or
        /// PartiallyPaid. With no match, SingleOrDefault gives 0. With more than one match it
        /// throws InvalidOperationException. An invoice with a matching code in any other status
        /// counts as no match.
        /// </summary>
        public int GetInvoiceIdbyCode(string code)
        {
            return _context.GetRepository<BillingInvoiceClient>().GetAll(false)
                    .Where(t => t.Code == code && (t.Status == Shared.Enums.Transactions.BillingInvoiceStatus.Sent || t.Status == Shared.Enums.Transactions.BillingInvoiceStatus.PartiallyPaid))
                    .Select(t => t.Id)
                    .SingleOrDefault();
        }
    }
}
