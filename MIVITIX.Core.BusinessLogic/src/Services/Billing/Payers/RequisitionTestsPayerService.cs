/*
 * Serves per-test payer billing information for a requisition by handing each read and update to a
 * data access object built in the constructor. Dispose releases that object. The general payer
 * listing members are not supported.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Billing.Payers
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data.SqlClient;
    using global::System.Linq;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Payers;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces;
    using MIVITIX.Core.Domain.Services.Billing.MasterFiles;

    public class RequisitionTestsPayerService : IRequisitionTestPayerService
    {
        private readonly IDAORequisitionTestPayer _dao;

        public RequisitionTestsPayerService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAORequisitionTestPayer(connectionString, configuration);
        }
        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// Throws NotSupportedException on every call, as GetActives does, so callers cannot list
        /// payers through this service.
        /// </summary>
        public IQueryable<PayerDTO> GetAll()
        {
            throw new NotSupportedException();
        }

        public IQueryable<PayerDTO> GetActives()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The requisition id and billing entries go straight to the data access object with no
        /// filtering or validation here.
        /// </summary>
        public void UpdateRequisitionTestPayer(int requisitionId, IEnumerable<RequisitionTestBillingInfoDTO> param)
        {
            _dao.UpdateRequisitionTestPayer(requisitionId, param);
        }

        /// <summary>
        /// Returns the data access object's result for these test ids directly, without filtering.
        /// </summary>
        public IEnumerable<RequisitionTestBillingInfoDTO> GetRequisitionTestPayerInfo(int requisitionId,
            IEnumerable<int> testIds)
        {
           return _dao.GetRequisitionTestPayerInfo(requisitionId, testIds);
        }
    }
}
