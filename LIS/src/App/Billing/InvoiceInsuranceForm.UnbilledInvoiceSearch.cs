/*
 * Loads unbilled invoices into the insurance invoice form from lists of selected ids, and exports
 * a report of missing required-result information. Both search methods do the same first steps.
 * They cap the id list at MaxDisplayedCount and warn about the rows dropped. They then pass the
 * ids to MapIdNamesAsync, remove every id it returns as a key, and show those entries through
 * ShowConcurrenceAlert. After that they fetch orders on a worker thread. The first method keeps
 * its state in an InvoiceMapHolder and refreshes the grids itself. The second keeps its state in a
 * FilterClosure and hands the refresh to the UI thread.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        #region UnBilledInvoice

        /// <summary>
        /// Shows a splash that locks the parent form while searching, and closes it before
        /// returning early when no ids are left after filtering.
        /// </summary>
        private async Task SearchServicesUnbilledInvoicesBasedOnSearchCriteria(IEnumerable<int> servicesUnbilledIdList, bool keepVisible)
        {
            var invoiceMap = new InvoiceMapHolder();
            invoiceMap.Owner = this;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            invoiceMap.ids = servicesUnbilledIdList.ToList();

            // For example, 1200 ids against a cap of 1000 report 200 lost rows, and only the first
            // 1000 are kept in input order.
            if (invoiceMap.ids.Count > MaxDisplayedCount)
            {
                var maxRows = MaxDisplayedCount;
                var rowsLost = invoiceMap.ids.Count - maxRows;

                DialogResult result = MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.ElementAmountRestriction1000, rowsLost), ReviewStage.Approved, MessageBoxButtons.OK, "", this);

                //Remove items:
                servicesUnbilledIdList = invoiceMap.ids = invoiceMap.ids.Take(maxRows).ToList();
            }

            // Passes the reassigned list, so the lookup only covers ids that survived the cap.
            var unbilledInvoicesIds = await this.MapIdNamesAsync(servicesUnbilledIdList);

            // Starts as the whole capped list and is only narrowed when the lookup returns
            // entries.
            invoiceMap.orderIds = servicesUnbilledIdList.ToList();

            if (unbilledInvoicesIds.Any())
            {
                var idFoundInLeftJoin = unbilledInvoicesIds.Keys.Distinct();
                // Except is a set operation, so it also removes duplicates: ids 5, 7, 7, 9 with
                // key 7 leave 5 and 9.
                invoiceMap.orderIds = servicesUnbilledIdList.Except(idFoundInLeftJoin).ToList();
                this.ShowConcurrenceAlert(unbilledInvoicesIds);
            }

            var invoiceGridKeysFetchTask = Task.Run(() => invoiceMap.GetOrders());
            var invoiceGridKeys = await invoiceGridKeysFetchTask;

            if (!invoiceMap.orderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // The cancel button is hidden when keepVisible is true.
            this.cancelButton.Visible = !keepVisible;

            SplashHelper.CloseSplash(true);

            this.processedCount = 0;
            // ContainsId is the row predicate, applied before the newly loaded invoices are
            // appended.
            this.invoiceInsurances.FilterRows(invoiceMap.ContainsId);

            // Task.Run unwraps the task returned by LoadInvoicesAsync, so awaiting it yields the
            // loaded invoices.
            var insurancesFetchTask = Task.Run(() => invoiceMap.LoadInvoicesAsync());
            var insurances = await insurancesFetchTask;

            SplashHelper.CloseSplash(true);

            // The order is: append, reload, clear the charge selection and the invoice grid, then
            // start the load.
            this.invoiceInsurances.AddRange(insurances);
            this.ReloadAll();
            this.chargeGrid.UnSelectAllRow();
            this.invoiceGrid.Clear();
            // Receives invoiceMap.ids, which is the capped list, not the filtered list.
            this.BeginLoad(invoiceMap.ids);
        }

        /// <summary>
        /// Repeats the capping and concurrence filtering above, but stores its state on a
        /// FilterClosure.
        /// </summary>
        private async Task SearchUnbilledInvoicesBasedOnSearchCriteria(IEnumerable<int> studyOrdersIdList, bool keepVisible)
        {
            var filter = new FilterClosure();
            filter.Form = this;
            filter.SelectedOrderIds = studyOrdersIdList;

            var studyOrders = filter.SelectedOrderIds.ToList();

            if (studyOrders.Count > MaxDisplayedCount)
            {
                var maxRows = MaxDisplayedCount;
                var rowsLost = studyOrders.Count - maxRows;

                MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.ElementAmountRestriction1000, rowsLost), ReviewStage.Approved, MessageBoxButtons.OK, "", this);

                // Only SelectedOrderIds is capped; the local studyOrders list keeps the full
                // count.
                filter.SelectedOrderIds = studyOrders.Take(maxRows).ToList();
            }

            var unbilledInvoicesIds = await this.MapIdNamesAsync(filter.SelectedOrderIds);

            filter.OrderIds = filter.SelectedOrderIds.ToList();

            if (unbilledInvoicesIds.Any())
            {
                var idFoundInLeftJoin = unbilledInvoicesIds.Keys.Distinct();
                filter.OrderIds = filter.SelectedOrderIds.Except(idFoundInLeftJoin).ToList();
                this.ShowConcurrenceAlert(unbilledInvoicesIds);
            }

            var invoiceGridKeysFetchTask = Task.Run(() => filter.GetOrderIds());
            var invoiceGridKeys = await invoiceGridKeysFetchTask;

            if (!filter.OrderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            this.cancelButton.Visible = !keepVisible;

            filter.Invoices = await this.GetInvoicesInsurance(filter.OrderIds, false);
            // ResetSelection runs through InvokeOnUiThread3 after the invoices are stored on the
            // closure.
            this.InvokeOnUiThread3(filter.ResetSelection);
        }

        /// <summary>
        /// Being async void, it returns to its caller at the first await, and the caller cannot
        /// await its completion.
        /// </summary>
        private async void ExportReport(IList<RequiredResultDTO> requiredResults)
        {
            var export = new ExportClosure();
            export.requiredResults = requiredResults;
            // One id per distinct required result, read through a cached delegate.
            export.extraInfoIds = export.requiredResults.Select(DelegateCache.Instance.GetRequiredResultId).Distinct();

            // The service lives only for this export and is disposed when the block ends, after
            // the report is shown.
            using (export.missingInformationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MissingInformationServices>())
            {
                await Task.Run(() => export.SetExtraInfoRequiredResult());

                var report = ReportFactory.Instance.CreateReport<RequiredResultDTO>(export.requiredResults, ReportTypeEnum.RequiredResultsMissingInformation, ReportFormat.Pdf, null, null, null);

                SplashHelper.CloseSplash(true);
                // Shows the report modeless, with ParentForm passed as its owner.
                WinFormsHelpers.ShowModeless(report, this.ParentForm, true, true);
            }
        }
        #endregion
    }
}
