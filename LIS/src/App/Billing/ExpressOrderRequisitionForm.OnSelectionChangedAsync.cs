using System;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm
    {
        /// <summary>
        /// The test picker raises SelectionChanged when its lookup asks for a reload, so the
        /// candidate tests are loaded again.
        /// </summary>
        private async void OnSelectionChangedAsync(object sender, EventArgs e)
        {
            await LoadAllAsync();
        }
    }
}
