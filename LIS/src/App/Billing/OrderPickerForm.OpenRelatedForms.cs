/*
 * Opens follow-up windows for the orders currently picked in the order picker: result release,
 * charge order editing, order comments and microbiology results. Each handler reads the picked
 * rows from orderPickerBindings and shows a splash while the target form is created
 * asynchronously. It closes the splash before showing the form modally through
 * WinFormsHelpers.ShowDialogTracked with this form as owner, and the using block disposes the form
 * afterward. Three handlers reload orderGrid afterward, and the charge-order handler reloads only
 * the edited order.
 */
using System.Linq;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class OrderPickerForm : ScannerForm
    {
        private async void OpenResultRelease()
        {
            // ToList snapshots the picked rows, but the projection to ids stays deferred and runs
            // only when ResultReleaseForm2.OpenAsync enumerates it; no empty-selection check is
            // made here.
            var ids = orderPickerBindings.GetRows().ToList().Select(DelegateCache.Instance.SelectOrderId10);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var form = await ResultReleaseForm2.OpenAsync(ids))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                // Reloads the whole grid after the dialog closes, while the form is still
                // undisposed.
                orderGrid.ReloadData();
            }
        }

        private async void EditChargeOrder()
        {
            // Only the first picked row is edited; any further selected rows are ignored.
            var firstOrder = orderPickerBindings.GetRows().FirstOrDefault();
            if (firstOrder == null)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var selectedOrder = await ChargeOrderForm.CreateAsync(firstOrder.Id, true))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(selectedOrder, this);
                // The order list is refreshed only when the charge order form reports unsaved
                // changes; otherwise nothing reloads.
                if (selectedOrder.HasUnsavedChanges)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                    // Reloads just this one order id rather than the full grid, then clears the
                    // row selection.
                    await LoadOrdersAsync(false, new[] { firstOrder.Id });
                    orderGrid.UnSelectAllRow();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void OpenOrderComments()
        {
            var orders = orderPickerBindings.GetRows().ToList();
            // Returns without showing any splash or form when no rows are picked.
            if (!orders.Any())
            {
                return;
            }
            // The ids are materialized into a list before the splash appears.
            var ids = orders.Select(DelegateCache.Instance.GetLisId).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var form = await OrderCommentsForm.CreateAsync(ids))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private async void OpenMicrobiologyResultsGrid()
        {
            var ids = orderPickerBindings.GetRows().ToList().Select(DelegateCache.Instance.SelectOrderId6);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var form = await MicrobiologyResultsGrid.CreateAsync(ids, null, null, SelectionOptions.None))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
            // Unlike the other handlers, this reload runs after the form has already been
            // disposed.
            orderGrid.ReloadData();
        }

        private async void OpenMicrobiologyResult()
        {
            var ids = orderPickerBindings.GetRows().ToList().Select(DelegateCache.Instance.SelectOrderId11);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var form = await MicrobiologyResultForm.CreateFormAsync(ids))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                orderGrid.ReloadData();
            }
        }
    }
}
