/*
 * Declares data access for billing adjustment codes: entity and DTO queries, lookup by id, insert
 * and update using DTOs, and a details query keyed by payment charge ids.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.Details;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOAdjusmentCode : IDAO<BillingAdjusmentCode>
    {
        IQueryable<BillingAdjusmentCode> GetAllAdjusmentCodeEntities();
        IQueryable<AdjusmentCodeDTO> GetAllAdjusmentCodes();
        IQueryable<AdjusmentCodeDTO> GetActivesAdjusmentCodes();
        AdjusmentCodeDTO GetByIdAdjusmentCode(int id);
        int InsertAdjusmentCode(AdjusmentCodeDTO a);
        AdjusmentCodeDTO UpdateAdjusmentCode(AdjusmentCodeDTO a);

        /// <summary>
        /// Returns a materialized IList, not a query, for the given payment charge ids.
        /// </summary>
        IList<AdjustmentCodeDetailsDTO> GetAdjustmentCodeDetailsDTO(IEnumerable<int> paymentChargeIds);
    }
}
