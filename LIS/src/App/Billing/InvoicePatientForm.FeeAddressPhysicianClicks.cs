/*
 * Four button handlers each open a modal dialog and apply what it returns to the orders listed in
 * the invoice grid. A splash screen covers the service work, and each handler closes it before its
 * dialog opens. When the work succeeds, each handler either reapplies charges
 * (ApplyChargeIdsAsync) or removes them (RemoveChargeIdsAsync), then unselects every invoice row
 * and clears the charge grid. The handlers are async void, so an exception after an await is not
 * returned to any caller.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Task = System.Threading.Tasks.Task;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        private async void btn_TravelFee_Click()
        {
            // The ids are read before the dialog opens, so the charges reapplied afterwards belong
            // to the rows present when the button was clicked.
            var orderIds = invoiceActions.GetRowIds().ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var travelFeeForm = new TravelFeeForm2(default(TravelFeeType), null))
            {
                // HandleRefreshRequested runs each time the dialog raises FeeCalculated, while the
                // dialog is still open.
                travelFeeForm.FeeCalculated += HandleRefreshRequested;
                // The splash is closed before the dialog is shown, because the dialog blocks until
                // the user closes it.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(travelFeeForm, this);
            }
            // No dialog result is checked here, so charges are reapplied whichever way the dialog
            // closes.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Unlocked);
            await ApplyChargeIdsAsync(orderIds);
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void btn_PatientAddress_Click()
        {
            var invoiceData = invoiceActions.GetRows();
            // This is true only if every row has the same PatientID. Rows for patients 5 and 5
            // form one group and give true. Patients 5 and 7 give false, and no rows give zero
            // groups and false.
            var distinctByPatient = invoiceData.GroupBy(i => new { i.PatientID }).Count() == 1;
            var patientIds = invoiceData.Select(i => i.PatientID).ToArray();

            using (var patientAddressForm = new PatientAddressForm(patientIds, distinctByPatient))
            {
                WinFormsHelpers.ShowDialogTracked(patientAddressForm, this);
                // After the dialog, the visible rows are filtered by the captured patient ids.
                // Every visible row for those patients is refreshed, not only the rows read before
                // the dialog.
                var guaranteeAccountIds = invoiceActions.GetVisibleRows()
                    .Where(i => patientIds.Contains(i.PatientID))
                    .Select(i => i.Id);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                await ApplyChargeIdsAsync(guaranteeAccountIds);
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void btn_AssignPhysician_Click()
        {
            var orderIds = invoiceActions.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var physicianForm = new PhysicianGridForm())
            {
                SplashHelper.CloseSplash(true);
                // Any result other than OK returns before a splash is shown or anything is
                // changed.
                if (WinFormsHelpers.ShowDialogTracked(physicianForm, this) != DialogResult.OK)
                    return;

                var physicianOrderIds = physicianForm.GetAllIds().ToList();
                // An empty physician selection also returns without assigning anything or
                // refreshing.
                if (!physicianOrderIds.Any())
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                using (var physicianService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>())
                {
                    // Task.Run keeps the service call off the UI thread. The service is disposed
                    // only after the await finishes.
                    await Task.Run(() => physicianService.AddPhysicianToOrders(orderIds, physicianOrderIds));
                }
                // Unlike the other handlers, this one removes charges for the orders instead of
                // reapplying them.
                await RemoveChargeIdsAsync(orderIds);
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void btn_AdditionalFee_Click()
        {
            // This splash is shown over ParentForm before the ids are read.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409320), false, true, ParentFormState.Unlocked);
            var OrderIds = invoiceActions.GetRowIds().ToList();
            using (var additionalFeeForm = new AdditionalFeeSelectionForm())
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(additionalFeeForm, this) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409373), false, true, ParentFormState.Unlocked);
                var FeeIds = additionalFeeForm.GetSelectedIds().ToList();
                using (var AdditionalFeeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
                {
                    // Charges are reapplied only after the fee service call has finished.
                    await Task.Run(() => AdditionalFeeService.AddAdditionalFeeToOrder(OrderIds, FeeIds));
                    await ApplyChargeIdsAsync(OrderIds);
                    invoiceGrid.UnSelectAllRow();
                    chargeGrid.Clear();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
