/*
 * Reloads invoice and charge data for an invoice form and previews a required-results report. Slow
 * steps (extra-info lookup, charge creation) are run on a worker thread through Task.Run and
 * awaited, so the follow-up UI work runs only after they finish. RefreshCharges and ReloadCharges
 * take ids from invoices.GetRowIds() and fall back to the InvoiceIds of the visible rows when that
 * list is empty. FilterAndLoadChargesAsync depends on charge creation finishing before the charges
 * are loaded.
 */
namespace App.Billing {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.BusinessLogic.Services.Reports;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Constants;
    using MIVITIX.Core.Shared.Enums;
    using LIS.Express.Forms.Billing.Enums;
    using MIVITIX.LIS.Environment;
    using System.Threading.Tasks;

    internal partial class InvoiceForm2 : ScannerForm {
        // Previews the Required Result Report
        private async void ShowRequiredResultsReport(IList<RequiredResultDTO> requiredResults) {
            var extraInfo = new ExtraInfoState();
            extraInfo.RequiredResults = requiredResults;
            // Distinct drops repeated ids when several results share an invoice, e.g. results for
            // invoices 5, 5 and 7 give ids 5 and 7.
            extraInfo.InvoiceIds = requiredResults.Select(x => x.InvoiceId).Distinct();
            // The service is disposed when the block ends, so ApplyExtraInfo and report creation
            // both run while it is still alive.
            using (extraInfo.MissingInfoService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<MissingInformationServices>()) {
                // The report is built only after this completes, so it reads the RequiredResults
                // as updated by ApplyExtraInfo.
                await Task.Run(() => extraInfo.ApplyExtraInfo());
                var report = ReportFactory.Instance.CreateReport<RequiredResultDTO>(extraInfo.RequiredResults, ReportTypeEnum.RequiredResults, ReportFormat.Pdf, null, null, null);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowModeless(report, ParentForm, true, true);
            }
        }

        // Applies the charge filter and loads the charges of the given invoices
        private async Task FilterAndLoadChargesAsync(IEnumerable<int> invoiceIds) {
            // Charges are created first and awaited, so the load below sees them.
            await ApplyChargeFilterAsync(invoiceIds);
            // The ids are turned into a list here because the same sequence was already handed to
            // the charge creator.
            await LoadChargesAsync(invoiceIds.ToList());
        }

        // Creates the charges of the given invoices in the background
        protected internal async Task ApplyChargeFilterAsync(IEnumerable<int> invoiceIds) {
            var chargeCreator = new ChargeCreator { InvoiceIds = invoiceIds };
            await Task.Run(() => chargeCreator.CreateCharges());
        }

        // This Method loads the data grid view of main form according to the any recent changes
        private async Task LoadCurrentInvoiceAsync() {
            // With no current invoice id there is nothing to refetch, so the method does nothing.
            if (invoiceId.HasValue) {
                var resultDTO = await FetchInvoicesAsync(invoiceId.Value);
                ResetSelectedInvoices(resultDTO);
            }
        }

        // This Method gets the Data from Invoice Service listing the data according to data given in the data grid view of main form
        private async void RefreshCharges(bool forceRefresh, bool preserveSelection) {
            SplashHelper.ShowSplashForm(parent: this, useFadeIn: true, useFadeOut: true, message: ResourceStrings.GetString2(14725), tag: ResourceStrings.GetString2(408951), useDarkSkin: false, refreshIfOpen: false, parentFormState: ParentFormState.Locked);
            var selectedIds = invoices.GetRowIds().ToList();
            // When the row-id list is empty, the visible rows' InvoiceIds are used instead, and
            // preserveSelection is forced to false.
            if (selectedIds.Any()) {
                await LoadNewInvoicesAsync(selectedIds, preserveSelection);
            } else {
                var invoiceIds = invoices.GetVisibleRows().Select(x
                    => x.InvoiceId).ToArray();
                await LoadNewInvoicesAsync(invoiceIds, false);
            }
            // The view is refreshed and the splash closed only after the awaited load has
            // finished.
            RefreshInvoiceView();
            SplashHelper.CloseSplash(true);
        }

        // This Method loads the Data Grid Based on the status
        private async void ReloadCharges() {
            // In Update mode with a current invoice, the edit state is cleared and only that
            // invoice is refetched, skipping the grid-based path below.
            if (formStatus == InvoiceFormStatus.Update &&
                invoiceId.HasValue) {
                invoiceEditEntity.Clear();
                await LoadCurrentInvoiceAsync();
                return;
            }
            // While the form is loading, the reload is skipped.
            if (!IsLoading) {
                var invoiceIds = invoices.GetRowIds().ToList();
                if (!invoiceIds.Any())
                    invoiceIds
                        = invoices.GetVisibleRows()
                            .Select(x => x.InvoiceId)
                            .ToList();
                AssignCharges(invoiceIds);
            }
        }

        // This Method loads different invoice according to their ids
        private async Task LoadNewInvoicesAsync(IEnumerable<int> ids, bool preserveSelection) {
            // Only Add mode loads anything; any other status leaves the form unchanged.
            if (formStatus == InvoiceFormStatus.Add) {
                // The ids are made into a list once, so the same list goes to all three calls
                // below.
                IList<int> pendingIds = ids.ToList();
                var resultData = await LoadClientOrdersAsync(pendingIds, false);
                BeginLoading(pendingIds, false);
                SetInvoicesAndRun(pendingIds, resultData, preserveSelection);
            }
        }
    }
}
