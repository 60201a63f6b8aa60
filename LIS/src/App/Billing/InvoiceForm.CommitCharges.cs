/*
 * Drives charge cancellation and the refresh of the invoice list after it. The handlers narrow
 * invoiceSource or chargeSource with FilterRows, reapply the matching filter, and reload invoices
 * through LoadInvoicesByChargesAsync or LoadInvoicesByChargeDeletedAsync. UpdateAndCommitCharges
 * cancels every charge in chargeSource on a worker thread, reloads invoices for the affected
 * orders, and updates billing status for invoices whose charges are all cancelled.
 * CompletePatientProcess removes the listed charges from their parent invoices in memory before
 * filtering. NotifySelectionChanged follows the filtering so the form refreshes from the narrowed
 * rows.
 */
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        /// <summary>
        /// Keeps only the invoice rows whose ids come from invoiceSource.GetRowIds(), then reloads
        /// those invoices; the splash stays open until the reload finishes.
        /// </summary>
        private async void GeneralInvoiceCode()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725)
                                    , null
                                    , false
                                    , false
                                    , ParentFormState.Unlocked);

            // The ids are captured into an array before filtering, so the filter and the later
            // reload use the same set.
            int[] selectedIds = invoiceSource.GetRowIds().ToArray();
            //Update invoices
            invoiceSource.FilterRows(x => selectedIds.Contains(x.InvoiceId));
            ApplyInvoiceFilter();
            NotifySelectionChanged();

            await LoadInvoicesByChargesAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }

        private async void UpdateAndCommitCharges()
        {
            //Show the processing form
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725)
                                        , ResourceStrings.GetString2(245014), false, true, ParentFormState.Unlocked);
            // Both services are disposed when the block ends, including when an awaited call
            // throws.
            using (var m_ChargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (var m_BillingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                // Distinct order ids are collected before cancelling, because the reload after
                // cancellation is keyed by order rather than by charge.
                var orderIds = chargeSource.GetRows()
                                           .Select(x => x.OrderId)
                                           .Distinct()
                                           .ToList();
                var chargeIds = chargeSource.GetRowIds().ToList();
                // UpdateStatus runs through Task.Run so the UI thread stays free while the service
                // works.
                await Task.Run(() =>
                {
                    m_ChargeService.UpdateStatus(chargeIds, MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Cancelled);
                });

                await LoadInvoicesByChargeDeletedAsync(orderIds, false, false);

                // An invoice qualifies only if Charges is non-null and every charge IsCancelled;
                // All returns true on an empty list, so an invoice with zero charges also
                // qualifies.
                var cancelledInvoiceIds = invoiceSource.GetVisibleRows()
                                                       .Where(x => x.Charges != null && x.Charges.All(c => c.IsCancelled))
                                                       .Select(x => x.InvoiceId)
                                                       .ToList();
                if (cancelledInvoiceIds.Any())
                {
                    // Billing status is updated one invoice at a time on a worker thread, before
                    // those invoices are reloaded.
                    await Task.Run(() =>
                    {
                        foreach (int invoiceId in cancelledInvoiceIds)
                        {
                            m_BillingOrderService.UpdateBillingStatus(invoiceId);
                        }
                    });
                    await LoadInvoicesByChargesAsync(cancelledInvoiceIds);
                    invoiceSource.FilterRows(x => cancelledInvoiceIds.Contains(x.InvoiceId));

                    //Call form method to unselect the row for form refresh of charges
                    chargeGrid.UnSelectAllRow();
                    chargeGrid2.Clear();
                    NotifySelectionChanged();
                }
                ApplyInvoiceFilter();

                //Hide process form
                SplashHelper.CloseSplash(true);
            }
        }

        private async void CompletePatientProcess()
        {
            var charges = chargeSource.GetRows().ToList();
            var leftSideInvoice = invoiceSource.GetRows().ToList();

            foreach (ChargeClientPatientDTO invoice in charges.Where(x => x != null))
            {
                // SingleOrDefault throws if two invoice rows share the charge's parent InvoiceId,
                // and returns null if none matches, in which case the charge is skipped.
                var iInvoice = leftSideInvoice.SingleOrDefault(cc => cc.InvoiceId == invoice.Parent.InvoiceId);
                if (iInvoice != null)
                {
                    if (iInvoice.Charges != null)
                    {
                        var bChargeList = iInvoice.Charges.ToList();
                        // Example: charges 5 and 7 under invoice 3 are both removed from invoice
                        // 3's list. RemoveAll edits the ToList copy, and the copy is then assigned
                        // back to Charges.
                        var removeCharge = bChargeList.RemoveAll(x => x.ChargeId == invoice.ChargeId);
                        iInvoice.Charges = bChargeList;
                    }
                }
            }

            chargeSource.FilterRows(x => charges.Contains(x));
            ApplyChargeFilter();

            // Invoices with null Charges or with no active charge, including an empty list, are
            // selected. The query is deferred, so each enumeration by FilterRows and the reload
            // re-reads the updated Charges.
            var emptyInvoiceIds = leftSideInvoice.Where(x => x.Charges == null || x.Charges.All(c => !c.IsActive))
                                                 .Select(x => x.InvoiceId);
            invoiceSource.FilterRows(x => emptyInvoiceIds.Contains(x.InvoiceId));
            await LoadInvoicesByChargesAsync(emptyInvoiceIds);

            //Call form method to unselect the row for form refresh of charges
            chargeGrid2.UnSelectAllRow();
            NotifySelectionChanged();
        }
    }
}
