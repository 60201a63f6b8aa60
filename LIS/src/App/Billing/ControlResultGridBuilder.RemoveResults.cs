namespace App.Billing
{
    internal partial class ControlResultGridBuilder
    {
        /// <summary>
        /// Takes one control, with the result rows it carries, out of the entry grids (nothing has
        /// been saved for it yet), like RemoveSelectedControls does for the selected controls.
        /// </summary>
        private void RemoveControlResultsAsync(int controlId)
        {
            controlResults.FilterRows(control => control.Id == controlId);
            pendingGrid.Clear();
            ResetSelection();
        }

        /// <summary>
        /// Takes the result rows of one lot of one control out of the result grid; the control stays.
        /// </summary>
        private void RemoveLotTestAsync(int lotId, int controlId)
        {
            results.FilterRows(result => result.ControlId == controlId && result.QcLotDto != null && result.QcLotDto.Id == lotId);
            ResetSelection();
        }
    }
}
