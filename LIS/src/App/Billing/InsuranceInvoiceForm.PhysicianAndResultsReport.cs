/*
 * Handles two toolbar actions on the insurance invoice form and provides two async helpers that
 * filter order ids. Assigning a physician filters the charge grid rows, requires them to reduce to
 * a single order key, loads that invoice's ordering physicians into a picker dialog and applies
 * the chosen physician to the charges on a worker thread. The required-results report runs a check
 * over every loaded invoice row, using a service created for that click, and then shows either a
 * PDF report or an empty-result message. One helper passes ids through a queued reorder step and
 * an order loader; the other drops ids reported as concurrent after warning the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        /// <summary>
        /// Lets the user pick an ordering physician and assigns it
        /// to the selected insurance charges of a single invoice.
        /// </summary>
        private async void DxBarManager1_ItemClick(object sender, ItemClickEventArgs e)
        {
            var context = new InsuranceChargeContext();
            context.Owner = this;
            context.Charges = chargeInsuranceRules.GetRows()
                .Where(DelegateCache.Instance.IsChargeTypeAllowed)
                .ToList();
            context.AllowedInvoiceIds = context.Charges
                .Select(DelegateCache.Instance.GetChargeOrderKey)
                .Distinct()
                .ToList();

            // Proceeds only when the filtered charges yield exactly one distinct key; zero or
            // several keys end the handler silently.
            if (context.AllowedInvoiceIds.Count != 1)
                return;

            // First throws if no invoice row satisfies the context predicate, so the grids must
            // stay in step with each other.
            var invoice = invoiceInsurances.GetRows().First(context.MatchesFirstAllowedId);
            List<int> physicianIds = invoice.OrderingPhysicians.Select(DelegateCache.Instance.GetPhysicianId).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var pickerDialog = new PhysicianGridForm())
            {
                await pickerDialog.LoadPhysiciansAsync(physicianIds);
                var scope = new PhysicianMatchScope();
                scope.ParentScope = context;

                // The splash is closed before the modal picker opens so it does not cover the
                // dialog.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(pickerDialog, this) != DialogResult.OK)
                    return;

                // An empty selection yields the default 0, which ends the handler without changing
                // any charge.
                scope.PhysicianId = pickerDialog.GetSelectedIds().FirstOrDefault();
                if (scope.PhysicianId == 0)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(411820), false, false, ParentFormState.Locked);

                scope.Physician = invoice.OrderingPhysicians.First(scope.MatchesPhysicianId);
                // The assignment runs off the UI thread, and the grid is refreshed only afterwards
                // so it shows the updated charges.
                await Task.Run(scope.AddPhysicianToCharges);

                SplashHelper.CloseSplash(true);
                chargeInsuranceRules.RefreshView();
            }
        }

        /// <summary>
        /// Builds and shows the report of results still required
        /// for the loaded insurance invoices.
        /// </summary>
        private async void RequiredResultsReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            var context = new MissingInfoCheckContext();
            context.Invoices = invoiceInsurances.GetRows().ToList();

            // With no invoice rows there is nothing to check, so no splash or service is created.
            if (!context.Invoices.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            context.InvoiceInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();

            // The using block disposes the service both after the report is built and on the early
            // return for an empty result.
            using (context.InvoiceInsuranceService)
            {
                List<RequiredResultDTO> results = await Task.Run<List<RequiredResultDTO>>(context.RunMissingInfoCheck);

                if (!results.Any())
                {
                    // The splash must close before the message box, or it would stay over the
                    // locked form.
                    SplashHelper.CloseSplash(true);
                    MessageDialogs.ShowMessage(Resources.RejectionReportEmpty, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                    return;
                }

                var report = ReportFactory.Instance.CreateReport<RequiredResultDTO>(results, ReportTypeEnum.RequiredResults, ReportFormat.Pdf, null, null, null);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowModeless(report, this, true, true);
            }
        }

        /// <summary>
        /// Returns the order ids that are still pending for the given ids.
        /// </summary>
        private async Task<IEnumerable<int>> GetPendingOrderIdsAsync(IEnumerable<int> ids)
        {
            var loader = new OrderLoader();
            loader.Owner = this;

            // Empty input returns an empty sequence before any reorder or load work starts.
            if (!ids.Any())
                return Enumerable.Empty<int>();

            loader.OrderIds = await ReorderChargeIdsQueuedAsync(ids);
            // The loader's return value is not used; the ids returned are the ones assigned to
            // loader.OrderIds.
            await Task.Run<IEnumerable<int>>(loader.LoadOrders);

            return loader.OrderIds;
        }

        /// <summary>
        /// Warns about orders that are being edited elsewhere and
        /// returns the given ids without them.
        /// </summary>
        private async Task<IEnumerable<int>> ExcludeConcurrentOrdersAsync(IEnumerable<int> ids)
        {
            var context = new ConcurrenceContext();
            context.Owner = this;
            context.LookupOrderIds = ids;

            Dictionary<int, string> concurrentOrders = await Task.Run<Dictionary<int, string>>(context.LoadOrderNames);

            if (concurrentOrders.Any())
            {
                // These keys are the ids to exclude; their count is formatted into the alert, and
                // each distinct entry text is added on its own line.
                IEnumerable<int> concurrentIds = concurrentOrders.Keys.Distinct();
                List<string> entries = concurrentOrders
                    .Select(DelegateCache.Instance.GetEntryText)
                    .Distinct()
                    .ToList();
                string text = string.Join(Environment.NewLine, entries);

                MessageDialogs.ShowMessage(
                    string.Format(Resources.OrderConcurrenceAlert, concurrentIds.Count()) + Environment.NewLine + text,
                    ReviewStage.Approved,
                    MessageBoxButtons.OK,
                    "",
                    null);

                // The splash is shown again after the alert, and it is still open when this method
                // returns.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
                // Except also removes duplicates, so ids {5, 5, 6, 7} with concurrent orders 5 and
                // 7 return {6}.
                return context.LookupOrderIds.Except(concurrentIds);
            }

            return context.LookupOrderIds;
        }
    }
}
