/*
 * Partial of the invoice form that attaches fetched charges to invoices and runs the case,
 * document, patient and additional-fee selection dialogs. Each dialog handler takes its ids from
 * the rows in invoiceSource and hands them to a helper. It then shows a locked splash, reloads
 * invoices or charges, and closes the splash. In Update mode with a pending row, the case and
 * document handlers work on that single row only and skip the reload.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        /// <summary>
        /// Fetches the charges for all given invoices in one call, then gives each invoice the
        /// charges whose Parent id matches its own. Each charge's Parent is re-pointed to that
        /// invoice instance, so charge and invoice refer to the same object.
        /// </summary>
        private async Task LoadInvoiceChargesAsync(IList<InvoiceClientPatientDTO> invoiceClients)
        {
            // Deferred query: it is enumerated again by the fetch and by Any below.
            IEnumerable<int> caseIds = from invoice in invoiceClients
                                       select invoice.Id;
            IList<ChargeClientPatientDTO> charges = await FetchChargesInBackground(caseIds, false);
            // The fetch has already run at this point; an empty input only skips the assignment
            // loop.
            if (!caseIds.Any())
            {
                return;
            }
            foreach (InvoiceClientPatientDTO invoice in invoiceClients)
            {
                invoice.LoadCharges = true;
                // Charges without a Parent are never assigned to any invoice.
                List<ChargeClientPatientDTO> invoiceCharges = (from charge in charges
                                                               where charge.Parent != null && charge.Parent.Id == invoice.Id
                                                               select charge).ToList();
                foreach (ChargeClientPatientDTO charge in invoiceCharges)
                {
                    charge.Parent = invoice;
                }
                invoice.Charges = invoiceCharges;
            }
        }

        /// <summary>
        /// async void, so exceptions from the awaited calls are not returned to a caller.
        /// </summary>
        private async void SelectCases()
        {
            if (formStatus == InvoiceFormStatus.Update && pendingRowId.HasValue)
            {
                // Only the pending transaction row is used, and the grids are not reloaded.
                await CaseHelper.SelectTransactionCases(this, new int[] { pendingRowId.Value });
                return;
            }
            List<int> orderIds = invoiceSource.GetRowIds().ToList();
            await CaseHelper.SelectOrderCases(this, orderIds.ToArray());
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await LoadInvoicesByChargeDeletedAsync(orderIds, false, false);
            // Clears the charge selection after the reload.
            chargeGrid.UnSelectAllRow();
            chargeGrid2.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void SelectDocuments()
        {
            if (formStatus == InvoiceFormStatus.Update && pendingRowId.HasValue)
            {
                await ExpressDocumentHelper.SelectTransactionDocuments(this, new int[] { pendingRowId.Value });
                return;
            }
            List<int> orderIds = invoiceSource.GetRowIds().ToList();
            // Unlike the case variant, this call is not awaited before the splash and reload.
            ExpressDocumentHelper.SelectOrdersDocuments(orderIds, this, null);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await LoadInvoicesByChargeDeletedAsync(orderIds, false, false);
            chargeGrid.UnSelectAllRow();
            chargeGrid2.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void SelectPatients()
        {
            // Every row id in the source is collected, not only checked rows.
            HashSet<int> selectedIds = new HashSet<int>(from row in invoiceSource.GetRows()
                                                        select row.Id);
            // Keeps rows whose OrderId is also a row id. For example, rows (Id 10, OrderId 10) and
            // (Id 11, OrderId 99) give [10].
            List<int> invoiceIds = (from row in invoiceSource.GetRows()
                                    where selectedIds.Any(id => id == row.OrderId)
                                    select row.Id).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Locked);
            OrderSelectionHelper.EditPatientSelection(this, selectedIds);
            // In Update mode the invoices are re-applied instead of reloaded from invoiceIds.
            if (formStatus == InvoiceFormStatus.Update)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await ApplyInvoicesAsync();
                SplashHelper.CloseSplash(true);
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await LoadInvoicesByChargesAsync(invoiceIds);
            chargeGrid.UnSelectAllRow();
            chargeGrid2.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void ApplyAdditionalFees()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Locked);
            int[] orderIds = invoiceSource.GetRowIds().ToArray();
            // When the fee editor returns false, nothing is reloaded.
            if (!OrderSelectionHelper.EditAdditionalFees(this, orderIds))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Reloads using the same row ids that were passed to the fee editor.
            await LoadInvoicesByChargesAsync(orderIds);
            SplashHelper.CloseSplash(true);
        }
    }
}
