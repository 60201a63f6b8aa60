/*
 * Runs three invoice-grid actions as async UI handlers: waiving charges, and attaching chosen
 * diagnoses to orders or to patients. Each one shows a locked splash, collects ids from the
 * invoice rows, and creates the services it needs from the provider service. It then runs the
 * billing call on a thread-pool task, disposes the services, and reloads the invoices through
 * LoadInvoicesByChargesAsync. Both diagnosis actions close the splash before the picker dialog
 * opens and show it again only after the user confirms.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        private async void WaiveCharges()
        {
            ChargeFilter2 filter = new ChargeFilter2();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209), false, false, ParentFormState.Locked);
            // The order-id list is taken once, before the worker runs. The same list later drives
            // both the row filter and the reload.
            filter.OrderIdValues = invoiceSource.GetRows().Select(DelegateCache.Instance.GetInvoiceRecordKey).ToList();

            ChargeContext context = new ChargeContext();
            context.OrderFilter = filter;
            context.Charges = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>();
            // Both services are disposed only after the awaited worker finishes, so the waive call
            // never runs against a disposed service.
            using (context.Charges)
            {
                context.BillingOrders = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
                using (context.BillingOrders)
                {
                    // The waive runs on the thread pool, so the UI thread stays responsive while
                    // the splash locks the parent form.
                    await Task.Run(() => context.WaiveAndUpdateOrderCharges());
                }
            }

            // Only rows whose order id is in the filter list are kept, and they are reloaded next.
            invoiceSource.FilterRows(filter.ContainsOrderIdValue);
            await LoadInvoicesByChargesAsync(filter.OrderIdValues);
            SplashHelper.CloseSplash(true);
        }

        private async void AssignOrderDiagnoses()
        {
            BillingContext context = new BillingContext();
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);
            context.ChargeIds = invoiceSource.GetRowIds().ToList();

            using (DiagnosisPickerForm dialog = new DiagnosisPickerForm(null, 0))
            {
                // The splash is closed so it does not cover the modal picker. If the user cancels,
                // the method returns without changing anything.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);
                // The selected diagnoses are applied to the charge ids gathered before the dialog
                // opened.
                context.DiagnosisIds = dialog.GetSelectedIds().ToList();
                context.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>();
                using (context.DiagnosisService)
                {
                    await Task.Run(() => context.AddDiagnosesToOrder());
                    // The reload reuses those same charge ids, so only the affected rows are
                    // refreshed.
                    await LoadInvoicesByChargesAsync(context.ChargeIds);
                    chargeGrid.UnSelectAllRow();
                    chargeGrid2.Clear();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void AssignPatientDiagnoses()
        {
            DiagnosisAssignment assignment = new DiagnosisAssignment();
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);
            // OrderIds is filled with the patient id of each invoice row, not with order ids.
            assignment.OrderIds = invoiceSource.GetRows().Select(DelegateCache.Instance.GetPatientIdOfInvoice).ToList();

            using (DiagnosisPickerForm dialog = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);
                assignment.DiagnosisIds = dialog.GetSelectedIds().ToList();
                assignment.Diagnoses = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>();
                using (assignment.Diagnoses)
                {
                    await Task.Run(() => assignment.AddDiagnosesToPatient());
                }

                chargeGrid.UnSelectAllRow();
                // This reload uses the serials of the currently visible rows, not the ids
                // collected before the dialog.
                await LoadInvoicesByChargesAsync(invoiceSource.GetVisibleRows().Select(DelegateCache.Instance.GetInvoiceRecordSerial));
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
