/*
 * Finds the id of a patient invoice by its code through a unit of work. The unit of work is either
 * built from a connection string or injected, and Dispose disposes it in both cases.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments
{
    public class PaymentPatientServices : IPaymentPatientServices, IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IUnitOfWork _context;

        public PaymentPatientServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// Leaves _connectionString and _configuration null; only the given unit of work is used.
        /// </summary>
        public PaymentPatientServices(IUnitOfWork context)
        {
            _context = context;
        }

        #region IDisposable Support

        public void Dispose()
        {
            _context?.Dispose();
        }

        #endregion

        #region IPaymentPatient

        /// <summary>
        /// Matches the code only on invoices that are Open or have a HoldCriteria other than None.
        /// Returns 0 when nothing matches, and SingleOrDefault throws if more than one invoice
        /// matches. Example: a closed invoice with no hold gives 0.
        /// </summary>
        public int GetInvoiceIdbyCode(string code)
        {
            return _context.GetRepository<BillingInvoicePatient>().GetAll()
                .Where(t=> t.Code == code && (t.Status == BillingInvoiceStatus.Open || t.HoldCriteria != BillingHoldCriteria.None))
                .Select(t=> t.Id)
                .SingleOrDefault();
        }

        #endregion
    }
}
