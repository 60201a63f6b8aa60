/*
 * Loads invoice rows into the form's invoice source, removes orders, and fills invoice rows with
 * their charges, depending on the form's status. CheckOptionsToShowInvoicesByChargesAsync is the
 * entry point: it either applies invoices or collects row ids for LoadInvoicesByChargesAsync. That
 * method filters the source, adds the rows returned by AttachCaseOrdersAsync, and starts
 * BeginLoad. LoadInvoiceChargesAsync then fetches charges and attaches them to the visible rows by
 * invoice id.
 */
using Castle.Core.Internal;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    partial class InvoiceForm : ScannerForm
    {

        private async void CheckOptionsToShowInvoicesByChargesAsync()
        {
            // Update status with a pending row takes priority; otherwise nothing happens while
            // IsBusy is true.
            if (formStatus == InvoiceFormStatus.Update && pendingRowId.HasValue)
            {
                await ApplyInvoicesAsync();
            }
            else if (!IsBusy)
            {
                var invoiceIds = invoiceSource.GetRowIds().ToList();
                // If GetRowIds yields nothing, the ids of the visible rows are used instead.
                if (!invoiceIds.Any())
                {
                    invoiceIds = invoiceSource.GetVisibleRows().Select(x => x.Id).ToList();
                }
                LoadInvoicesByChargesAsync(invoiceIds);
            }
        }

        private async Task LoadInvoicesByChargeDeletedAsync(IEnumerable<int> patientIds, bool replaceExisting, bool saveChanges)
        {
            // Acts only in Add status. replaceExisting goes to AttachCaseOrdersAsync and
            // saveChanges goes to ApplyInvoices.
            if (formStatus == InvoiceFormStatus.Add)
            {
                var invoiceIdList = patientIds.ToList();
                var invoices = await AttachCaseOrdersAsync(invoiceIdList.ToList(), replaceExisting);

                ApplyInvoices(invoiceIdList, invoices, saveChanges);
            }
        }

        private async Task LoadInvoicesByChargesAsync(IEnumerable<int> patientIds)
        {
            if (formStatus == InvoiceFormStatus.Add)
            {
                var invoiceIdList = patientIds.ToList();
                if (invoiceIdList.Any())
                {
                    // loadCount is reset before BeginLoad starts a new load for these ids.
                    loadCount = 0;
                    // FilterRows runs with the requested ids before the attached invoices are
                    // added, and the invoice filter is reapplied afterwards.
                    invoiceSource.FilterRows(x => invoiceIdList.Contains(x.Id));
                    var invoices = await AttachCaseOrdersAsync(invoiceIdList, false);
                    invoiceSource.AddRange(invoices);
                    ApplyInvoiceFilter();
                    BeginLoad(invoiceIdList);
                }
            }
        }

        private async Task LoadInvoicesWithoutChargeAsync(IEnumerable<int> patientIds)
        {
            var invoices = await AttachCaseOrdersAsync(patientIds.ToList(), false);
            ApplyInvoices(patientIds, invoices, false);
        }

        private async Task RemoveInvoicesAsync(IEnumerable<int> patientIds)
        {
            // An empty sequence skips the background RemoveOrders call.
            if (patientIds.Any())
            {
                await Task.Run(() => RemoveOrders(patientIds));
            }
        }

        private async Task LoadInvoiceChargesAsync(IList<int> patientIds)
        {
            var charges = await FetchChargesInBackground(patientIds, false);
            // Charges are fetched even for an empty list, but with no ids nothing is assigned and
            // no reload happens.
            if (patientIds.Any())
            {
                foreach (int invoiceId in patientIds)
                {
                    var invoice = invoiceSource.GetVisibleRows()?.Where(x => x.Id == invoiceId).FirstOrDefault();
                    if (invoice != null)
                    {
                        // Each charge whose Parent.InvoiceId matches is re-parented to this row
                        // object, and the row is marked Completed.
                        invoice.Charges = charges.Where(c => c.Parent.InvoiceId == invoiceId).ToList();
                        invoice.Charges.ToList().ForEach(c => c.Parent = invoice);
                        invoice.OrderJobStatus = OrderRequisitionStatus.Completed;
                        invoice.LoadCharges = true;
                    }
                }
                // ReloadData runs once on the UI thread after every row has been updated.
                InvokeOnUiThread3(ReloadData);
            }
        }
    }
}
