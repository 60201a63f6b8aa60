using System;

namespace App.Billing
{
    internal partial class RequisitionForm
    {
        /// <summary>
        /// "Search Requisitions": picks requisitions and adds them to the list.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            SelectRequisitions();
        }

        /// <summary>
        /// The select button cancels the chosen requisitions with the comments entered.
        /// </summary>
        private void selectButton_Click(object sender, EventArgs e)
        {
            CancelSelectedRequisitions();
        }

        private async void OnCancelClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await EditSelectedRequisitionAsync();
        }

        private void OnSendClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AttachDocuments();
        }

        private void OnRefreshClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowPatientOrders();
        }
    }
}
