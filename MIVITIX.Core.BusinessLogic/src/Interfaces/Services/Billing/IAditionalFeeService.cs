/*
 * Additional fee master data exposed as DTO and entity queries, with get by id, insert and update.
 * It also returns fee ids for a set of orders and applies one fee list to many orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface IAditionalFeeService : IService<AditionalFeeDTO>, IDisposable
    {
        IQueryable<BillingAditionalFee> GetAllEntities();
        AditionalFeeDTO GetById(int id);
        IEnumerable<int> GetAdditionalFeeIdsByOrderIds(IEnumerable<int> orderIds);
        /// <summary>
        /// Receives a single list of fee links that applies to every order id given.
        /// </summary>
        void UpdateAdditionalFeesMultipleOrders(IEnumerable<int> orderIds, IList<M2MBillingAdditionalFeeOrderDTO> additionalFees);
        AditionalFeeDTO Update(AditionalFeeDTO aditionalFeeProjection);
        int Insert(AditionalFeeDTO aditionalFeeProjection);

    }
}
