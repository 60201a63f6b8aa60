/*
 * Serves billing remark codes by forwarding each call to one DAORemarkCode created in the
 * constructor. Besides the usual master-file reads and writes, it returns remark-code details for
 * a set of payment charges, again straight from the DAO. Dispose releases the DAO.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.Details;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class RemarkCodeService : IRemarkCodeService
    {
        #region Private Members

        /// <summary>
        /// Created once per service and used by every instance method.
        /// </summary>
        private readonly IDAORemarkCode remarkCodeRepository;

        #endregion

        #region Constructors

        /// <summary>
        /// RemarkCode Service Constructor
        /// </summary>
        /// <param name="connectionString"></param>
        public RemarkCodeService(string connectionString, SqlConfiguration configuration)
        {
            remarkCodeRepository = new DAORemarkCode(connectionString, configuration);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Exposes the raw entity query; unlike GetAll, it does not map to DTOs.
        /// </summary>
        public IQueryable<BillingRemarkCode> GetAllEntities()
        {
            return remarkCodeRepository.GetAllRemarkCodeEntities();
        }

        public IQueryable<RemarkCodeDTO> GetActives()
        {
            return remarkCodeRepository.GetActivesRemarkCodes();
        }

        public IQueryable<RemarkCodeDTO> GetAll()
        {
            return remarkCodeRepository.GetAllRemarkCodes();
        }

        public RemarkCodeDTO GetById(int id)
        {
            return remarkCodeRepository.GetByIdRemarkCode(id);
        }

        public int Insert(RemarkCodeDTO r)
        {
            return remarkCodeRepository.InsertRemarkCode(r);
        }

        public RemarkCodeDTO Update(RemarkCodeDTO r)
        {
            return remarkCodeRepository.UpdateRemarkCode(r);
        }

        /// <summary>
        /// Takes payment charge ids, not remark-code ids, and returns the list the DAO produces
        /// unchanged.
        /// </summary>
        public IList<RemarkCodeDetailsDTO> GetRemarkCodeDetailsDTO(IEnumerable<int> paymentChargeIds)
        {
            return remarkCodeRepository.GetRemarkCodeDetailsDTO(paymentChargeIds);
        }

        /// <summary>
        /// Static mapping from BillingRemarkCode entities to RemarkCodeDTO, so callers can project
        /// entity queries such as GetAllEntities themselves.
        /// </summary>
        public static Func<IQueryable<BillingRemarkCode>,IQueryable<RemarkCodeDTO>> Projection()
        {
            return DAORemarkCode.Projection();
        }

        public void Dispose()
        {
            remarkCodeRepository?.Dispose();
        }

        #endregion
    }
}
