/*
 * Opens the first order from the search source in a requisition form and, if the user confirms
 * with OK, reloads the grid, showing a locked loading splash over the parent form while work runs.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;


namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private async void EditOrder()
        {
            // Only the first item is used; with no items, nothing happens.
            var order = orderSearchSource.GetItems().FirstOrDefault();

            if (order != null)
            {
                SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, "Cargando ordenes...", null, false, false, ParentFormState.Locked);
                using (var form = new OrderRequisitionForm2())
                {
                    // The splash is closed before the order form is shown.
                    SplashHelper.CloseSplash(true);
                    await form.ShowOrder(gridEditor.ParentForm, OrderEditSource.Default, order.Id, true);

                    // Any other dialog result leaves the grid unchanged.
                    if (form.DialogResult == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, "Cargando ordenes...", null, false, false, ParentFormState.Locked);
                        gridEditor.ReloadData();
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }
    }
}
