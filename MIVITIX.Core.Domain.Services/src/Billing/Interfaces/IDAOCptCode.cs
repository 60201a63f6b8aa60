/*
 * Declares CPT code data access: entity and DTO queries for all and active codes, fetch by id,
 * insert returning an int and update returning the DTO.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOCptCode : IDAO<BillingCptCode>
    {
        IQueryable<BillingCptCode> GetAllCptCodesEntities();
        IQueryable<CptCodeDTO> GetAllCptCode();
        IQueryable<CptCodeDTO> GetActivesCptCode();
        CptCodeDTO GetByIdCptCode(int id);
        int InsertCptCode(CptCodeDTO cptCodeProjection);
        CptCodeDTO UpdateCptCode(CptCodeDTO cptCodeProjection);
        /// <summary>
        /// The lookup takes both a BillingCharge kind and an id, and returns a sequence rather than
        /// a composable query.
        /// </summary>
        IEnumerable<CptCodeDTO> GetCptCodeByChargeId(BillingCharge chargeType, int chargeId);
    }
}
