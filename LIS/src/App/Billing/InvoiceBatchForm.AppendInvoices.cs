/*
 * Loads invoice and charge data through provider-created billing services and merges it into the
 * form's invoice list. Loading runs on Task.Run worker threads, while the list updates and
 * recalculations run after each await. The services are disposed once a using block ends. The
 * reload and apply paths open a locked splash and close it themselves. Of the two append paths,
 * only the order path closes a splash, and only when it finds no item orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        private async void ReloadCharges()
        {
            InvoiceBatchForm.IdInvoiceLoader context;
            context = new InvoiceBatchForm.IdInvoiceLoader();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The context gets the ids of all grid rows, while the loader below gets only the
            // visible rows' ids.
            context.Ids = invoiceList.GetRowIds();
            IEnumerable<InvoiceClientPatientDTO> invoiceClients = invoiceList.GetVisibleRows();
            context.PatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();
            // The patient service stays alive through the worker-thread load and the charge
            // assignment, and is disposed when this block exits.
            using (context.PatientService)
            {
                InvoiceBatchForm.IdsInvoiceLoader loader = new InvoiceBatchForm.IdsInvoiceLoader();
                loader.Context = context;
                loader.Ids = invoiceList.GetVisibleRows().Select((InvoiceClientPatientDTO c) => c.Id).ToArray<int>();
                List<InvoiceClientPatientDTO> list;
                // The edit flag picks the loader: the IdsInvoiceLoader with visible-row ids, or
                // the context's own loader with all row ids.
                if (this.isEditAllowed)
                {
                    list = await Task.Run<List<InvoiceClientPatientDTO>>(new Func<List<InvoiceClientPatientDTO>>(loader.LoadInvoices));
                }
                else
                {
                    list = await Task.Run<List<InvoiceClientPatientDTO>>(new Func<List<InvoiceClientPatientDTO>>(loader.Context.LoadInvoices));
                }
                List<InvoiceClientPatientDTO> loaded = list;
                // Each visible row takes its Charges list from the loaded invoice that
                // MatchesPatient accepts. With three visible rows, there are three lookups against
                // the loaded list.
                foreach (InvoiceClientPatientDTO invoice in invoiceClients)
                {
                    InvoiceBatchForm.ChargeItemContext match = new InvoiceBatchForm.ChargeItemContext();
                    match.Patient = invoice;
                    IList<ChargeClientPatientDTO> charges = loaded.Find(new Predicate<InvoiceClientPatientDTO>(match.MatchesPatient)).Charges;
                    invoice.Charges = charges;
                }
            }
            // The total label is refreshed from the charge grid before the splash closes.
            this.UpdateTotalLabel(this.chargeList.GetGridView());
            SplashHelper.CloseSplash(true);
        }

        private async void ApplySelectedInvoices()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // GetRows supplies the ids of every row, not only the visible ones as in
            // ReloadCharges.
            int[] source = invoiceList.GetRows().Select((InvoiceClientPatientDTO c) => c.Id).ToArray<int>();
            await this.ApplyIdsAsync(source);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Because the method is async void, callers cannot await it, and the rows appear only
        /// after the background load finishes.
        /// </summary>
        private async void AppendInvoices(IEnumerable<int> clientIds)
        {
            InvoiceBatchForm.InvoiceByIdLoader loader = new InvoiceBatchForm.InvoiceByIdLoader();
            loader.InvoiceIds = clientIds;
            loader.ResponsibilityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientResponsabilityService>();
            using (loader.ResponsibilityService)
            {
                List<InvoiceClientPatientDTO> invoices = await Task.Run<List<InvoiceClientPatientDTO>>(new Func<List<InvoiceClientPatientDTO>>(loader.LoadInvoicesById));
                // Rows are added before the recalculations so those steps work on invoices already
                // in the list.
                this.invoiceList.AddRange(invoices);
                this.RecalculateCharges(invoices);
                this.RecalculateInvoiceChecksums(invoices);
            }
        }

        private async void AppendInvoicesForOrders(IEnumerable<int> pendingIds)
        {
            InvoiceBatchForm.LoadIdsContext idsContext = new InvoiceBatchForm.LoadIdsContext();
            idsContext.Owner = this;
            idsContext.OrderIds = pendingIds;
            // This Task.Run overload takes an async delegate and unwraps its inner task, so the
            // await yields the id sequence itself.
            IEnumerable<int> itemOrderIds = await Task.Run<IEnumerable<int>>(new Func<Task<IEnumerable<int>>>(idsContext.LoadOrderIdsAsync));
            idsContext.ItemOrderIds = itemOrderIds;
            // With no item order ids, the method closes the splash and returns without creating
            // the responsibility service.
            if (!idsContext.ItemOrderIds.Any<int>())
            {
                SplashHelper.CloseSplash(true);
            }
            else
            {
                InvoiceBatchForm.InvoicesForOrderLoader loader = new InvoiceBatchForm.InvoicesForOrderLoader();
                loader.Filter = idsContext;
                loader.ResponsibilityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientResponsabilityService>();
                using (loader.ResponsibilityService)
                {
                    List<InvoiceClientPatientDTO> invoices = await Task.Run<List<InvoiceClientPatientDTO>>(new Func<List<InvoiceClientPatientDTO>>(loader.LoadInvoicesForOrders));
                    this.invoiceList.AddRange(invoices);
                    this.RecalculateCharges(invoices);
                    this.RecalculateInvoiceChecksums(invoices);
                    // The filter is applied last, after the new rows and their recalculated values
                    // are in the list.
                    this.ApplyInvoiceFilter();
                }
            }
        }
    }
}
