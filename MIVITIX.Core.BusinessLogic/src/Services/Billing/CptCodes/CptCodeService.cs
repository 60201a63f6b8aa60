/*
 * Serves CPT codes by passing each read and write straight to one DAOCptCode, built from the
 * constructor's connection string and SQL configuration. Results come back from the DAO unchanged,
 * including queryables that are still unenumerated, and disposing the service disposes that DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes
{
    public class CptCodeService : ICptCodeService
    {
        private readonly IDAOCptCode _daoCptCode;

        /// <summary>
        /// Each service instance owns its own DAO, so the DAO's lifetime ends when this service is
        /// disposed.
        /// </summary>
        public CptCodeService(string connectionString, SqlConfiguration configuration)
        {
            _daoCptCode = new DAOCptCode(connectionString, configuration);
        }

        public IQueryable<CptCodeDTO> GetActives()
        {
            return _daoCptCode.GetActivesCptCode();
        }

        public IQueryable<CptCodeDTO> GetAll()
        {
            return _daoCptCode.GetAllCptCode();
        }

        public CptCodeDTO GetById(int id)
        {
            return _daoCptCode.GetByIdCptCode(id);
        }

        public int Insert(CptCodeDTO cptCodeProjection)
        {
            return _daoCptCode.InsertCptCode(cptCodeProjection);
        }

        public CptCodeDTO Update(CptCodeDTO cptCodeProjection)
        {
            return _daoCptCode.UpdateCptCode(cptCodeProjection);
        }

        public IQueryable<BillingCptCode> GetAllEntities()
        {
            return _daoCptCode.GetAllCptCodesEntities();
        }

        /// <summary>
        /// Static and instance-free, so callers can reuse the DAO's entity-to-DTO projection on
        /// their own BillingCptCode queries.
        /// </summary>
        public static Func<IQueryable<BillingCptCode>, IQueryable<CptCodeDTO>> Projection()
        {
            return DAOCptCode.Projection();
        }

        public IEnumerable<CptCodeDTO> GetCptCodeByChargeId(BillingCharge chargeType, int chargeId)
        {
            return _daoCptCode.GetCptCodeByChargeId(chargeType, chargeId);
        }

        /// <summary>
        /// The null-conditional call keeps Dispose from throwing if construction failed before the
        /// DAO was assigned.
        /// </summary>
        public void Dispose()
        {
            _daoCptCode?.Dispose();
        }
    }
}
