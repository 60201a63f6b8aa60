/*
 * Per-order test payer reads and updates are passed straight to a data-access object built from
 * the connection string and SQL configuration. The service keeps no other state, and disposing it
 * disposes that object.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Payers;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Payers
{
    public class OrderTestsPayerService : IOrderTestPayerService
    {
        /// <summary>
        /// The data-access object this service owns. It is created once in the constructor and
        /// released in Dispose.
        /// </summary>
        private readonly IDAOOrderTestPayer _dao;

        public OrderTestsPayerService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOOrderTestPayer(connectionString, configuration);
        }

        public void Dispose() => _dao?.Dispose();

        /// <summary>
        /// Only per-order reads and updates are supported, as in RequisitionTestsPayerService;
        /// listing payers is not.
        /// </summary>
        public IQueryable<PayerDTO> GetAll()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException just as GetAll does, so callers have to use the per-order
        /// methods.
        /// </summary>
        public IQueryable<PayerDTO> GetActives()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Passes the order id and billing rows through unchanged, so any validation or persistence
        /// rules live in the data-access object.
        /// </summary>
        public void UpdateOrderTestPayer(int orderId, IEnumerable<OrderTestBillingInfoDTO> param)
        {
            _dao.UpdateOrderTestPayer(orderId, param);
        }

        /// <summary>
        /// Returns whatever the data-access object yields for this order and these test ids, with
        /// no filtering here.
        /// </summary>
        public IEnumerable<OrderTestBillingInfoDTO> GetOrderTestPayerInfo(int orderId, IEnumerable<int> testIds)
        {
            return _dao.GetOrderTestPayerInfo(orderId, testIds);
        }
    }
}
