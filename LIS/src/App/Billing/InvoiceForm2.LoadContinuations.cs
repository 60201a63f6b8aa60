/*
 * Loads client charges for the invoice rows in this form and decides when the form may close.
 * Charges come from a billing service: by invoice in Update mode, otherwise by order ids. They are
 * attached to the selected invoice rows, which are then counted in pendingLoads, and the progress
 * bar advances on the UI thread. Per-diem configuration loads on a thread-pool task. Refresh and
 * reset pass invoice ids to BeginLoading, and closing is refused while loadTask is still running.
 */
using DevExpress.XtraBars;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        #region Private Variable
        /// <summary>
        /// True only while a load task exists and has not finished; a faulted or canceled task also
        /// counts as finished.
        /// </summary>
        private bool IsLoading
        {
            get
            {
                return loadTask != null && !loadTask.IsCompleted;
            }
        }
        #endregion Private Variable

        #region Method

        private IList<ChargeClientPatientDTO> FetchCharges(IEnumerable<int> orderIds, bool isGetDayPer = false)
        {
            // The service is created on each call and disposed when the method returns.
            using var invoiceClientServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientServices>();
            // In Update mode invoiceId must have a value or .Value throws, and isGetDayPer is
            // ignored there.
            return formStatus == InvoiceFormStatus.Update
                ? invoiceClientServices.GetInvoiceClientCharges(invoiceId.Value, orderIds)
                : invoiceClientServices.GetClientCharges(orderIds, isGetDayPer);
        }

        private void DistributeCharges(IList<ChargeClientPatientDTO> charges)
        {
            var orderIds = charges.Select(x => x.OrderId).Distinct();
            // This query is deferred, so the Count() at the end of the method evaluates it again
            // against the selected rows at that moment.
            var listInvoice = invoices.GetSelectedRows3().Where(x => orderIds.Contains(x.OrderId));
            foreach (var i in listInvoice)
            {
                // Charges are matched to an invoice by their parent's InvoiceId, not by order id;
                // for example, invoice 7 gets only charges whose Parent.InvoiceId is 7. An invoice
                // with no match gets an empty list but is still marked loaded.
                var chargeInvoice = charges.Where(x => x.Parent.InvoiceId == i.InvoiceId).ToList();
                i.Charges = chargeInvoice;
                i.LoadCharges = true;
                // Only Waiting moves to InProgress; every other status is left as it is.
                if (i.OrderJobStatus == OrderRequisitionStatus.Waiting)
                {
                    i.OrderJobStatus = OrderRequisitionStatus.InProgress;
                }
                chargeInvoice.ForEach(y => y.LoadCharges = true);
            }

            pendingLoads += listInvoice.Count();
            // The bar steps once per call, however many rows were matched.
            InvokeOnUiThread3(() => progressBar.PerformStep());
        }

        private Task<CreateConfigPerDiemDTO> LoadPerDiemConfigAsync(IEnumerable<int> orderIds)
        {
            var taskPerDiem = Task.Run(() =>
            {
                // orderIds is copied into a list when the task runs, not when it is created.
                var configLoader = new PerDiemConfigLoader { InvoiceIds = orderIds.ToList() };
                var configBilling = configLoader.GetCreateConfigPerDiem();
                return configBilling;
            });
            return taskPerDiem;
        }

        private void OnLoadTaskCompleted(Task taskGetInvoiceTotal)
        {
        }

        private void ContinueAfterPerDiem(Task taskGetCompleted)
        {
            InvokeOnUiThread3(() =>
            {
                RefreshInvoiceView();
                RefreshChargesView();
                HideLoadingIndicator();
            });
        }

        private void ContinueAfterLoad(Task taskLoad)
        {
            // This runs on the calling thread; only the error logging is marshaled to the UI
            // thread.
            RefreshInvoiceRows();
            InvokeOnUiThread3(() =>
            {
                if (taskLoad.Exception != null)
                {
                    LISLogger.WriteErrorLog(taskLoad.Exception);
                }
            });
        }

        private void RefreshInvoiceRows()
        {
            // Every selected row not yet flagged is marked loaded, and edit mode on the charges
            // grid is ended.
            invoices.GetSelectedRows3().Where(x => !x.LoadCharges).ToList().ForEach(x => x.LoadCharges = true);
            if (charges.IsEditing)
            {
                charges.IsEditing = false;
            }
        }

        private void ResetSelectedInvoices(List<InvoiceClientPatientDTO> selectedInvoices)
        {
            var invoiceIds = selectedInvoices.Select(x => x.InvoiceId).ToList();
            invoices.FilterRows(x => invoiceIds.Contains(x.InvoiceId));
            invoices.AddRange(selectedInvoices);
            // Reset passes false to BeginLoading, while refresh passes true.
            BeginLoading(invoiceIds, false);
            invoiceEditEntity.UnSelectAllRow();
            chargeEditEntity.Clear();
        }

        private void OnRefreshItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            var invoiceIds = invoices.GetRowIds().ToList();
            // Clearing LoadCharges flags these rows for reload; the layout is saved before the
            // grids are refreshed.
            invoices.GetSelectedRows3().Where(x => invoiceIds.Contains(x.InvoiceId)).ToList().ForEach(invoice =>
            {
                invoice.LoadCharges = false;
            });
            invoices.SaveLayout();
            RefreshGrids();
            chargeEditEntity.Clear();
            BeginLoading(invoiceIds, true);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                // A close already cancelled elsewhere is left alone. Exceptions are logged and
                // swallowed, so base.OnClosing is skipped if one occurs first.
                if (!e.Cancel)
                {
                    bool v = IsLoading;
                    if (v)
                    {
                        MessageDialogs.ShowMessage(ResourceStrings.GetString2(339129), ReviewStage.Approved, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                    }
                    e.Cancel = v;
                }
                base.OnClosing(e);
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
        }
        #endregion Method
    }
}
