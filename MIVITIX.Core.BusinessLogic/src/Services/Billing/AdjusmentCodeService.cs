using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.Details;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    /// <summary>
    /// Class Adjusment Code Services
    /// </summary>
    public class AdjusmentCodeService : IAdjusmentCodeService
    {
        /// <summary>
        /// Every call below delegates to this repository, which this service owns and disposes.
        /// </summary>
        private readonly IDAOAdjusmentCode adjusmentCodeRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjusmentCodeService"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="configuration">The configuration.</param>
        public AdjusmentCodeService(string connectionString, SqlConfiguration configuration)
        {
            // The configuration is passed to the repository, unlike the unit-of-work services,
            // which ignore it.
            adjusmentCodeRepository = new DAOAdjusmentCode(connectionString, configuration);
        }

        /// <summary>
        /// Gets all.
        /// </summary>
        /// <returns>IQueryable&lt;BillingAdjusmentCode&gt;.</returns>
        public IQueryable<BillingAdjusmentCode> GetAllEntities()
        {
            // Returns entities rather than DTOs, so callers can build further queries over the raw
            // columns.
            return adjusmentCodeRepository.GetAllAdjusmentCodeEntities();
        }

        /// <summary>
        /// Gets all.
        /// </summary>
        /// <returns>IQueryable&lt;AdjusmentCodeDTO&gt;.</returns>
        public IQueryable<AdjusmentCodeDTO> GetAll()
        {
            // The result is a deferred query; it runs only when enumerated and must be used before
            // Dispose.
            return adjusmentCodeRepository.GetAllAdjusmentCodes();
        }

        /// <summary>
        /// Gets all.
        /// </summary>
        /// <returns>IQueryable&lt;AdjusmentCodeDTO&gt;.</returns>
        public IQueryable<AdjusmentCodeDTO> GetActives()
        {
            // Which codes count as active is decided by the repository query, not here.
            return adjusmentCodeRepository.GetActivesAdjusmentCodes();
        }

        /// <summary>
        /// Gets the by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>AdjusmentCodeDTO.</returns>
        public AdjusmentCodeDTO GetById(int id)
        {
            return adjusmentCodeRepository.GetByIdAdjusmentCode(id);
        }

        /// <summary>
        /// Inserts the specified a.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <returns>System.Int32.</returns>
        public int Insert(AdjusmentCodeDTO a)
        {
            return adjusmentCodeRepository.InsertAdjusmentCode(a);
        }

        /// <summary>
        /// Updates the specified a.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <returns>AdjusmentCodeDTO.</returns>
        public AdjusmentCodeDTO Update(AdjusmentCodeDTO a)
        {
            return adjusmentCodeRepository.UpdateAdjusmentCode(a);
        }

        /// <summary>
        /// This function is used to project the BillingAdjusmentCode entity to the corresponding adjustment code DTO.
        /// </summary>
        /// <returns>This returns a func of queryable BillingAdjusmentCode to queryable AdjusmentCodeDTO</returns>
        public static Func<IQueryable<BillingAdjusmentCode>, IQueryable<AdjusmentCodeDTO>> Projection()
        {
            // Exposes the repository's projection statically, so other queries can map adjustment
            // codes the same way without creating a service.
            return DAOAdjusmentCode.Projection();
        }

        /// <summary>
        /// Gets the adjustment code details dto.
        /// </summary>
        /// <param name="paymentChargeIds">The payment charge ids.</param>
        /// <returns></returns>
        public IList<AdjustmentCodeDetailsDTO> GetAdjustmentCodeDetailsDTO(IEnumerable<int> paymentChargeIds)
        {
            // Results are materialized into a list here, unlike the queryable getters, so they
            // stay usable after Dispose.
            return adjusmentCodeRepository.GetAdjustmentCodeDetailsDTO(paymentChargeIds);
        }

        /// <summary>
        /// Releases the resources used by this service.
        /// </summary>
        public void Dispose()
        {
            // The null check covers disposal after a failed construction.
            adjusmentCodeRepository?.Dispose();
        }
    }
}
