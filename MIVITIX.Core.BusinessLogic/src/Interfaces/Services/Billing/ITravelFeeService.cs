/*
 * Travel fee master data exposed as DTO and entity queries, with get, update, insert and the
 * CptCode for one fee.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface ITravelFeeService : IService<TravelFeeDTO>, IDisposable
    {
        IQueryable<BillingTravelFee> GetAllEntities();
        TravelFeeDTO GetById(int id);
        TravelFeeDTO Update(TravelFeeDTO travelFeeProjection);
        /// <summary>
        /// The type name is fully qualified because the CptCodes namespace is not among this file's
        /// usings.
        /// </summary>
        MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO GetCptCodeByTravelFeeId(int id);
        int Insert(TravelFeeDTO travelFeeProjection);       
    }
}
