/*
 * Loads order requisitions and their results and shows them in the grid. Each load path starts the
 * results query, awaits the requisitions, then awaits the results. It then flags results whose
 * owner is among the associated ids and attaches each result to the requisition whose Id equals
 * its OwnerId. The reload methods rebind the grid source and clear the row selection, while Reload
 * instead reruns InitializeAsync.
 */
using DevExpress.XtraEditors;
using HtmlAgilityPack;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderRequisitionForm: ScannerForm
    {
        /// <summary>
        /// Being async void, this returns to the caller at the first await, and the grid changes
        /// only once loading has finished.
        /// </summary>
        private async void ReloadRequisitions(IList<int> requisitionIds, IList<int> associatedIds)
        {
            IList<OrderRequisitionDTO> requisitions = await this.LoadRequisitionsAsync(requisitionIds, associatedIds);
            this.OrderRequisitionSource.BindRows(requisitions);
            this.orderGrid.UnSelectAllRow();
        }

        private async void ReloadRequisitionsByIds(IList<int> requisitionIds, IList<int> associatedIds)
        {
            IList<OrderRequisitionDTO> requisitions = await this.LoadRequisitionsByIdsAsync(requisitionIds, associatedIds);
            this.OrderRequisitionSource.BindRows(requisitions);
            this.orderGrid.UnSelectAllRow();
        }

        private async void Reload()
        {
            await this.InitializeAsync();
        }

        private async Task<IList<OrderRequisitionDTO>> LoadRequisitionsAsync(IList<int> requisitionIds, IList<int> associatedIds)
        {
            // The results task is started before the requisitions are awaited, so the two loads
            // can overlap.
            Task<List<OrderRequisitionResultDTO>> resultsTask = this.GetResultsAsync(requisitionIds);
            List<OrderRequisitionDTO> requisitions = await this.QueryRequisitionsAsync(requisitionIds);
            List<OrderRequisitionResultDTO> results = await resultsTask;
            // A null list leaves every Associated flag as loaded, while an empty list sets them
            // all false; with ids {5}, a result owned by 5 becomes true and one owned by 7 becomes
            // false.
            if (associatedIds != null)
            {
                foreach (var result in results)
                {
                    result.Associated = associatedIds.Any(id => id == result.OwnerId);
                }
            }

            foreach (var requisition in requisitions)
            {
                // Each requisition gets a new list, which is empty when nothing matches; results
                // whose OwnerId matches no loaded requisition are dropped.
                requisition.Results = results.Where(item => item.OwnerId == requisition.Id).ToList();
            }

            return requisitions;
        }

        private async Task<IList<OrderRequisitionDTO>> LoadRequisitionsByIdsAsync(IList<int> requisitionIds, IList<int> associatedIds)
        {
            // Same flow as LoadRequisitionsAsync, but through the by-ids query pair.
            Task<List<OrderRequisitionResultDTO>> resultsTask = this.QueryResultsAsync(requisitionIds);
            List<OrderRequisitionDTO> requisitions = await this.GetRequisitionsByIdsAsync(requisitionIds);
            List<OrderRequisitionResultDTO> results = await resultsTask;
            if (associatedIds != null)
            {
                foreach (var result in results)
                {
                    result.Associated = associatedIds.Any(id => id == result.OwnerId);
                }
            }

            foreach (var requisition in requisitions)
            {
                requisition.Results = results.Where(item => item.OwnerId == requisition.Id).ToList();
            }

            return requisitions;
        }
    }
}
