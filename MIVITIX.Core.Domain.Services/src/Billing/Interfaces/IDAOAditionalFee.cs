/*
 * Declares data access for billing additional fees. It covers queries and inserts or updates of
 * fees as entities or DTOs, linking fees to CPT codes, and reading and changing the fees attached
 * to orders, requisitions and standing orders. The order-related and requisition-related groups
 * are marked by the summary comments.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOAditionalFee : IDAO<BillingAditionalFee>
    {
        IQueryable<BillingAditionalFee> GetAllAditionalFeesEntities();
        IQueryable<AditionalFeeDTO> GetAllAditionalFees();
        IQueryable<AditionalFeeDTO> GetActivesAditionalFees();
        AditionalFeeDTO GetByIdAdditionalFee(int id);
        /// <summary>
        /// Returns an int, which callers use as the result of the insert.
        /// </summary>
        int InsertAditionalFee(AditionalFeeDTO aditionalFeeProjection);
        AditionalFeeDTO UpdateAdditionalFee(AditionalFeeDTO aditionalFeeProjection);
        void InsertM2MAditionalFeeCptCode(List<M2MAditionalFeeCptCodeDTO> relations);
        /// <summary>
        /// Takes the fee id separately from the relation list and reports the result as a bool.
        /// </summary>
        bool UpdateCptCodes(List<M2MAditionalFeeCptCodeDTO> relations, int additionalFeeId);

        /// <summary>
        /// BEGIN: AdditionalFeeOrder Related
        /// </summary>
        IQueryable<M2MBillingAdditionalFeeOrderDTO> GetAdditionalFeeByOrder(int orderId);
        /// <summary>
        /// These take sets of order or requisition ids and return the link entities themselves, not
        /// DTOs.
        /// </summary>
        IQueryable<M2MBillingAditionalFeeOrder> GetAdditionalFeeEntitiesByOrderIds(IEnumerable<int> orderIds);
        IQueryable<M2MBillingAditionalFeeRequisition> GetAdditionalFeeEntitiesByRequisitionIds(IEnumerable<int> requisitionIds);
        IQueryable<BillingAditionalFee> GetAdditionalFeeEntityByOrder(int orderId);
        /// <summary>
        /// Array overload of the single-order version above, for looking up fees across several
        /// orders at once.
        /// </summary>
        IQueryable<BillingAditionalFee> GetAdditionalFeeEntityByOrder(int[] orderIds);
        IEnumerable<int> GetAdditionalFeeIdsByOrderIds(IEnumerable<int> orderIds);

        /// <summary>
        /// BEGIN: AdditionalFeeRequisition Related
        /// </summary>
        IQueryable<M2MBillingAdditionalFeeRequisitionDTO> GetAdditionalFeeByRequisition(int requisitionId);
        IQueryable<BillingAditionalFee> GetAdditionalFeeEntityByRequisition(int requisitionId);
        void UpdateOrder(int orderId, IList<M2MBillingAdditionalFeeOrderDTO> additionalFees);
        void AddAdditionalFeeToOrder(IList<int> orderIds, IList<int> additionalFeeIds);
        /// <summary>
        /// The Multiple variants take a sequence of order or requisition ids with one fee list, for
        /// applying the same fees to each.
        /// </summary>
        void UpdateAdditionalFeesMultipleOrders(IEnumerable<int> orderIds, IList<M2MBillingAdditionalFeeOrderDTO> additionalFees);
        void UpdateRequisitions(int requisitionId, IList<M2MBillingAdditionalFeeRequisitionDTO> additionalFees);
        void AddAdditionalFeesMultipleRequisitions(IEnumerable<int> requisitionIds, IList<M2MBillingAdditionalFeeRequisitionDTO> additionalFees);

        IEnumerable<AditionalFeeDTO> GetByOrderId(int orderId);

        IQueryable<int> GetOrdersByAdditionalFee(int additionalFeeId);
        /// <summary>
        /// Takes price rules alongside the fee ids and returns PriceSearchDTO rows.
        /// </summary>
        IEnumerable<PriceSearchDTO> GetByIds(IEnumerable<int> additionalFeeIds, IList<PriceRuleDTO> priceRules);
        IEnumerable<M2MBillingAdditionalFeeStandingOrderDTO> GetAdditionalFeeByStandingOrder(int standingOrderId);
        /// <summary>
        /// Unlike the order and requisition updates, which take link DTOs, this takes bare fee ids.
        /// </summary>
        void UpdateStandingOrder(int standingOrderId, List<int> additionalFeeIds);
        void AddAdditionalFeeToStandingOrder(IEnumerable<int> standingOrderIds, IEnumerable<int> additionalFeeIds);

        void AddAdditionalFeeFastToOrder(IEnumerable<int> orderIds, IEnumerable<int> additionalFeeIds);
    }
}
