/*
 * Re-runs selection handling for the form's result grids and checks whether a result is in the
 * call-results list. RefreshSelections reads each grid's selected count and passes it to that
 * grid's own selection handler in a new RowselectedEventArgs whose first argument is null. The
 * form can then update as if the user had just changed the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using LIS.Express.Core;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing
{
	/// <summary>
    /// Form containing logic for retrieving order results.
	/// </summary>
	internal partial class OrderResultGrid : ScannerForm
	{
        #region Private Members

        /// <summary>
        /// Returns true when any entry in callOrderResults has an OrderId equal to the result's Id.
        /// For example, entries with OrderIds 4 and 9 match Id 9 but not Id 7, and an empty list
        /// gives false.
        /// </summary>
        private bool ContainsCallResult(OrderResultDTO orderResult)
        {
            return callOrderResults.Select(callOrder => callOrder.OrderId).Contains(orderResult.Id);
        }

        private void RefreshSelections()
        {
            // The value passed on is the grid's selected count from GetSelectedCount. Only this
            // main grid also passes its current rows to the handler.
            int selectedOrderId = this.mainGridLoader.GetSelectedCount();
            IEnumerable<OrderDTO> dtos = this.mainGridLoader.GetRows();
            OnRowSelectedAsync(this.mainGridLoader.GetGridView(), new RowselectedEventArgs(null, selectedOrderId, dtos));

            // The remaining grids follow the same pattern in this fixed order, each passing null
            // for the rows.
            int selectedEOrderId = this.reviewedResults.GetSelectedCount();
            gridWorkListAll_ListSelected(this.reviewedResults.GetGridView(), new RowselectedEventArgs(null, selectedEOrderId, null));

            int selectedResultId = this.pendingResults.GetSelectedCount();
            pendingResults_ListSelected(this.pendingResults.GetGridView(), new RowselectedEventArgs(null, selectedResultId, null));

            int selectedeStewardOrderId = this.validatedResults.GetSelectedCount();
            validatedResults_ListSelected(this.validatedResults.GetGridView(), new RowselectedEventArgs(null, selectedeStewardOrderId, null));

            int selectedSTATOrderId = this.amendedResults.GetSelectedCount();
            amendedResults_ListSelected(this.amendedResults.GetGridView(), new RowselectedEventArgs(null, selectedSTATOrderId, null));

            int selectedMicrobiologyOrderId = this.microbiologyResults.GetSelectedCount();
            microbiologyResults_ListSelected(this.microbiologyResults.GetGridView(), new RowselectedEventArgs(null, selectedMicrobiologyOrderId, null));

            int selectedMROrderId = this.archivedResults.GetSelectedCount();
            archivedResults_ListSelected(this.archivedResults.GetGridView(), new RowselectedEventArgs(null, selectedMROrderId, null));

            int selectedCumulativeOrderId = this.releasedResults.GetSelectedCount();
            releasedResults_ListSelected(this.releasedResults.GetGridView(), new RowselectedEventArgs(null, selectedCumulativeOrderId, null));
        }

        private void ShowTransmission(ReportTransmission entity)
        {
            // The entity is only handed to EnqueueTransmissionJob, and its boolean return is
            // stored locally.
            bool update = EnqueueTransmissionJob(entity);
        }

        #endregion
    }
}
