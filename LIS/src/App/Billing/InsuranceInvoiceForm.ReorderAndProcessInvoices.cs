/*
 * Fetches invoice charges for the grid's rows from an invoice insurance service, pushes the grid's
 * rows back to it, and writes the results onto the grid rows. Each entry point reads row data from
 * `invoiceInsurances`, awaits a service or submit call, and then updates or hands on the rows. The
 * click handler, `ReorderCharges` and `ProcessInvoices` show a splash form first and close it
 * last. `ReloadSelectedInvoicesAsync` marks refreshed rows `Pending` and then clears the grid
 * selection.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;


namespace App.Billing
{

    internal partial class InsuranceInvoiceForm : ScannerForm
    {




        /// <summary>
        /// Takes the OrderRequisitionId of every row from `GetRows` and fetches their invoices. It
        /// copies the charges onto each visible row by `Code`, then passes the visible rows to
        /// `LoadCharges`.
        /// </summary>
        private async void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {

            #region prompt

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            #endregion prompt

            // The proxy stays open until the charges are loaded and the splash is closed.
            using (var serviceProxy = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                var orderRequisitionIds = this.invoiceInsurances.GetRows().Select(c => c.OrderRequisitionId).ToList();

                // `Task.Run` runs the service call and its materialization off the calling thread.
                // `ToList` gives a `List`, so `Find` can be used below.
                var invoiceInsurances = await Task.Run(() => serviceProxy.GetInvoicesByOrderIds(orderRequisitionIds).ToList());

                // Only visible rows get new charges, although the request used the ids from
                // `GetRows`.
                var currentInvoiceInsurances = this.invoiceInsurances.GetVisibleRows().ToList();
                foreach (var invoiceInsurance in currentInvoiceInsurances)
                {
                    // Find returns null when the service sends no invoice with this Code,
                    // so the Charges read then throws; every listed invoice needs a match in the
                    // reply.
                    invoiceInsurance.Charges = invoiceInsurances.Find(c => c.Code == invoiceInsurance.Code).Charges;
                }

                this.LoadCharges(currentInvoiceInsurances);

                SplashHelper.CloseSplash(true);
            }

        }

        private async void ReorderCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Each row from `GetRowList` becomes a key through `DelegateCache`, and the whole key
            // array is sent in one awaited call.
            var rowKeys = this.invoiceInsurances.GetRowList().Select(DelegateCache.Instance.GetInvoiceRowKey).ToArray();
            await this.SendInvoicesAsync(rowKeys);

            SplashHelper.CloseSplash(true);
        }

        private async Task ReloadSelectedInvoicesAsync()
        {
            var orderRequisitionIds = this.invoiceInsurances.GetRows().Select(c => c.OrderRequisitionId).ToList();

            using (var serviceProxy = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                var updatedInvoiceInsurances = await Task.Run(() => serviceProxy.GetInvoicesByOrderIds(orderRequisitionIds).ToList());

                // A row is updated only if it is visible and its OrderRequisitionId was part of
                // the request.
                foreach (var invoiceInsurance in this.invoiceInsurances.GetVisibleRows().Where(c => orderRequisitionIds.Contains(c.OrderRequisitionId)))
                {
                    var tempInvoiceInsurance = updatedInvoiceInsurances.FirstOrDefault(c => c.Code == invoiceInsurance.Code);
                    // A row with no `Code` match in the reply keeps its old charges and status.
                    if (tempInvoiceInsurance != null)
                    {
                        invoiceInsurance.JobStatus = OrderRequisitionStatus.Pending;
                        invoiceInsurance.Charges = tempInvoiceInsurance.Charges;
                    }
                }

                // The selection is cleared only after every matched row has been updated.
                this.InvokeOnUiThread3(() => invoiceGrid.UnSelectAllRow());
            }
        }

        private async void ProcessInvoices()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Unlocked);

            var orderRequisitionIds = this.invoiceInsurances.GetRows().Select(c => c.OrderRequisitionId).ToList();
            List<InvoiceInsuranceDTO> processedInvoiceInsurances;

            // For example, if `GetRows` yields ids 5 and 7, those ids are submitted and the rows
            // with them are processed. If it yields none, every row's slot number is submitted and
            // all rows are processed.
            if (orderRequisitionIds.Any())
            {
                await this.SubmitIdsAsync(orderRequisitionIds);
                processedInvoiceInsurances = this.invoiceInsurances.GetRowList().Where(c => orderRequisitionIds.Contains(c.OrderRequisitionId)).ToList();
            }
            else
            {
                var slotNumbers = this.invoiceInsurances.GetRowList().Select(DelegateCache.Instance.GetInvoiceSlotNumber).ToArray();
                await this.SubmitIdsAsync(slotNumbers);
                processedInvoiceInsurances = this.invoiceInsurances.GetRowList().ToList();
            }

            this.QueueChargeLoad();
            // After `QueueChargeLoad`, only rows that pass `IsJobPendingReview` go on to
            // `ProcessSelectedInvoices`.
            this.ProcessSelectedInvoices(processedInvoiceInsurances.Where(DelegateCache.Instance.IsJobPendingReview).ToList());

            SplashHelper.CloseSplash(true);
        }

    }
}
