/*
 * Handles barcode scans on the patient payment form by loading patients or invoice data for ids
 * not yet visible in the grid. ScanningPO forwards the scan, resolves the barcode data to an id
 * and passes it to RefreshInvoicesAsync, which drops already-visible ids, fetches the rest and
 * applies them on the UI thread. ScanningPB reprocesses every visible row id. OnLoad checks for a
 * connected scanner off the UI thread, then updates scanner state. A splash form locks the parent
 * while each step runs.
 */
namespace App.Billing
{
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

    internal partial class PatientPaymentForm : ScannerForm
    {
        private async Task AddMissingPatientsAsync(IEnumerable<int> ids)
        {
            FilterState state = new FilterState();
            // Except also removes duplicates: requested {3,5,5,7} with visible {5} gives [3,7].
            state.MissingIds = ids.Except(this.patients.GetVisibleRows().Select(i => i.Id)).ToList();
            // Returns before the splash is shown when everything is already visible, so there is
            // nothing to close.
            if (!state.MissingIds.Any())
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The fetch runs on the thread pool; the await resumes on the form's context, so
            // AddRange and RefreshView touch the grid from the UI thread.
            IList<PaymentPatientDTO> paymentPatients = await Task.Run(new Func<IList<PaymentPatientDTO>>(state.FetchPatients));
            this.patients.AddRange(paymentPatients);
            this.patients.RefreshView();
            SplashHelper.CloseSplash(true);
        }

        private async Task RefreshInvoicesAsync(IEnumerable<int> ids)
        {
            RefreshContext context = new RefreshContext();
            context.Owner = this;
            // Same filtering as in AddMissingPatientsAsync, so an already visible patient is not
            // fetched again.
            List<int> missingIds = ids.Except(this.patients.GetVisibleRows().Select(i => i.Id)).ToList();
            if (!missingIds.Any())
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            context.Patients = await this.GetInvoicesInfoAsync(missingIds);
            // The fetched patients are stored on the context first so ApplyPatients can read them
            // when invoked on the UI thread.
            this.InvokeOnUiThread3(new Action(context.ApplyPatients));
            SplashHelper.CloseSplash(true);
        }

        public async void ScanningPO(BarCode barCode)
        {
            // Forwarding happens before validation, so empty or null scans are still forwarded.
            this.ForwardBarCodeScan(barCode);
            if (string.IsNullOrEmpty(barCode?.Data))
            {
                LISLogger.WriteWarningLog(string.Concat(ResourceStrings.GetString2(278261), this.GetType().Name, ResourceStrings.GetString2(215633)));
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            int paymentPatientID = await this.GetRecordCountAsync(barCode.Data);
            // Zero is treated as no match; the splash opened above is closed before returning.
            if (paymentPatientID == 0)
            {
                LISLogger.WriteWarningLog(string.Concat(ResourceStrings.GetString2(408439), barCode.Data, ResourceStrings.GetString2(215633)));
                SplashHelper.CloseSplash(true);
                return;
            }
            List<int> intList = new List<int>()
            {
                paymentPatientID
            };
            await this.RefreshInvoicesAsync(intList);
            SplashHelper.CloseSplash(true);
        }

        public async void ScanningPB(BarCode barCode)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The visible ids are copied into an array before the await, so later grid changes do
            // not alter the set being processed.
            int[] _ids = this.patients.GetVisibleRows().Select(q => q.Id).ToArray();
            await this.ProcessIdsAsync(_ids);
            SplashHelper.CloseSplash(true);
        }

        protected override async void OnLoad(EventArgs e)
        {
            ScannerContext context = new ScannerContext();
            context.Owner = this;
            // base.OnLoad runs before the design-mode check, so the Load event is still raised in
            // the designer.
            base.OnLoad(e);
            if (WinFormsHelpers.IsInDesignMode(this))
                return;
            // The scanner check runs on the shared single-thread scheduler rather than the UI
            // thread.
            context.IsScannerConnected = await TaskFactoryExtensions.StartNew<bool>(Task<bool>.Factory, new Func<bool>(ScannerService.Default.IsAnyScannerConnected), SingleThreadTaskScheduler.Instance);
            this.InvokeOnUiThread3(new Action(context.UpdateScannerState));
        }
    }
}
