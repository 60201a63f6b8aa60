/*
 * Declares billing-side data access over Order entities: billing rule DTO reads, billing status
 * reads and writes, and search and filter queries. Most filter methods return IQueryable<int> of
 * order ids, so a caller can still compose them before the query runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;

using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOBillingOrder : IDAO<Order>
    {
        IEnumerable<OrderBillingInformationDTO> GetBillingInformation(int orderId);
        IQueryable<OrderBillingRuleDTO> GetAllOrderBillingRule();
        IQueryable<OrderBillingRuleDTO> GetActivesOrderBillingRule();
        OrderBillingRuleDTO GetOrderBillingRuleDtoById(int orderId);
        /// <summary>
        /// This overload takes a sequence of rule DTOs. The one below takes a single DTO, and
        /// BulkUpdateBillingStatus takes the same sequence type.
        /// </summary>
        void UpdateBillingStatus(IEnumerable<OrderBillingRuleDTO> orders);
        void BulkUpdateBillingStatus(IEnumerable<OrderBillingRuleDTO> orders);
        void UpdateBillingStatus(OrderBillingRuleDTO order);
        BillingStatus GetBillingStatus(int orderId);
        IQueryable<int> GetOrderByBillingInfoType(BillingType billTo);
        IQueryable<int> FilterOrderByBillingInfoType(IEnumerable<int> orderIds, BillingType billTo);
        /// <summary>
        /// Both pending-billing reads take an Expression over Order rather than a delegate, so a
        /// LINQ provider can translate the filter into its query instead of running it in memory.
        /// </summary>
        IEnumerable<OrderBillingRuleDTO> GetOrderWithPendingBilling(Expression<Func<Order, bool>> orderWithPendingBillingFilter);
        IEnumerable<int> GetOrderIdsWithPendingBilling(Expression<Func<Order, bool>> orderWithPendingBillingFilter);
        IQueryable<vwBillingOrders> GetBillingOrderSearch();
        IQueryable<BillingOrderSearchDTO> GetBillingOrderSearchDTO();
        /// <summary>
        /// Each filter method from here down to GetOrderPhysiciansToFilter returns
        /// IQueryable&lt;int&gt;, so no query executes until the caller enumerates or further
        /// composes the result.
        /// </summary>
        IQueryable<int> GetOrderTestToFilter(Dictionary<int, TestStatus> dictionary);
        IQueryable<int> GetOrderFlagsToFilter(IEnumerable<string> flags);
        IQueryable<int> GetOrderTestTypeToFilter(IEnumerable<TestType> types);
        IQueryable<int> GetOrderHoldResultToFilter();
        IQueryable<int> GetOrderHoldBillingToFilter();
        IQueryable<int> GetOrderPhysiciansToFilter(IEnumerable<int> physicianIds);
        IEnumerable<OrderBillingUpdateDTO> GetOrdersByIds(IEnumerable<int> orderIds);
        IEnumerable<OrderDftRejectionDTO> GetOrderDftRejectionsBase(IEnumerable<int> orderIds);
    }
}
