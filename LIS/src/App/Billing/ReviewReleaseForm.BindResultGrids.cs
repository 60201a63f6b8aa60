/*
 * Re-runs the selection handlers for seven grids on the form. For each grid it reads the current
 * selected-row count, wraps it in a RowselectedEventArgs and calls that grid's handler with the
 * grid's view, as if a selection event had fired.
 */
using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// Each event argument is built with null as its first value, so handlers get no
        /// originating row object here.
        /// </summary>
        private void BindResultGrids()
        {
            int reviewSelectedCount = reviewGrid.GetSelectedCount();
            // Only the review grid also supplies its rows to the handler.
            var reviewRows = reviewGrid.GetRows();

            gridEntity_rowSelected(reviewGrid.GetGridView(),
                new RowselectedEventArgs(null, reviewSelectedCount, reviewRows));


            // The remaining six handlers get null for rows and receive only the selected count.
            int orderResultsPrimarySelectedCount = orderResultsPrimary.GetSelectedCount();
            UpdateOrdersTabCaption(orderResultsPrimary.GetGridView(),
                new RowselectedEventArgs(null, orderResultsPrimarySelectedCount, null));


            int casesSelectedCount = casesLoader.GetSelectedCount();
            UpdateDocumentsTabCaption(casesLoader.GetGridView(),
                new RowselectedEventArgs(null, casesSelectedCount, null));


            int documentsSelectedCount = documentsLoader.GetSelectedCount();
            UpdateSummaryCaption(documentsLoader.GetGridView(),
                new RowselectedEventArgs(null, documentsSelectedCount, null));


            int microbiologySelectedCount = microbiologyGrid.GetSelectedCount();
            UpdateSelectedCountCaption(microbiologyGrid.GetGridView(),
                new RowselectedEventArgs(null, microbiologySelectedCount, null));


            int orderResultsQuinarySelectedCount = orderResultsQuinary.GetSelectedCount();
            UpdateMicrobiologyTabCaption(orderResultsQuinary.GetGridView(),
                new RowselectedEventArgs(null, orderResultsQuinarySelectedCount, null));


            int editResultsSelectedCount = editResultsLoader.GetSelectedCount();
            UpdateNotesTabCaption(editResultsLoader.GetGridView(),
                new RowselectedEventArgs(null, editResultsSelectedCount, null));
        }
    }
}
