/*
 * Reloads invoice and charge data for the billing form and pushes the results into invoiceSource
 * and the charge grids. Three of the four handlers show a locked splash before any await and close
 * it at the end. Charges are fetched in the background, attached to each invoice's Charges list,
 * and then the views are refreshed. RefreshInvoices also sends invoices to BeginLoad or an
 * immediate charge load, depending on their job state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        private async void ApplyCharges()
        {
            ChargeFilter filter = new ChargeFilter();
            // The busy check comes before the splash, so a busy form returns without showing one.
            if (IsBusy)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            filter.InvoiceIds = invoiceSource.GetRowIds().ToList();
            IList<ChargeClientPatientDTO> charges = await FetchChargesInBackground(filter.InvoiceIds, false);
            // Charges are fetched for every row id, but only visible rows are visited. Each one's
            // Charges is replaced by its matching charges, so an invoice with no charges gets an
            // empty list.
            foreach (InvoiceClientPatientDTO invoice in invoiceSource.GetVisibleRows().Where(filter.ContainsInvoiceIdValue))
            {
                InvoicePatientRow row = new InvoicePatientRow();
                row.ReferenceInvoice = invoice;
                List<ChargeClientPatientDTO> invoiceCharges = charges.Where(row.MatchesReferenceOrder).ToList();
                row.ReferenceInvoice.Charges = invoiceCharges;
            }
            // These refreshes run only after every invoice has its new list.
            ReloadCharges();
            invoiceSource.RefreshView();
            NotifySelectionChanged();
            SplashHelper.CloseSplash(true);
        }

        private async void RefreshBilling(int invoiceId)
        {
            InvoiceIdFilter filter = new InvoiceIdFilter();
            filter.OrderNumber = invoiceId;
            // An id with no row in the form returns before any loading.
            if (!HasInvoiceRow(filter.OrderNumber))
            {
                return;
            }
            // Charges load before the row reload, and the log call runs on the thread pool after
            // both.
            await LoadInvoiceChargesAsync(new int[] { filter.OrderNumber });
            await ReloadSingleRowAsync(filter.OrderNumber);
            await Task.Run(new Action(filter.LogOrderNumber));
        }

        private async void ProcessSelectedInvoices()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            int[] ids = invoiceSource.GetRows().Select(DelegateCache.Instance.GetInvoiceRecordSlot).ToArray();
            await LoadInvoicesByChargesAsync(ids);
            SplashHelper.CloseSplash(true);
        }

        private async void RefreshInvoices(IList<int> invoiceIds)
        {
            InvoiceIdClosure closure = new InvoiceIdClosure();
            closure.IdList = invoiceIds;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Locked);
            IList<InvoiceClientPatientDTO> invoices = await AttachCaseOrdersAsync(closure.IdList, false);
            // The requested ids drive this row filter before the fetched invoices are added.
            invoiceSource.FilterRows(new Predicate<InvoiceClientPatientDTO>(closure.ContainsInvoiceId));
            invoiceSource.AddRange(invoices);
            // In-progress invoices go to BeginLoad, completed ones get charges now, and an invoice
            // in neither state gets neither.
            List<int> inProgressIds = invoices
                .Where(DelegateCache.Instance.IsOrderJobInProgress)
                .Select(DelegateCache.Instance.GetInvoiceRecordToken)
                .ToList();
            BeginLoad(inProgressIds);
            List<InvoiceClientPatientDTO> completed = invoices.Where(DelegateCache.Instance.IsOrderJobCompleted).ToList();
            await LoadInvoiceChargesAsync(completed);
            ApplyInvoiceFilter();
            SplashHelper.CloseSplash(true);
            // The charge selection and second grid are cleared after the splash closes.
            chargeGrid.UnSelectAllRow();
            chargeGrid2.Clear();
        }
    }
}
