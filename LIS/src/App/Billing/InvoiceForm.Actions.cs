/*
 * Runs the invoice form's row actions: posting the listed orders through a billing-orders dialog,
 * a patient address dialog, a fee dialog, and physician reassignment. Each action captures the
 * current row ids first and shows a locked splash while work runs. The splash is closed before any
 * modal dialog opens. Afterwards the invoices for the captured ids are reloaded so the grids show
 * the result. The methods are async void, so an exception after an await is raised on the UI
 * context rather than returned to a caller.
 */
using LIS.Express.Forms.Billing.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        #region Transaction Methods
        private async void SaveInvoiceNow()
        {
            // The ids are taken before any dialog opens, so the reload below targets the same
            // orders even if the grid changes meanwhile.
            int[] filteredOderSetIds = invoiceSource.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, "Please wait.", "Saving to Invoice...", false, false, ParentFormState.Locked);
            // Orders are processed with status ClientDue before the dialog is created; the splash
            // is closed only once that work finishes.
            using (BillingOrdersForm form = await BillingOrdersForm.ProcessOrdersAsync(filteredOderSetIds, BillingStatus.ClientDue, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }

            // The reload runs whatever result the dialog returned.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait.", null, false, false, ParentFormState.Locked);
            await LoadInvoicesByChargesAsync(filteredOderSetIds);
            SplashHelper.CloseSplash(true);
        }

        private async void CancelInvoiceNow()
        {
            IEnumerable<InvoiceClientPatientDTO> selectedRows = invoiceSource.GetRows();
            // True only when all selected rows share one ClientId: clients 5 and 5 give one group
            // and true, 5 and 7 give false, and no rows give zero groups and false.
            bool isSingleClient = selectedRows.GroupBy(x => new { x.ClientId }).Count() == 1;
            // A patient appears once per selected row, so ids may repeat; Contains below is
            // unaffected.
            int[] patientIds = selectedRows.Select(x => x.PatientID).ToArray();

            using (PatientAddressForm form = new PatientAddressForm(patientIds, isSingleClient))
            {
                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                {
                    // Deferred query: the visible rows are read when LoadInvoicesByChargesAsync enumerates
                    // it, after the dialog has closed.
                    IEnumerable<int> filteredOderSetIds = invoiceSource.GetVisibleRows()
                        .Where(x => patientIds.Contains(x.PatientID))
                        .Select(x => x.OrderId);

                    // In Update status the invoices are reapplied, and the filtered order ids are
                    // not used.
                    if (formStatus == InvoiceFormStatus.Update)
                    {
                        SplashHelper.ShowSplashForm(this, true, true, "Please wait.", null, false, false, ParentFormState.Locked);
                        await ApplyInvoicesAsync();
                        SplashHelper.CloseSplash(true);
                    }
                    else
                    {
                        SplashHelper.ShowSplashForm(this, true, true, "Please wait.", null, false, false, ParentFormState.Locked);
                        await LoadInvoicesByChargesAsync(filteredOderSetIds);
                        // Selection and the second grid are cleared so nothing still points at
                        // rows that were just reloaded.
                        chargeGrid.UnSelectAllRow();
                        chargeGrid2.Clear();
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }

        private async void ChangeBillingToStakeholder()
        {
            List<int> filteredOderSetIds = invoiceSource.GetRowIds().ToList();
            SplashHelper.ShowSplashForm(this, true, true, "Please wait.", null, false, false, ParentFormState.Locked);

            // The form is built with the default fee type and a null argument; OnSelectionChanged
            // is called for each FeeCalculated event while the dialog is open.
            using (TravelFeeForm2 form = new TravelFeeForm2(default(TravelFeeType), null))
            {
                form.FeeCalculated += OnSelectionChanged;
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }

            // Unlike the other actions, this reload does not depend on any dialog result.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait.", "Updating orders...", false, true, ParentFormState.Locked);
            await LoadInvoicesByChargesAsync(filteredOderSetIds);
            chargeGrid.UnSelectAllRow();
            chargeGrid2.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void ChangePhysician()
        {
            int[] filteredOderSetIds = invoiceSource.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, "Please wait.", null, false, false, ParentFormState.Locked);

            using (PhysicianGridForm form = new PhysicianGridForm())
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                {
                    // With no physician chosen, the method returns before any service call or
                    // reload.
                    List<int> physicianIds = form.GetAllIds().ToList();
                    if (!physicianIds.Any())
                        return;

                    SplashHelper.ShowSplashForm(this, true, true, "Please wait.", null, false, false, ParentFormState.Locked);

                    using (PhysicianService service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<PhysicianService>())
                    {
                        // Task.Run keeps the blocking service call off the UI thread; the service
                        // is disposed only after the awaited call completes.
                        await Task.Run(() =>
                        {
                            service.UpdatePhysicianOrders(filteredOderSetIds, physicianIds.ToArray());
                        });
                    }

                    // This reload uses the deleted-charge variant, with both flags false.
                    await LoadInvoicesByChargeDeletedAsync(filteredOderSetIds, false, false);
                    chargeGrid.UnSelectAllRow();
                    chargeGrid2.Clear();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
        #endregion
    }
}
