/*
 * Three toolbar click handlers for the invoice batch form share one pattern. Each shows a splash
 * screen, reads row ids from the grid bindings, and runs a billing service call through Task.Run
 * so the UI thread stays free. It then reloads or filters the invoice rows and closes the splash.
 * They share the form's fieldAccess, chargeBinding, invoiceGrid and chargeGrid state, and each
 * disposes the services it creates once its work ends.
 */
#region

using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.LIS.Environment;

#endregion

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        /// <summary>
        /// As an async void event handler, the awaits after Task.Run resume on the UI thread, so
        /// the grid calls after them touch the controls from the thread that owns them.
        /// </summary>
        private async void OnAuditItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true,
                ResourceStrings.GetString2(14725),
                null, false, true,
                ParentFormState.Unlocked);

            using (var chargeService = GlobalConfiguration.Current.Services
                       .Get<IProviderService>().Create<ChargeService>())
            {
                using (var billingOrderService =
                       GlobalConfiguration.Current.Services.Get<IProviderService>()
                           .Create<BillingOrderService>())
                {
                    // Both id lists are copied with ToList before any await, so later grid changes
                    // cannot alter which invoices and charges are processed.
                    var invoicesIds = Enumerable.ToList(fieldAccess.GetRowIds());
                    var chargeIds = Enumerable.ToList(chargeBinding.GetRowIds());

                    // The selected charges are set to Cancelled (the item is the no-charge action)
                    // before the reload, so LoadChargesByIdsAsync shows the state after this change.
                    await Task.Run(() => chargeService.UpdateStatus(chargeIds, MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Cancelled));

                    // The reload is awaited before the visible rows are read, because
                    // AllChargesCancelled tests the charge data that this load brings in.
                    await LoadChargesByIdsAsync(invoicesIds);

                    // For example, if invoices 7 and 9 are visible and only 7 now has every charge
                    // cancelled, orderIds is [7].
                    var orderIds = fieldAccess.GetVisibleRows()
                        .Where(AllChargesCancelled)
                        .Select(DelegateCache.Instance.SelectInvoiceId)
                        .ToList();

                    // When no invoice has all its charges cancelled, the billing status update,
                    // row filter and refresh are all skipped, and only the invoice filter below is
                    // reapplied.
                    if (orderIds.Any())
                    {
                        await Task.Run(() => billingOrderService.UpdateBillingStatus(orderIds));

                        // The rows are narrowed to the invoices whose billing status was just
                        // updated.
                        fieldAccess.FilterRows(item => orderIds.Contains(DelegateCache.Instance.SelectInvoiceId(item)));
                        invoiceGrid.UnSelectAllRow();
                        chargeGrid.Clear();
                        ScheduleRefresh();
                    }

                    // This runs whether or not any order status changed.
                    ApplyInvoiceFilter();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void OnChargeInvoicesItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true,
                ResourceStrings.GetString2(14725),
                null, false, false,
                ParentFormState.Unlocked);

            // The invoice ids of all rows are captured up front and used both for the
            // recalculation and for the filter that follows.
            var invoiceClientPatientIds =
                Enumerable.ToList(fieldAccess.GetRows().Select(DelegateCache.Instance.SelectInvoiceId));

            using (var chargesFromRescheduleService = GlobalConfiguration.Current.Services
                       .Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceChargeServices>())
            {
                using (var billingOrderService =
                       GlobalConfiguration.Current.Services.Get<IProviderService>()
                           .Create<BillingOrderService>())
                {
                    await Task.Run(() => chargesFromRescheduleService.ReCalculateChargesBySp(invoiceClientPatientIds));
                }
            }

            // For example, with rows for invoices 3 and 5 recalculated, the filter keeps the rows
            // whose invoice id is 3 or 5.
            fieldAccess.FilterRows(item => invoiceClientPatientIds.Contains(DelegateCache.Instance.SelectInvoiceId(item)));
            SplashHelper.CloseSplash(true);
        }

        private async void OnDiagnosisItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(409252), false, true,
                ParentFormState.Unlocked);

            var chargesIds = Enumerable.ToList(fieldAccess.GetRowIds());

            using (var form = new DiagnosisPickerForm(null, 0))
            {
                // The splash is closed before the picker opens so that the modal dialog can take
                // input.
                SplashHelper.CloseSplash(true);
                // A cancelled dialog returns at once; the splash is already closed, so nothing
                // else needs cleanup.
                if (WinFormsHelpers.ShowDialogTracked(form, this) != DialogResult.OK) return;

                SplashHelper.ShowSplashForm(this, true, true,
                    ResourceStrings.GetString2(14725),
                    null, false, true,
                    ParentFormState.Unlocked);

                // The selected diagnosis ids are read while the form is still alive inside the
                // using block.
                var diagnosisIds = Enumerable.ToList(form.GetSelectedIds());

                using (var service = GlobalConfiguration.Current.Services
                           .Get<IProviderService>().Create<DiagnosisService>())
                {
                    await Task.Run(() => service.AddDiagnosisToOrder(chargesIds, diagnosisIds));

                    // The same row ids passed to AddDiagnosisToOrder drive the reload, so the grid
                    // shows the rows that were just updated.
                    await LoadChargesByIdsAsync(chargesIds);

                    invoiceGrid.UnSelectAllRow();
                    chargeGrid.Clear();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
