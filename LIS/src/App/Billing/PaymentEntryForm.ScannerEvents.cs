/*
 * Handles the scanner events for the payment entry form. A scanned barcode is forwarded, resolved
 * to a visit id, and that visit's invoices are fetched and added to the payment grid if they are
 * not already shown. A splash form locks the parent while lookups run and is closed when the work
 * finishes. When a scanner connects, the base load logic runs, connection status is checked on a
 * single-thread scheduler, and the grid editor's scanner state is set on the UI thread.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Core.Extensions.Schedulers;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class PaymentEntryForm : ScannerForm
    {
        #region Methods
        private async void Instance_ScannerDataReceived(BarCode e)
        {
            // The barcode is forwarded before validation, so ForwardBarCode also receives null or
            // empty scans.
            ForwardBarCode(e);

            if (string.IsNullOrEmpty(e?.Data))
            {
                LISLogger.WriteWarningLog(ResourceStrings.GetString2(278261) + GetType().Name + ResourceStrings.GetString2(215633));
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var visitId = await CountMatchesAsync(e.Data);

            // A result of 0 means no visit matched. The splash is closed before returning so the
            // parent form does not stay locked.
            if (visitId == 0)
            {
                LISLogger.WriteWarningLog(ResourceStrings.GetString2(408439) + e.Data + ResourceStrings.GetString2(215633));
                SplashHelper.CloseSplash(true);
                return;
            }

            // The id is wrapped in a one-item list to suit RefreshInvoicesAsync, which fetches
            // nothing if the visit is already in the grid.
            var visitIds = new List<int>() { visitId };
            await RefreshInvoicesAsync(visitIds);

            SplashHelper.CloseSplash(true);
        }

        private async void Instance_ScannerConnected(EventArgs e)
        {
            OnLoadBase(e);

            if (WinFormsHelpers.IsInDesignMode(this))
            {
                return;
            }

            var isAnyScannerConnected = await Task<bool>.Factory.StartNew(
                      ScannerService.Default.IsAnyScannerConnected,
                      SingleThreadTaskScheduler.Instance);

            InvokeOnUiThread3(() =>
            {
                // The form may be closed while the status check is running, so a disposed form is
                // left untouched.
                if (IsDisposed || Disposing)
                {
                    return;
                }

                // A connected scanner maps to Ascending and no connection maps to Descending.
                gridEditor.ScannerState = isAnyScannerConnected ? SortOrder2.Ascending : SortOrder2.Descending;
            });
        }

        private async void ProcessPaymentsOnClosing()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Collects the VisitID of each visible row, in grid order.
            var paymentIds = paymentGrid.GetVisibleRows().Select(p => p.VisitID).ToArray();
            await ProcessIds(paymentIds);

            SplashHelper.CloseSplash(true);
        }

        private async Task RefreshInvoicesAsync(IEnumerable<int> paymentIds)
        {
            // Except yields distinct ids that are not already visible. For example, input {5, 7,
            // 7} with row 5 visible gives [7].
            var missingIds = paymentIds.Except(paymentGrid.GetVisibleRows().
                Select(p => p.VisitID)).ToList();

            if (!missingIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var payments = await FetchInvoicesInfoAsync(missingIds);

            // The grid is updated through InvokeOnUiThread3 because the await may resume off the
            // UI thread.
            InvokeOnUiThread3(() =>
            {
                paymentGrid.AddRange(payments);
                paymentGrid.RefreshView();
            });

            SplashHelper.CloseSplash(true);
        }

        private async Task OfflineTransactionProcessing(IEnumerable<int> visitIds)
        {
            // Uses the same filtering as RefreshInvoicesAsync, so only ids that are not already
            // visible are fetched.
            var scanNotLogon = visitIds.Except(paymentGrid.GetVisibleRows().
                Select(p => p.VisitID)).ToList();

            if (!scanNotLogon.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var offlineVisitIds = await FetchInvoicesInfoAsync(scanNotLogon);

            paymentGrid.AddRange(offlineVisitIds);
            paymentGrid.RefreshView();

            SplashHelper.CloseSplash(true);
        }
        #endregion
    }
}
