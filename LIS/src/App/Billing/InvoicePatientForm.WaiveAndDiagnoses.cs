/*
 * Adds bulk actions to the invoice patient form: waiving charges, attaching diagnoses to orders or
 * invoices, and opening pending billing orders. Each action reads the current rows from
 * invoiceActions and shows a locked splash. It then runs its service call on a worker thread
 * through Task.Run, inside a using block that disposes the service. Afterwards it refreshes the
 * grids through ReorderChargesAsync or ApplyChargeIdsAsync and closes the splash. The diagnosis
 * actions close the splash before their picker dialog and reopen it only after OK, so cancelling
 * leaves no splash open.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        /// <summary>
        /// Being async void, any exception from the awaited work is not returned to the caller.
        /// </summary>
        private async void WaiveSelectedCharges()
        {
            var invoiceData = new InvoiceData2();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209), false, false, ParentFormState.Locked);

            // Identities are captured before the worker runs, so the later filter and reorder use
            // the same list the waive received.
            invoiceData.orderIds = invoiceActions.GetRows()
                                                 .Select(DelegateCache.Instance.GetInvoiceIdentity)
                                                 .ToList();

            var chargeData = new ChargeData();
            chargeData.orderState = invoiceData;

            // Both services are assigned onto chargeData so WaiveCharges can reach them, and they
            // are disposed only after the awaited worker finishes.
            using (chargeData.chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (chargeData.billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                await Task.Run(() => chargeData.WaiveCharges());
            }

            // Keeps only rows for which invoiceData.IsOrderIncluded returns true, evaluated after
            // the waive has run against invoiceData.
            invoiceActions.FilterRows(invoiceData.IsOrderIncluded);
            await ReorderChargesAsync(invoiceData.orderIds);

            SplashHelper.CloseSplash(true);
        }

        private async void AddDiagnosisToSelectedOrders()
        {
            var orderData = new DiagnosisData();
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);

            orderData.OrderIds = invoiceActions.GetRowIds().ToList();

            // The splash is closed here so the modal picker can be used; any result other than OK
            // returns before a service is created or data changes.
            using (var dialog = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);
                orderData.DiagnosisIds = dialog.GetSelectedIds().ToList();

                using (orderData.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                {
                    await Task.Run(() => orderData.AddDiagnosesToOrder());
                    // Awaited inside the using block, so the diagnosis service is still undisposed
                    // while the charge refresh runs.
                    await ApplyChargeIdsAsync(orderData.OrderIds);

                    // Clearing the selection and the charge grid stops charges for the previous
                    // selection from staying on screen.
                    invoiceGrid.UnSelectAllRow();
                    chargeGrid.Clear();

                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void AddDiagnosisToSelectedInvoices()
        {
            var diagnosisData = new DiagnosisInvoiceData();
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);

            diagnosisData.diagnosisIds = invoiceActions.GetRows()
                                                       .Select(DelegateCache.Instance.GetInvoicePatientId)
                                                       .ToList();

            using (var dialog = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);
                diagnosisData.orderIds = dialog.GetSelectedIds().ToList();

                using (diagnosisData.diagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                {
                    await Task.Run(() => diagnosisData.LinkDiagnoses());
                }

                // Here the service is already disposed before the refresh, and the refresh covers
                // every visible row rather than only the captured selection.
                invoiceGrid.UnSelectAllRow();
                await ApplyChargeIdsAsync(invoiceActions.GetVisibleRows().Select(DelegateCache.Instance.GetInvoiceRef));

                SplashHelper.CloseSplash(true);
            }
        }

        private async void ShowBillingOrders()
        {
            // Ids are captured before the dialog opens, so the refresh afterwards covers the same
            // invoices as the dialog.
            int[] invoiceIds = invoiceActions.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);

            // The orders form is built asynchronously for Pending status while the splash shows,
            // then the splash closes before the form is shown modally.
            using (BillingOrdersForm ordersForm = await BillingOrdersForm.ProcessOrdersAsync(invoiceIds, BillingStatus.Pending, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(ordersForm, this);
            }

            // This second splash has no message text and covers the refresh, which runs whatever
            // result the dialog returned.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await ApplyChargeIdsAsync(invoiceIds);

            SplashHelper.CloseSplash(true);
        }
    }
}
