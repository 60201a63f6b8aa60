/*
 * Gives callers a small front for online payments: listing them, finding the ids of pending ones
 * and setting a new status on a batch of ids. The constructor builds the service's own data access
 * object from the connection string and SQL configuration, and Dispose disposes it. Every method
 * forwards to that object. The pending list is not filtered here; it passes a status predicate to
 * the object's filter method.
 */
#region Using Directives

using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;

#endregion Using Directives

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments
{ 
    public class OnlinePaymentService : IDisposable
    {
        #region Private Properties

        private readonly IDAOOnlinePayment _dao;

        #endregion Private Properties

        #region Public Constructors

        public OnlinePaymentService(string connectionString, SqlConfiguration configuration)          
        {
            // Each service instance builds and holds its own data access object, so two services
            // never share one and disposing one service leaves the other's untouched.
            _dao = new DAOOnlinePayment(connectionString, configuration);
        }

        #endregion Public Constructors

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IEnumerable<OnlinePaymentDTO> GetOnlinePayments()
        {
            return _dao.GetOnlinePayments();
        }

        public IEnumerable<int> GetPendingOnlinePaymentIds()
        {
            // The predicate keeps only rows whose Status equals Pending; the data access object
            // decides how it is applied and returns just the ids.
            return _dao.GetFilterOnlinePaymentIds(x => x.Status == BillingOnlinePaymentStatus.Pending);
        }

        public void ChangeStatus(IEnumerable<int> ids, BillingOnlinePaymentStatus status)
        {
            // The whole id collection and the single target status go to the data access object in
            // one call.
            _dao.ChangeStatus(ids, status);
        }
    }
}
