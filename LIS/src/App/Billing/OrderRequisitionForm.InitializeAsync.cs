using System.Collections.Generic;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;

namespace App.Billing
{
    internal partial class OrderRequisitionForm : ScannerForm
    {
        /// <summary>
        /// The ids of the last load (orders or requisitions) and their associated result ids,
        /// kept so Reload can run that load again.
        /// </summary>
        private IList<int> loadedIds;
        private IList<int> loadedAssociatedIds;
        private bool loadedByRequisition;

        /// <summary>
        /// Runs the last load again (orders or requisitions, as first loaded), refills the grid
        /// and clears the selection. Nothing happens before a first load.
        /// </summary>
        private async Task InitializeAsync()
        {
            if (loadedIds == null)
            {
                return;
            }

            IList<OrderRequisitionDTO> requisitions = loadedByRequisition
                ? await this.LoadRequisitionsByIdsAsync(loadedIds, loadedAssociatedIds)
                : await this.LoadRequisitionsAsync(loadedIds, loadedAssociatedIds);
            this.OrderRequisitionSource.BindRows(requisitions);
            this.orderGrid.UnSelectAllRow();
        }
    }
}
