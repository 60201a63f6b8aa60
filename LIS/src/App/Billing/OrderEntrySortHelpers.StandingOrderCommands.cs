/*
 * Two handlers act on the grid's selected orders. One loads the first selected order's patient
 * requisitions into a reusable dialog behind a splash form. The other sends selected standing
 * orders down a single-edit or multi-schedule path.
 */
namespace App.Billing
{
    using System.Linq;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;

    internal partial class OrderEntrySortHelpers : GridForm
    {
        private async void ShowPatientRequisitions()
        {
            var currentOrder = GetSelectedOrders().FirstOrDefault();

            if (currentOrder == null)
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true,
                                        ResourceStrings.GetString2(14725),
                                        ResourceStrings.GetString2(395274),
                                        false, false, ParentFormState.Locked);

            // The selection form is created once, kept in the field and reused, then reloaded with
            // each patient's orders.
            if (bindingHelper == null)
                bindingHelper = await SelectPatientForm.CreateAsync();

            await bindingHelper.InitializeOrdersAsync(currentOrder.PatientId);

            // The splash closes before the dialog is shown, and the filter panel refreshes after
            // that call returns.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(bindingHelper, reportGrid.Options);

            RefreshFilterPanel();
        }

        private async void SaveSelectedStandingOrders()
        {
            var selectedOrders = GetSelectedOrders().ToList();

            if (!selectedOrders.Any())
                return;

            // Exactly one selected order goes to the single-order editor, while two or more are
            // scheduled together.
            if (selectedOrders.Count == 1)
                await EditScheduleAsync(selectedOrders.First());
            else
                await ScheduleOrdersAsync(selectedOrders);
        }
    }
}
