/*
 * Marks invoice rows from a set of ids and runs id handling on a worker thread. Both methods wrap
 * the ids in a helper object and do nothing when the sequence is empty.
 */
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

        private async Task ApplySelectedIdsAsync(IEnumerable<int> patientIds)
        {
            OrderIdFilter filter = new OrderIdFilter();
            filter.OrderIds = patientIds;
            if (filter.OrderIds.Any())
            {
                await this.ApplyExpandedIdsAsync(filter.OrderIds);
                // The Where filter is deferred, so it runs only at ToList below, after
                // RefreshInvoiceGrid.
                IEnumerable<InvoiceClientPatientDTO> patients = this.invoiceClientPatients.GetVisibleRows().Where(new Func<InvoiceClientPatientDTO, bool>(filter.ContainsInvoiceId));
                this.RefreshInvoiceGrid();
                // Only rows passing both the id filter and the incomplete-job check reach
                // OnInvoicesSelected, as a materialized list.
                this.OnInvoicesSelected(patients.Where(new Func<InvoiceClientPatientDTO, bool>(DelegateCache.Instance.IsOrderJobIncomplete)).ToList());
            }
        }

        private async Task RunInBackgroundAsync(IEnumerable<int> patientIds)
        {
            BackgroundClosure closure = new BackgroundClosure();
            closure.Owner = this;
            closure.OrderIds = patientIds;
            if (closure.OrderIds.Any())
            {
                // Task.Run moves ApplyConcurrence to the thread pool, and the await resumes the
                // caller once it finishes.
                await Task.Run(new Action(closure.ApplyConcurrence));
            }
        }
    }
}
