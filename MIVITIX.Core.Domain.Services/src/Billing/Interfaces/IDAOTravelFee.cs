/*
 * Gives access to billing travel fees through IDAO<BillingTravelFee> and IDisposable. Besides
 * entity and DTO queries, it handles travel fee links to orders, requisitions and standing orders
 * through the M2M DTO types, for one record or for many at once. It also reads comments and price
 * data for given fee ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOTravelFee : IDAO<BillingTravelFee>, IDisposable
    {
        IQueryable<BillingTravelFee> GetAllTravelFeesEntities();

        IQueryable<TravelFeeDTO> GetAllTravelFees();

        IQueryable<TravelFeeDTO> GetActivesTravelFees();

        TravelFeeDTO GetByIdTravelFee(int id);

        int InsertTravelFee(TravelFeeDTO travelFeeProjection);

        TravelFeeDTO UpdateTravelFee(TravelFeeDTO travelFeeProjection);

        IEnumerable<TravelFeeDTO> GetTravelFeeByOrderId(int orderId);

        /// <summary>
        /// Both members return IQueryable of the link entities, so callers can filter further
        /// before the query runs.
        /// </summary>
        IQueryable<M2MBillingTravelFeeOrder> GetTravelFeeEntitiesByOrderIds(IEnumerable<int> orderIds);

        IQueryable<M2MBillingTravelFeeRequisition> GetTravelFeeEntitiesByRequisitionids(IEnumerable<int> requisitionIds);

        IEnumerable<TravelFeeDTO> GetTravelFeeByType(BillingTravelFeeType travelFeeType);

        void UpdateOrder(int orderId, List<M2MBillingTravelFeeOrderDTO> travelFees);

        void UpdateRequisition(int requisitionId, List<M2MBillingTravelFeeRequisitionDTO> travelFees);

        /// <summary>
        /// The three ways of adding fees to many orders differ in their collection types. This one
        /// takes a List of fees, AddTravelFeeToOrder takes IList for both arguments, and
        /// AddTravelFeeFastToOrder pairs IEnumerable order ids with an IList of fees.
        /// </summary>
        void AddTravelFeeMultipleOrders(IEnumerable<int> orderIds, List<M2MBillingTravelFeeOrderDTO> travelFees);

        /// <summary>
        /// Removes every travel fee link of the given orders.
        /// </summary>
        void RemoveTravelFeeMultipleOrders(IEnumerable<int> orderIds);

        void UpdateComments(TravelFeeDTO dto);

        void AddTravelFeeToOrder(IList<int> orderIds, IList<M2MBillingTravelFeeOrderDTO> m2mDto);

        void AddTravelFeeFastToOrder(IEnumerable<int> orderIds, IList<M2MBillingTravelFeeOrderDTO> travelFeeDto);

        string GetCommentsById(int id);

        IEnumerable<TravelFeeDTO> GetByOrderId(int orderId);

        /// <summary>
        /// The price rules are passed in as an argument alongside the fee ids, and the result is
        /// PriceSearchDTO rather than TravelFeeDTO.
        /// </summary>
        IEnumerable<PriceSearchDTO> GetByIds(IEnumerable<int> travelFeeIds, IList<PriceRuleDTO> priceRules);

        void AddTravelFeeMultipleRequisitions(IEnumerable<int> requisitionIds, List<M2MBillingTravelFeeRequisitionDTO> travelFees);

        IEnumerable<M2MBillingTravelFeeStandingOrderDTO> GetByStandingOrder(int standingOrderId);
    }
}
