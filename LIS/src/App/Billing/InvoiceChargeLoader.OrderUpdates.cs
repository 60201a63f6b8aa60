/*
 * Handlers that push bulk order changes (travel fee, physicians, billing status, patient address)
 * from the rows picked in invoiceClientPatients. Each one reads the picked ids before opening a
 * modal form, so the later refresh covers the rows picked at the start. A locked splash covers
 * form setup and is closed before the dialog opens, then shown again while the grids reload. Most
 * handlers end by unselecting chargeGrid and clearing invoiceGrid.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        private async void DoUpdateTravelFee()
        {
            // The refresh below runs whatever result the dialog returns.
            var selectedIds = invoiceClientPatients.GetRowIds().ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var frmTravelFee = new TravelFeeForm2(TravelFeeType.SYSARIX, null))
            {
                // Subscribed before the dialog opens so fee events raised while it is shown reach
                // the grid handler.
                frmTravelFee.FeeCalculated += HandleGridEvent;
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(frmTravelFee, this);
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Locked);
            await ApplySelectedIdsAsync(selectedIds);

            chargeGrid.UnSelectAllRow();
            invoiceGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void DoUpdatePhysicians()
        {
            var orderIds = invoiceClientPatients.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var frmPhysician = new PhysicianGridForm())
            {
                SplashHelper.CloseSplash(true);

                // A cancel here returns with the splash already closed and nothing changed.
                if (WinFormsHelpers.ShowDialogTracked(frmPhysician, this) != DialogResult.OK)
                    return;

                var physicianIds = frmPhysician.GetAllIds().ToList();
                // An OK with no physicians picked also leaves the orders untouched.
                if (!physicianIds.Any())
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                using (var physicianService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>())
                {
                    // Runs on a worker thread so the UI stays responsive while the splash is
                    // shown. The service is disposed only after this awaited call finishes.
                    await Task.Run(() => physicianService.AddPhysicianToOrders(orderIds, physicianIds));
                }

                // Reloads through the expanded-id path rather than the selected-id path the other
                // handlers use.
                await ApplyExpandedIdsAsync(orderIds);

                chargeGrid.UnSelectAllRow();
                invoiceGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void UpdateBillingStatus()
        {
            var selectedIds = invoiceClientPatients.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);

            // The form is built asynchronously from the picked ids with Pending status, so the
            // splash stays up until it is ready.
            using (var frmBillingOrders = await BillingOrdersForm.ProcessOrdersAsync(selectedIds, BillingStatus.Pending, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(frmBillingOrders, this);
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await ApplySelectedIdsAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }

        private async void DoUpdatePatientAddress()
        {
            var selectedRows = invoiceClientPatients.GetRows();
            // True only when every picked row has the same ClientId: ClientIds 5,5 form one group,
            // so true; 5,7 form two, so false; an empty selection forms none, so false.
            var isSingleClient = selectedRows.GroupBy(p => new { p.ClientId }).Count() == 1;
            var patientIds = selectedRows.Select(p => p.PatientID).ToArray();

            using (var frmPatientAddress = new PatientAddressForm(patientIds, isSingleClient))
            {
                WinFormsHelpers.ShowDialogTracked(frmPatientAddress, this);

                // Matches by patient, so any visible row for an edited patient is refreshed, even
                // if it was not picked. The query is lazy and is not run at this point.
                var rowIds = invoiceClientPatients.GetVisibleRows()
                    .Where(p => patientIds.Contains(p.PatientID))
                    .Select(p => p.Id);

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await ApplySelectedIdsAsync(rowIds);

                chargeGrid.UnSelectAllRow();
                invoiceGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
