/*
 * Reads the additional-fee links of one order as DTOs. GetByOrderId filters link rows by order id
 * and hands the query to Projection, which shapes each row, plus the CPT code links of its
 * additional fee, into DTO form. The result stays a deferred query until the caller enumerates it.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOM2MBillingAditionalFeeOrder : DAO<M2MBillingAditionalFeeOrder>, IDAOM2MBillingAditionalFeeOrder
    {
        public DAOM2MBillingAditionalFeeOrder(string connectionString, SqlConfiguration configuration)
           : base(connectionString, configuration)
        {
        }

        public DAOM2MBillingAditionalFeeOrder(EfUnitOfWork context) : base(context)
        {
        }
        /// <summary>
        /// Stays an IQueryable, so nothing runs until the result is enumerated. Each DTO's CptCodes
        /// list reads code, name and price through each link's CptCode.
        /// </summary>
        private static IQueryable<M2MBillingAdditionalFeeOrderDTO> Projection(IQueryable<M2MBillingAditionalFeeOrder> query)
        {
            return query.Select(x => new M2MBillingAdditionalFeeOrderDTO()
            {
                Id = x.Id,
                Active = x.Active,
                OrderId = x.OrderId,
                AdditionalFeeId = x.AditionalFeeId,
                CptCodes = x.AditionalFee.CptCodes.Select(l => new M2MAditionalFeeCptCodeDTO()
                {
                    Id = l.Id,
                    Active = l.Active,
                    BillingCptCodeId = l.BillingCptCodeId,
                    BillingAditionalFeeId = l.BillingAditionalFeeId,
                    Code = l.CptCode.Code,
                    Name = l.CptCode.Name,
                    Price = l.CptCode.Price,
                    Quantity = l.Quantity
                }).ToList()
            });
        }

        public IEnumerable<M2MBillingAdditionalFeeOrderDTO> GetByOrderId(int orderId)
        {
            // Nothing is materialized here, so each enumeration of the returned sequence runs the
            // query again.
            return Projection(_context.GetRepository<M2MBillingAditionalFeeOrder>().GetAll(true).Where(x => x.OrderId == orderId));
        }
    }
}
