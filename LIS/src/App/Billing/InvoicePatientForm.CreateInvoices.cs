/*
 * Creates patient invoices from the invoice and charge rows visible in the grids, and reports
 * order and missing-information problems. CreateInvoicesAsync confirms with the user, shows a
 * locked wait splash, and runs the service call on a background thread. It then reorders charges,
 * narrows the invoice grid to the processed ids and resets both grids. Each method builds its own
 * InvoicePatientService and disposes it in a finally block, so that happens on early returns and
 * exceptions. ExcludeConcurrentOrdersAsync reopens the wait splash after its alert, so a caller of
 * FilterOrdersAsync should expect a splash to be showing when it returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Properties;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        private async Task CreateInvoicesAsync()
        {
            // Any answer other than Yes leaves without showing the splash or creating a service.
            if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(408858), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) != DialogResult.Yes)
                return;

            SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWait, ResourceStrings.GetString2(267362), false, false, ParentFormState.Locked);

            var invoiceClientPatient = invoiceActions.GetVisibleRows().ToList();

            // Only charges that pass IsChargeBilled are sent for invoicing; invoice rows are taken
            // as they are.
            var chargeClientPatient = chargeActions.GetVisibleRows().Where(IsChargeBilled).ToList();

            var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();

            try
            {
                // The service call runs off the UI thread and is awaited, so the steps below see
                // the new invoices.
                await Task.Run(() => invoiceService.CreatePatientInvoices(invoiceClientPatient, chargeClientPatient));

                // These ids drive both the charge reordering and the grid filter, so both act on
                // the same set of rows.
                var listInvoiceClientPatientIds = invoiceClientPatient.Select(el => el.Id).ToList();

                await ReorderChargesAsync(listInvoiceClientPatientIds);

                invoiceActions.FilterRows(el => listInvoiceClientPatientIds.Contains(el.Id));
            }
            finally
            {
                if (invoiceService != null)
                {
                    invoiceService.Dispose();
                }
            }

            // The grids are reset only after the service is disposed and the invoice filter has
            // been applied.
            RefreshGrids();

            ApplyMissingTypeFilter();

            invoiceGrid.UnSelectAllRow();

            chargeGrid.Clear();

            SplashHelper.CloseSplash(true);

            MessageDialogs.ShowMessage($"{Resources.WorklistGenerateAlert}", ReviewStage.Draft, MessageBoxButtons.OK, "", this);

            // When the form runs interactively, it closes with OK after the user dismisses the
            // alert.
            if (isInteractive)
                DialogResult = DialogResult.OK;
        }

        private async void PrintRequiredResultsReport()
        {
            var invoiceClientPatient = invoiceActions.GetVisibleRows().ToList();

            // With no visible invoice rows, no splash or service is created.
            if (invoiceClientPatient.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWait, null, false, false, ParentFormState.Locked);

                var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();

                try
                {
                    var listRequiredResult = await Task.Run(() => invoiceService.CheckMissingInfo(invoiceClientPatient));

                    // An empty result closes the splash and shows a notice; the finally block
                    // still disposes the service.
                    if (!listRequiredResult.Any())
                    {
                        SplashHelper.CloseSplash(true);

                        MessageDialogs.ShowMessage(Resources.RejectionReportEmpty, ReviewStage.Draft, MessageBoxButtons.OK, "", this);

                        return;
                    }

                    ScannerForm report = ReportFactory.Instance.CreateReport<RequiredResultDTO>(listRequiredResult, ReportTypeEnum.LabTestReferenceValuesReport, ReportFormat.Pdf, null, null, null);

                    SplashHelper.CloseSplash(true);

                    // The report opens modeless, so it does not block this form.
                    WinFormsHelpers.ShowModeless(report, ParentForm, true, true);
                }
                finally
                {
                    if (invoiceService != null)
                    {
                        invoiceService.Dispose();
                    }
                }
            }
        }

        private async Task<IEnumerable<int>> FilterOrdersAsync(IEnumerable<int> arrToCheck)
        {
            // Empty input returns at once, skipping the concurrency check and the query.
            if (!arrToCheck.Any())
            {
                return Enumerable.Empty<int>();
            }

            var orderIds = await ExcludeConcurrentOrdersAsync(arrToCheck);

            // QueryOrders runs on a pool thread and writes back into orderIds, which is returned
            // only after the await finishes.
            await Task.Run(() => orderIds = QueryOrders(orderIds));

            return orderIds;
        }

        private async Task<IEnumerable<int>> ExcludeConcurrentOrdersAsync(IEnumerable<int> arrToCheck)
        {
            var duplicateOrderNumbers = await Task.Run(() => GetDictionaryWithOrderConcurrency(arrToCheck));

            if (duplicateOrderNumbers.Any())
            {
                // The alert's count is the number of distinct conflicting order keys.
                var countDuplicateOrderNumbers = duplicateOrderNumbers.Keys.Distinct().ToList();

                // Each line pairs an order key with its barcode; duplicate lines are dropped
                // before joining.
                var listOrderNumbers = duplicateOrderNumbers.Select(e => $"{Resources.Order}: {e.Key} {Resources.IncludesBarcode}: {e.Value}").Distinct().ToList();

                var allMessageAlert = string.Join(Environment.NewLine, listOrderNumbers);

                MessageDialogs.ShowMessage(string.Format(Resources.OrderConcurrenceAlert, countDuplicateOrderNumbers.Count()) + Environment.NewLine + allMessageAlert, ReviewStage.Approved, MessageBoxButtons.OK, "", null);

                SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWait, null, false, true, ParentFormState.Locked);

                // Except also removes duplicates, for example {5, 7, 7, 9} minus key 7 gives {5,
                // 9}.
                return arrToCheck.Except(countDuplicateOrderNumbers);
            }

            return arrToCheck;
        }
    }
}
