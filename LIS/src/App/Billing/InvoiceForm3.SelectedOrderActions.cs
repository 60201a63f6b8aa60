/*
 * Four async void handlers for the invoice grid share one pattern: show a locked splash, collect
 * ids from the grid rows, run the work on a background thread with services created from the
 * global provider, refresh charge order data through UpdateChargeOrderAsync, then close the
 * splash. The two diagnosis handlers close the splash before showing a picker dialog and reopen it
 * only after the user confirms with OK. The services are disposed when their using blocks end.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        private async void RemoveSelectedInvoices()
        {
            InvoiceIdFilter filter = new InvoiceIdFilter();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null,
                false, false, ParentFormState.Locked);
            // The ids are taken from the grid before filtering. The same array is then used for
            // the row predicate and passed to UpdateChargeOrderAsync.
            filter.allowedIds = invoiceGrid.GetRowIds().ToArray();
            invoiceGrid.FilterRows(new Predicate<InvoiceClientPatientDTO>(filter.ContainsInvoice));
            ApplyMissingTypeFilter();
            RefreshGrids();
            await UpdateChargeOrderAsync(filter.allowedIds);
            SplashHelper.CloseSplash(true);
        }

        #region Actions
        private async void ApplyWaiverToSelectedOrders()
        {
            InvoiceBatch batch = new InvoiceBatch();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209),
                false, false, ParentFormState.Locked);
            // Each row is projected to an int through the cached delegate. The resulting list both
            // feeds the charge context and later drives the grid filter and the charge-order
            // update.
            batch.OrderIds = invoiceGrid.GetRows()
                .Select(new Func<InvoiceClientPatientDTO, int>(DelegateCache.Instance.GetInvoiceRecordIdOfInvoice))
                .ToList();

            ChargeContext2 context = new ChargeContext2();
            context.Filter = batch;
            // Both services are awaited inside their using blocks, so they stay alive until the
            // background task finishes and are disposed right after.
            using (context.Charges = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (context.BillingOrders = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                // Task.Run moves ApplyWaiverAndBilling off the UI thread. The locked splash keeps
                // the form unusable meanwhile.
                await Task.Run(new Action(context.ApplyWaiverAndBilling));
            }

            // The grid is filtered only after the waiver work completes, using the order ids
            // already stored on the batch.
            invoiceGrid.FilterRows(new Predicate<InvoiceClientPatientDTO>(batch.MatchesListedOrder));
            await UpdateChargeOrderAsync(batch.OrderIds);
            SplashHelper.CloseSplash(true);
        }

        private async void AddDiagnosesToSelectedOrders()
        {
            DiagnosisAssigner assigner = new DiagnosisAssigner();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252),
                false, true, ParentFormState.Locked);
            assigner.orderIds = invoiceGrid.GetRowIds().ToList();

            using (DiagnosisPickerForm picker = new DiagnosisPickerForm(null, 0))
            {
                // The splash is closed before the modal picker appears. If the dialog returns
                // anything other than OK, the method ends with no splash open and no work done.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(picker, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true,
                        ParentFormState.Locked);
                    assigner.diagnosisIds = picker.GetSelectedIds().ToList();
                    using (assigner.diagnosisService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                    {
                        // The charge update and the grid clearing below run while diagnosisService
                        // is still in scope, so it is disposed only after the splash closes.
                        await Task.Run(new Action(assigner.AddDiagnosesToOrder));
                        await UpdateChargeOrderAsync(assigner.orderIds);
                        chargeEditEntity.UnSelectAllRow();
                        chargeEditGrid.Clear();
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }

        private async void AddDiagnosesToSelectedPatients()
        {
            AddDiagnosesState state = new AddDiagnosesState();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true,
                ParentFormState.Locked);
            // InvoiceIds is filled from GetInvoicePatientKey for each row, not from GetRowIds as
            // in the order-level handler.
            state.InvoiceIds = invoiceGrid.GetRows()
                .Select(new Func<InvoiceClientPatientDTO, int>(DelegateCache.Instance.GetInvoicePatientKey))
                .ToList();

            using (DiagnosisPickerForm picker = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(picker, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true,
                        ParentFormState.Locked);
                    state.DiagnosisIds = picker.GetSelectedIds().ToList();
                    using (state.DiagnosisService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                    {
                        // Unlike the order-level handler, only the background task sits inside the
                        // using block. The service is disposed before the grid and charge refresh.
                        await Task.Run(new Action(state.AddDiagnosesToPatient));
                    }

                    chargeEditEntity.UnSelectAllRow();
                    // The refresh uses the LIS id values of the currently visible rows, rather
                    // than the ids collected before the dialog.
                    await UpdateChargeOrderAsync(invoiceGrid.GetVisibleRows()
                        .Select(new Func<InvoiceClientPatientDTO, int>(DelegateCache.Instance.GetInvoiceLisIdValue)));
                    SplashHelper.CloseSplash(true);
                }
            }
        }
        #endregion
    }
}
