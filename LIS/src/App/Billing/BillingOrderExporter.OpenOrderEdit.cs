/*
 * Opens the first selected order in a requisition edit form and, only when the edit ends with OK,
 * refreshes the parent view behind a locking splash screen.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        #region Order Edit
        /// <summary>
        /// Open the first selected order in the requisition form and refresh the view when it is saved
        /// </summary>
        private async void OpenOrderEdit()
        {
            // Only the first selected order is edited; with no selection the method returns before
            // any splash is shown.
            var order = GetSelectedOrders().FirstOrDefault();
            if (order == null)
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var editForm = new OrderRequisitionForm2())
            {
                // The splash covers only the form's construction and is closed before the awaited
                // edit begins.
                SplashHelper.CloseSplash(true);
                await editForm.ShowOrder(this, OrderEditSource.Default, order.Id, true);

                if (editForm.DialogResult != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                RefreshParentView();
                SplashHelper.CloseSplash(true);
            }
        }
        #endregion
    }
}
