using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <inheritdoc />
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        /// <summary>
        /// Loads the patients for the given order ids on a worker thread, then applies the filter
        /// and resets the selection on the UI thread. The service is disposed only after both UI
        /// steps have been queued.
        /// </summary>
        private async Task ApplyExpandedIdsAsync(IEnumerable<int> invoiceIds)
        {
            InvoiceFilterClosure filter = new InvoiceFilterClosure();
            filter.Owner = this;
            filter.OrderIds = invoiceIds;
            InvoiceLoadClosure loader = new InvoiceLoadClosure();
            loader.Closure = filter;
            loader.InvoiceClientService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<InvoiceClientService>();
            using (loader.InvoiceClientService)
            {
                InvoiceResetClosure reset = new InvoiceResetClosure();
                reset.Closure = loader;
                // The load runs on the thread pool so the form stays responsive. The loaded list
                // is then handed to the reset step before either UI action runs.
                List<InvoiceClientPatientDTO> invoices = await Task.Run(new Func<List<InvoiceClientPatientDTO>>(reset.Closure.LoadInvoices));
                reset.InvoicesToReset = invoices;
                // The filter is applied before the selection is reset, so the reset works on the
                // freshly filtered grid.
                this.InvokeOnUiThread3(new Action(reset.Closure.Closure.ApplyInvoiceFilter));
                this.InvokeOnUiThread3(new Action(reset.ResetInvoiceSelection));
            }
        }

        private async Task ApplySelectedIdsAsync(IEnumerable<int> patientIds)
        {
            OrderIdFilter filter = new OrderIdFilter();
            filter.OrderIds = patientIds;
            // An empty id list skips loading, refreshing and selection entirely.
            if (filter.OrderIds.Any())
            {
                await this.ApplyExpandedIdsAsync(filter.OrderIds);
                // This query is deferred, so it reads the patient list as it stands when the
                // selection below enumerates it, after the grid refresh.
                IEnumerable<InvoiceClientPatientDTO> patients = this.invoiceClientPatients.GetPatients().Where(new Func<InvoiceClientPatientDTO, bool>(filter.ContainsInvoiceId));
                this.RefreshInvoiceGrid();
                // Only patients whose order job is still incomplete are passed on as selected.
                this.OnInvoicesSelected(patients.Where(new Func<InvoiceClientPatientDTO, bool>(DelegateCache.Instance.IsOrderJobIncomplete)).ToList());
            }
        }

        private async Task RunInBackgroundAsync(IEnumerable<int> patientIds)
        {
            BackgroundClosure closure = new BackgroundClosure();
            closure.Owner = this;
            closure.OrderIds = patientIds;
            // With no ids, no background work is started.
            if (closure.OrderIds.Any())
            {
                await Task.Run(new Action(closure.ApplyConcurrence));
            }
        }
    }
}
