/*
 * Loads invoices for a set of order ids into the form, shows a PDF report of required results, and
 * refreshes patient data. The order-loading path caps the id count, drops orders reported by
 * LoadOrderMessagesAsync, and passes a shared LoadContext through background locking to a final
 * apply step on the UI thread. Splash screens opened around these operations are closed when the
 * work ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing {
    partial class InvoiceForm3 : ScannerForm {
        async void ShowRequiredResultsReport(IList<RequiredResultDTO> requiredResults) {
            // Several required results can share an order, so the order ids are de-duplicated
            // before the missing information is added to them.
            var ids = requiredResults.Select(c => c.Id).Distinct();

            using (var missingInfoServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MissingInformationServices>()) {
                // The lambda captures requiredResults, so if SetExtraInfoRequiredResult replaces
                // the list through ref, the report below receives the replaced list.
                await Task.Run(() => missingInfoServices.SetExtraInfoRequiredResult(ref requiredResults, ids));

                var report = ReportFactory.Instance.CreateReport<RequiredResultDTO>(requiredResults, ReportTypeEnum.RequiredResultsOfSamples, ReportFormat.Pdf, null, null, null);

                // The splash is closed only after the report has been built, just before it is
                // shown modelessly.
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowModeless(report, ParentForm, true, true);
            }
        }

        async Task LoadInvoicesVariantAsync(IEnumerable<int> ids, bool isReadOnly) {
            var context = new LoadContext { owner = this, ids = ids };

            var requestedIds = context.ids.ToList();
            // For example, 1200 requested ids with a cap of 1000 reports 200 skipped and keeps the
            // first 1000.
            if (requestedIds.Count > MaxGridRows) {
                int maxRows, skipped;
                maxRows = MaxGridRows;
                skipped = requestedIds.Count - maxRows;

                MessageDialogs.ShowMessage(
                    string.Format(LIS.Properties.Resources.ElementAmountRestriction1000, skipped),
                    ReviewStage.Approved,
                    MessageBoxButtons.OK,
                    "",
                    this);

                context.ids = requestedIds.Take(maxRows).ToList();
            }

            var concurrence = await LoadOrderMessagesAsync(context.ids);
            // When no order is locked, every capped id is loaded.
            context.orderIds = context.ids.ToList();

            if (concurrence.Any()) {
                var lockedIds = concurrence.Keys.Distinct();
                // Orders keyed in the concurrence result are excluded from loading.
                context.orderIds = context.ids.Except(lockedIds).ToList();

                ShowOrderConcurrenceAlert(concurrence);
            }

            await Task.Run<IEnumerable<int>>(context.GetOrderIdsForLock);

            // If every order was excluded, the splash is closed here because nothing will be
            // loaded.
            if (!context.orderIds.Any()) {
                SplashHelper.CloseSplash(true);

                return;
            }

            actionButton.Visible = !isReadOnly;

            context.invoices = await GetInvoiceClientPatientsAsync(context.orderIds, false);

            InvokeOnUiThread3(context.ApplyAndClear);
        }

        async Task SaveRequiredResultsAsync(IEnumerable<int> resultIds) {
            await LoadPatientIdsAsync(resultIds);
            // Patient ids are loaded before the refresh that uses the same ids.
            await RefreshPatientsAsync(resultIds.ToList());
        }

        static async Task CreateChargesAsync(IEnumerable<int> orderIds) {
            await Task.Run(new ChargeCreator { OrderIds = orderIds }.CreateCharges);
        }

        async Task LoadAsync() {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

            // selectedPatientId must have a value, or Value throws.
            var invoices = await LoadInvoicesAsync(selectedPatientId.Value);
            BindInvoices(invoices);

            SplashHelper.CloseSplash(true);
        }
    }
}
