using DevExpress.XtraBars;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// Toolbar item of the release-order grid; runs the form's release of the selected orders.
        /// </summary>
        private void OnReleaseSelectedItemClick(object sender, ItemClickEventArgs e) => ReleaseSelectedOrders();
    }
}
