/*
 * Refreshes the selection state of the form's grids by reading each grid's current selected count
 * and sending it through the same handlers that a selection change uses. It also passes a report
 * transmission on to instant scheduling.
 */
namespace App.Billing
{
    using LIS.Express.Core.ExpressGridEditEntity;

    using MIVITIX.Core.Domain.Data.Entities.Transmissions;

    internal partial class ReportTransmitter : ScannerForm
    {
        private void BindGrids()
        {
            // The order grid is handled first. It is the only grid whose selected rows are passed
            // along, so its handler gets both the count and the rows.
            var selectedCount = this.OrderSelection.GetSelectedCount();
            var selectedRows = this.OrderSelection.GetRows();
            this.OnRowSelectedAsync(this.OrderSelection.GetGridView(), new RowselectedEventArgs(null, selectedCount, selectedRows));

            // Each remaining grid passes null for the rows, so its caption updater gets only the
            // count. The pairing of grid to caption is fixed here: for example, FinalResults
            // drives UpdateSecondPageCaption.
            var primaryCount = this.PrimaryResults.GetSelectedCount();
            this.UpdateOrderCountCaption(this.PrimaryResults.GetGridView(), new RowselectedEventArgs(null, primaryCount, null));

            var secondaryCount = this.SecondaryResults.GetSelectedCount();
            this.UpdateThirdPageCaption(this.SecondaryResults.GetGridView(), new RowselectedEventArgs(null, secondaryCount, null));

            var tertiaryCount = this.TertiaryResults.GetSelectedCount();
            this.UpdateFourthPageCaption(this.TertiaryResults.GetGridView(), new RowselectedEventArgs(null, tertiaryCount, null));

            var microbiologyCount = this.MicrobiologyResults.GetSelectedCount();
            this.UpdateExtraPageCaption(this.MicrobiologyResults.GetGridView(), new RowselectedEventArgs(null, microbiologyCount, null));

            var finalCount = this.FinalResults.GetSelectedCount();
            this.UpdateSecondPageCaption(this.FinalResults.GetGridView(), new RowselectedEventArgs(null, finalCount, null));

            var quaternaryCount = this.QuaternaryResults.GetSelectedCount();
            this.UpdateFifthPageCaption(this.QuaternaryResults.GetGridView(), new RowselectedEventArgs(null, quaternaryCount, null));
        }

        private void ValidateTransmission(ReportTransmission transmission)
        {
            bool result = ScheduleInstantTransmission(transmission);
        }
    }
}
