using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        /// <summary>
        /// Each fetch runs its loader on a worker thread; the loaders create and dispose their own
        /// service, so the fetches of LoadInsuranceInvoicesAsync can run side by side.
        /// </summary>
        private Task<IList<InvoiceInsuranceDTO>> FetchInvoicesAsync(IEnumerable<int> orderIds)
        {
            InvoiceLoader loader = new InvoiceLoader();
            loader.orderIds = orderIds;
            return Task.Run(new Func<IList<InvoiceInsuranceDTO>>(loader.GetInvoicesByOrders));
        }

        private Task<IList<BasicBillingInfoDTO>> FetchBasicBillingInfoAsync(IEnumerable<int> orderIds)
        {
            BillingInfoLoader loader = new BillingInfoLoader();
            loader.orderIds = orderIds;
            return Task.Run(new Func<IList<BasicBillingInfoDTO>>(loader.LoadBillingInformation));
        }

        private Task<IList<OrderingPhysicianDTO>> FetchOrderingPhysiciansAsync(IEnumerable<int> orderIds)
        {
            OrderingPhysiciansQuery query = new OrderingPhysiciansQuery();
            query.orderIds = orderIds;
            return Task.Run(new Func<IList<OrderingPhysicianDTO>>(query.LoadOrderingPhysicians));
        }

        private Task<List<DiagnosisDTO>> FetchDiagnosesAsync(IEnumerable<int> orderIds)
        {
            DiagnosisLoader loader = new DiagnosisLoader();
            loader.orderIds = orderIds;
            return Task.Run(new Func<List<DiagnosisDTO>>(loader.LoadDiagnoses));
        }

        private Task<IList<CaseOrderDTO>> FetchCaseOrdersAsync(IEnumerable<int> orderIds)
        {
            CaseOrderLoader loader = new CaseOrderLoader();
            loader.orderIds = orderIds;
            return Task.Run(new Func<IList<CaseOrderDTO>>(loader.LoadCases));
        }

        private Task<IList<ChargeInsuranceDTO>> FetchChargesAsync(IEnumerable<int> orderIds, bool manualMode)
        {
            ChargeLoader loader = new ChargeLoader();
            loader.orderIds = orderIds;
            loader.manualMode = manualMode;
            return Task.Run(new Func<IList<ChargeInsuranceDTO>>(loader.LoadCharges));
        }

        /// <summary>
        /// Runs the batched charge load (BackgroundRunner) for the given orders on a worker
        /// thread.
        /// </summary>
        private Task RunInBackground(IEnumerable<int> orderIds, bool manualMode)
        {
            BackgroundRunner runner = new BackgroundRunner();
            runner.form = this;
            runner.orderIds = orderIds;
            runner.manualMode = manualMode;
            return Task.Run(new Action(runner.RunChargeLoad));
        }

        /// <summary>
        /// Reloads the charges of the given orders into their invoices and waits until the load
        /// is done.
        /// </summary>
        private async Task SelectChargesAsync(IEnumerable<int> orderIds, bool manualMode)
        {
            await RunInBackground(orderIds.ToList(), manualMode);
            RefreshData();
        }

        /// <summary>
        /// Puts freshly loaded invoices in place of the rows for the same orders.
        /// </summary>
        private void UpdateInvoiceList(IEnumerable<int> orderIds, IList<InvoiceInsuranceDTO> invoices)
        {
            InvoiceSelectionUpdate update = new InvoiceSelectionUpdate();
            update.form = this;
            update.orderIds = orderIds;
            update.invoices = invoices;
            update.ApplyInvoiceChanges();
        }

        /// <summary>
        /// Raised with the new value when a charge's first diagnosis is changed in the grid.
        /// </summary>
        private event EventHandler<int> selectionChanged;
    }
}
