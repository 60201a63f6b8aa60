/*
 * Handles the invoice form's order menu commands: billing orders, travel fee, patient address,
 * physician assignment and additional fee. Most handlers take row ids from the invoice grid, show
 * a locked splash while work runs, close it before opening a modal dialog, and then refresh the
 * affected charges. The charge-edit selection and grid are cleared after the address and physician
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        private async void menuBillingOrders_Click(object sender, EventArgs e)
        {
            // Ids are captured before the dialog so that the refresh afterwards covers the same
            // rows the orders dialog processed.
            var ids = invoiceGrid.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);

            using (var ordersForm = await BillingOrdersForm.ProcessOrdersAsync(ids, BillingStatus.Sent, false))
            {
                // The splash is closed before the modal dialog opens, and a second splash covers
                // the charge refresh that follows.
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(ordersForm, this);
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await UpdateChargeOrderAsync(ids);

            SplashHelper.CloseSplash(true);
        }

        private void menuTravelFee_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using var travelFeeForm = new TravelFeeForm2(TravelFeeType.None, null);

            // A calculated fee triggers HandleLoadRequested. The subscription lasts only as long
            // as the dialog, which is disposed when the method returns.
            travelFeeForm.FeeCalculated += HandleLoadRequested;

            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowDialogTracked(travelFeeForm, this);
        }

        private async void menuPatientAddress_Click(object sender, EventArgs e)
        {
            var selectedPatients = invoiceGrid.GetRows();

            // Only one client among the selected rows
            bool isSingleClient = selectedPatients.GroupBy(patient => new { patient.ClientId }).Count() == 1;

            int[] patientIds = selectedPatients.Select(patient => patient.PatientID).ToArray();

            // For example, rows of clients 5 and 5 give one group, so isSingleClient is true;
            // clients 5 and 7 give two groups, and an empty selection gives zero, so both are
            // false.
            using var addressForm = new PatientAddressForm(patientIds, isSingleClient);

            if (WinFormsHelpers.ShowDialogTracked(addressForm, this) != DialogResult.OK)
            {
                return;
            }

            // Ids come from every visible row of the edited patients, not just the selected rows.
            // The query is lazy and is only enumerated in the non-update branch.
            IEnumerable<int> ids = invoiceGrid.GetVisibleRows()
                .Where(patient => patientIds.Contains(patient.PatientID))
                .Select(patient => patient.Id);

            // In update status the whole form reloads; otherwise only the affected rows are
            // refreshed and the charge-edit state is reset.
            if (formStatus == InvoiceFormStatus.Update)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                await LoadAsync();

                SplashHelper.CloseSplash(true);
            }
            else
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                await UpdateChargeOrderAsync(ids);

                chargeEditEntity.UnSelectAllRow();
                chargeEditGrid.Clear();

                SplashHelper.CloseSplash(true);
            }
        }

        private async void menuAssignPhysician_Click(object sender, EventArgs e)
        {
            int[] orderIds = invoiceGrid.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using var physicianForm = new PhysicianGridForm();

            SplashHelper.CloseSplash(true);

            if (WinFormsHelpers.ShowDialogTracked(physicianForm, this) != DialogResult.OK)
            {
                return;
            }

            List<int> physicianIds = physicianForm.GetAllIds().ToList();

            // Confirming with no physician chosen ends here, before any splash or assignment.
            if (!physicianIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The assignment runs off the UI thread, and its awaited result is followed by a sync
            // of the same orders.
            await Task.Run(() => AssignPhysicians(orderIds, physicianIds));

            await SyncPatientsAsync(orderIds, false, false);

            chargeEditEntity.UnSelectAllRow();
            chargeEditGrid.Clear();

            SplashHelper.CloseSplash(true);
        }

        private async void menuAdditionalFee_Click(object sender, EventArgs e)
        {
            List<int> items = invoiceGrid.GetRowIds().ToList();

            // No splash is shown here. The rows are refreshed after the fee workflow finishes,
            // whatever it did.
            await OrderFeeWorkflow.ApplyAdditionalFeeAsync(items, this);

            await UpdateChargeOrderAsync(items);
        }
    }
}
