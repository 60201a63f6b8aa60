/*
 * Reads the links between orders and travel fees and turns them into DTOs that carry the fee's
 * code, name, type and an optional CPT code reference. Queries start from GetAll(true), either
 * through the base class or through the repository from _context, and are filtered by order or by
 * travel fee. The class can be built from a connection string or from an existing EfUnitOfWork.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOM2MBillingTravelFeeOrder : DAO<M2MBillingTravelFeeOrder>, IDAOM2MBillingTravelFeeOrder
    {
        public DAOM2MBillingTravelFeeOrder(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public DAOM2MBillingTravelFeeOrder(EfUnitOfWork context) : base(context)
        {
        }

        public IEnumerable<M2MBillingTravelFeeOrderDTO> GetOrderTravelFeeByOrderId(int orderId)
        {
            var query = GetAll(true).Where(x => x.OrderId == orderId);

            return Projection(query);
        }

        public IQueryable<int> GetOrdersByTravelFee(int travelFeeId)
        {
            // Returns order ids without removing duplicates, so an order linked more than once to
            // the same fee appears more than once; the query is deferred until enumerated.
            return _context.GetRepository<M2MBillingTravelFeeOrder>().GetAll(true)
                .Where(x => x.TravelFeeId == travelFeeId).Select(x => x.OrderId);
        }

        /// <summary>
        /// The parameter is IEnumerable, so this Select runs as LINQ to Objects once the result is
        /// enumerated. CptCode is null when the fee has none; otherwise it is a CptCodeDTO with
        /// only Id and Price set.
        /// </summary>
        public IEnumerable<M2MBillingTravelFeeOrderDTO> Projection(IEnumerable<M2MBillingTravelFeeOrder> query)
        {
            return query.Select(x => new M2MBillingTravelFeeOrderDTO()
                {
                    Id = x.Id,
                    TravelFeeId = x.TravelFeeId,
                    OrderId = x.OrderId,
                    Code = x.TravelFee.Code,
                    Name = x.TravelFee.Name,
                    Type = x.TravelFee.Type,
                    CptCode = x.TravelFee.CptCode == null ? null : new CptCodeDTO{Id = x.TravelFee.CptCode.Id, Price =  x.TravelFee.CptCode.Price },
                    BillingUnits = x.BillingUnits,
                    Active = x.Active
                }
            );
        }
    }
}
