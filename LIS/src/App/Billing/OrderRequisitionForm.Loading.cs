using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderRequisitionForm : ScannerForm
    {
        /// <summary>
        /// Loads the given orders and marks their results found in associatedIds; runs in the
        /// background like the requisition load beside it.
        /// </summary>
        private void LoadOrderIdsAsync(IList<int> orderIds, IList<int> associatedIds)
        {
            loadedIds = orderIds;
            loadedAssociatedIds = associatedIds;
            loadedByRequisition = false;
            ReloadRequisitions(orderIds, associatedIds);
        }

        /// <summary>
        /// Loads the given requisitions and marks their results found in associatedIds.
        /// </summary>
        private void LoadRequisitionIdsAsync(IList<int> requisitionIds, IList<int> associatedIds)
        {
            loadedIds = requisitionIds;
            loadedAssociatedIds = associatedIds;
            loadedByRequisition = true;
            ReloadRequisitionsByIds(requisitionIds, associatedIds);
        }

        /// <summary>
        /// The order ids picked for loading; matches their rows already in the grid.
        /// </summary>
        private sealed class RequisitionIdFilter
        {
            public int[] ids;

            internal bool MatchesRequisitionId(OrderRequisitionDTO row) => ids.Contains(row.Id);
        }

        /// <summary>
        /// The requisition ids picked for loading; matches their requisition rows already in the
        /// grid.
        /// </summary>
        private sealed class DialogRequisitionSelection
        {
            public int[] ids;

            internal bool MatchesRequisitionFlag(OrderRequisitionDTO row) => row.IsRequisition && ids.Contains(row.Id);
        }

        /// <summary>
        /// The order rows, read on a pool thread; the service lives only for the query.
        /// </summary>
        private Task<List<OrderRequisitionDTO>> QueryRequisitionsAsync(IList<int> orderIds)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    return service.GetOrderRequition(orderIds).ToList();
                }
            });
        }

        /// <summary>
        /// The results of the given orders, read on a pool thread.
        /// </summary>
        private Task<List<OrderRequisitionResultDTO>> GetResultsAsync(IList<int> orderIds)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultService>())
                {
                    return service.GetOrderRequisitionResults(orderIds).ToList();
                }
            });
        }

        /// <summary>
        /// The requisition rows, read on a pool thread.
        /// </summary>
        private Task<List<OrderRequisitionDTO>> GetRequisitionsByIdsAsync(IList<int> requisitionIds)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
                {
                    return service.GetOrderRequition(requisitionIds).ToList();
                }
            });
        }

        /// <summary>
        /// The test results of the given requisitions, read on a pool thread.
        /// </summary>
        private Task<List<OrderRequisitionResultDTO>> QueryResultsAsync(IList<int> requisitionIds)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionTestService>())
                {
                    return service.GetOrderRequisitionResults(requisitionIds).ToList();
                }
            });
        }
    }
}
