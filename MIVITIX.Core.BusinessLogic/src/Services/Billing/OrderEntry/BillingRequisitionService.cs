/*
 * A thin pass-through for billing requisitions. The constructor builds a data-access object from
 * the connection string and configuration. Each public method hands its arguments unchanged to the
 * matching call on that object, and Dispose releases it, so the service should be disposed after
 * its last call.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Orders;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry
{
    public class BillingRequisitionService : IBillingRequisitionService
    {
        /// <summary>
        /// Created in the constructor and owned by this service, which disposes it in Dispose.
        /// </summary>
        private IDAOBillingRequisition _dao;
        public BillingRequisitionService(String connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOBillingRequisition(connectionString, configuration);
        }

        
        public void Dispose()
        {
            _dao.Dispose();
        }

        public IEnumerable<int> GetOrderByBillingInfoType(BillingType billTo)
        {
            return _dao.GetOrderByBillingInfoType(billTo);
        }

        /// <summary>
        /// The optional ids and comment form type default to null and are passed on as null.
        /// </summary>
        public void UpdateBillingRequisitions(IEnumerable<int> requisitionIds, BillingType billTo, int? userId, int? billTypeId = null, int? payerId = null, LocationType? internalCommentFormType = null)
        {
            _dao.UpdateBillingRequisitions(requisitionIds, billTo, userId, billTypeId, payerId, internalCommentFormType);
        }
    }

}
