using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    /// <summary>
    /// Helper for updating order and requisition billing information
    /// </summary>
    internal partial class OrderBillingUpdater : IDisposable
    {
        private ISqlProviderService sqlProviderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<ISqlProviderService>();

        #region Get All Orders Methods

        /// <summary>
        /// Returns one record per active order whose id is in OrderdIDs. Ids that match no active
        /// order are left out, so the result can be shorter than the input, and an empty id list
        /// gives an empty result.
        /// </summary>
        public IEnumerable<OrderBillingUpdateDTO> GetBillingUpdates(IEnumerable<int> OrderdIDs)
        {
            List<OrderBillingUpdateDTO> data = new List<OrderBillingUpdateDTO>();
            using (var unitOfWork = sqlProviderService?.Create())
            {
                var orderRepository = unitOfWork.GetRepository<Order>();
                // Only the id filter and active check run in the database. After ToList the
                // projection runs in memory, so Patient, PatientClient, PatientRoom, Physicians and
                // the tests are read per order as navigation properties.
                var state = new BillingUpdateState() { Ids = OrderdIDs, Owner = this };
                var query = orderRepository
                    .GetActives()
                    .Where(o => OrderdIDs.Contains(o.Id))
                    .ToList()
                    .Select(state.MapOrder);
                // Materialises the projection inside the using block, so every navigation property
                // is read before the unit of work is disposed.
                data = query.ToList();
            };
            return data;
        }

        private string JoinPhysicianNames(ICollection<Physician> HistoryGroup)
        {
            // Joins the physician names ("Last, First") with a comma and newline, with none before
            // the first. For names "A" and "B" the result is "A,\nB". An empty collection gives "".
            return HistoryGroup.Select(p => p.ToString()).Aggregate("", (accumulate, group) => !object.Equals(accumulate, "") ? accumulate + ",\n" + group : group);
        }

        /// <summary>
        /// Gives the payer name from the entry with the lowest Position, but only when its order
        /// is billed as HIS. In every other case it returns an empty string, never null.
        /// </summary>
        private string GetOrderPayerName(IEnumerable<M2MOrderBillingInformation> mOrderBillingInfo)
        {
            if (mOrderBillingInfo == null || !mOrderBillingInfo.Any())
            {
                return string.Empty;
            }
            var minIsSubmit = mOrderBillingInfo.Min(x => x.Position);
            // If several entries share the lowest Position, the first one in sequence order is
            // used.
            var billing = mOrderBillingInfo.FirstOrDefault(x => x.Position == minIsSubmit);

            if (billing == null || billing.Order.BillingInfoType != BillingType.HIS)
            {
                return string.Empty;
            }
            if (billing.Billing.Payer == null)
            {
                return string.Empty;
            }
            return billing.Billing.Payer.Name;
        }

        private string GetOrderBillType(IEnumerable<M2MOrderBillingInformation> mOrderBillingInfo)
        {
            if (mOrderBillingInfo == null || !mOrderBillingInfo.Any())
            {
                return string.Empty;
            }
            var minIsSubmit = mOrderBillingInfo.Min(x => x.Position);
            var billing = mOrderBillingInfo.FirstOrDefault(x => x.Position == minIsSubmit);
            if (billing == null || billing.Order.BillingInfoType != BillingType.HIS)
            {
                return string.Empty;
            }

            // Unlike the payer, BillType is not checked for null here.
            return billing.Billing.BillType.Name;

        }

        /// <summary>
        /// Uses the first position 0 entry whose requisition is not deleted. Unlike the other
        /// getters, it has no null or empty guard on the argument.
        /// </summary>
        private string GetRequisitionPayerName(IEnumerable<M2MRequisitionBillingInformation> rqBillingInformation)
        {
            var billing = rqBillingInformation.FirstOrDefault(x => x.Requisition.Active && x.Position == 0);

            if (billing == null || billing.Requisition.BillingInfoType != BillingType.HIS)
            {
                return string.Empty;
            }
            if (billing.Billing.Payer == null)
            {
                return string.Empty;
            }
            return billing.Billing.Payer.Name;
        }

        private string GetRequisitionBillType(IEnumerable<M2MRequisitionBillingInformation> rqBillingInformation)
        {
            if (rqBillingInformation == null || !rqBillingInformation.Any())
            {
                return string.Empty;
            }
            // The RequisitionId check compares each entry with its own loaded Requisition, so it
            // does not pick one requisition. The first position 0 entry in sequence order wins.
            var billing = rqBillingInformation.FirstOrDefault(x => x.RequisitionId == x.Requisition.Id && x.Position == 0);
            if (billing == null || billing.Requisition.BillingInfoType != BillingType.HIS)
            {
                return string.Empty;
            }
            return billing.Billing.BillType.Name;
        }

        /// <summary>
        /// Returns null, not an empty string, when no entry has the given revision. This getter
        /// does not check for HIS billing.
        /// </summary>
        private string GetRequisitionBillTypeById(IEnumerable<M2MRequisitionBillingInformation> rqBillingInformation, int iRevisionNo)
        {
            var billing = rqBillingInformation.FirstOrDefault(x => x.RequisitionId == x.Requisition.Id && x.Position == iRevisionNo);

            return billing?.Billing.BillType.Name;
        }

        /// <summary>
        /// Same mapping as GetBillingUpdates, run on a thread-pool thread. Each call creates its
        /// own unit of work inside the task and disposes it there. OrderdIDs is enumerated on that
        /// thread, so the caller should not change it until the task completes.
        /// </summary>
        public Task<List<OrderBillingUpdateDTO>> GetBillingUpdatesAsync(IEnumerable<int> OrderdIDs)
        {
            return Task.Run(() =>
            {
                List<OrderBillingUpdateDTO> data = new List<OrderBillingUpdateDTO>();
                using (var unitOfWork = sqlProviderService?.Create())
                {
                    var orderRepository = unitOfWork.GetRepository<Order>();
                    var state = new BillingUpdateState() { Ids = OrderdIDs, Owner = this };
                    var query = orderRepository
                        .GetActives()
                        .Where(o => OrderdIDs.Contains(o.Id))
                        .ToList()
                        .Select(state.MapOrder);

                    data = query.ToList();
                };
                return data;
            });
        }

        #endregion
    }
}
