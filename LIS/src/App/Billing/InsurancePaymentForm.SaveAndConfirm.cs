/*
 * Saves edited insurance payment rows through a payment service and reloads confirmed rows from it
 * into the grid's data source. SavingData pushes the selected rows with the current payment method
 * and user, then clears the payment method. ConfirmPaymentsAsync splits the chosen ids, fetches
 * fresh rows on a worker thread and appends them to invoiceTransactions.
 * SelectAllDataTransferObjects runs that confirmation over every visible row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        /// <summary>
        /// Runs the blocking update on a worker thread so the form stays responsive while the
        /// service call runs.
        /// </summary>
        private async Task SavingData(List<PaymentInsuranceDTO> _selectedDataTransferObjects)
        {
            using (var serviceReg = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>())
            {
                // Read on the calling thread before Task.Run, so the worker lambda uses this local
                // value instead of reading the control itself.
                var paymentMethodInfo = paymentMethod.PaymentMethodInfo;
                await Task.Run(() =>
                {
                    serviceReg.UpdatePostPaymentsAllChanges(_selectedDataTransferObjects, paymentMethodInfo, UserAuthenticator.CurrentUserId);
                });

                // Reached only after the update returns without throwing; if the service call
                // throws, the payment method keeps its values and the service is still disposed by
                // the using block.
                paymentMethod.Clear();
            }
        }

        private async Task ConfirmPaymentsAsync(IEnumerable<int> _paymentIds)
        {
            // Only visible rows whose id is in _paymentIds take part in the split below; ids with
            // no visible row are dropped here.
            List<PaymentInsuranceDTO> _selectedDataTransferObjects = invoiceTransactions.GetVisibleRows().Where(x => _paymentIds.Contains(x.ObjectProviderIdentifier)).ToList();
            // Rows both saved and pending for payment count as imported and are reloaded as
            // imported transactions; every other selected row is reloaded from its invoice, so
            // each id is in exactly one list.
            List<int> _importedIds = _selectedDataTransferObjects.Where(x => x.SaveProcess == true && x.IsPendingForPayment == true).Select(x => x.ObjectProviderIdentifier).ToList();
            // The "== true" tests treat a null SaveProcess or IsPendingForPayment as false, so
            // such rows go to the invoice list. For ids 1, 2 and 3 where only row 1 is both saved
            // and pending, _importedIds is [1] and _invoiceIds is [2, 3].
            List<int> _invoiceIds = _selectedDataTransferObjects.Where(x => !(x.SaveProcess == true && x.IsPendingForPayment == true)).Select(x => x.ObjectProviderIdentifier).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var serviceReg = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>())
            {
                // Pending (editing) mode reloads every id as editable data and skips the imported and
                // invoiced split.
                if (mode == OrderStatus2.Pending)
                {
                    PaymentInsuranceEditabledDTO pauments;
                    // Uses the raw _paymentIds rather than the visible-row split, so ids without a
                    // visible row are still requested here.
                    pauments = await Task.Run(() => new PaymentInsuranceEditabledDTO { Invoices = serviceReg.GetEditableTransactionsByInvoice(_paymentIds).ToList() });

                    List<PaymentInsuranceDTO> _invoices = pauments.Invoices.ToList();
                    foreach (var dto in _invoices)
                    {
                        // Each fetched object is passed to FilterRows before the whole fetched
                        // list is appended by AddRange.
                        invoiceTransactions.FilterRows(next => next == dto);
                    }
                    invoiceTransactions.AddRange(_invoices.ToList());
                }
                else
                {
                    if (_importedIds.Any())
                    {
                        List<PaymentInsuranceDTO> _notValidReg;
                        // Fetched on a worker thread; the foreach and AddRange that follow run
                        // after the await completes.
                        _notValidReg = await Task.Run(() => serviceReg.GetImportedTransactions(_importedIds).ToList());

                        foreach (var dto in _notValidReg)
                        {
                            invoiceTransactions.FilterRows(next => next == dto);
                        }
                        invoiceTransactions.AddRange(_notValidReg.ToList());
                    }

                    if (_invoiceIds.Any())
                    {
                        IList<PaymentInsuranceDTO> _dataTransferObjectsCrossTable;
                        // Rows that are not both saved and pending, including those with null
                        // flags, are refetched here by invoice id.
                        _dataTransferObjectsCrossTable = await Task.Run(() => serviceReg.GetInvoicesInfo(_invoiceIds));

                        foreach (var dto in _dataTransferObjectsCrossTable)
                        {
                            invoiceTransactions.FilterRows(next => next == dto);
                        }
                        invoiceTransactions.AddRange(_dataTransferObjectsCrossTable.ToList());
                    }
                }

                // Refreshes after all additions, so the grid redraws once for both fetched lists.
                invoiceTransactions.RefreshView();
                expressGrid.SaveLayout(false);
                expressGrid.UnSelectAllRow();
            }
            SplashHelper.CloseSplash(true);
        }

        private async void SelectAllDataTransferObjects()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Takes every visible row, not only the selected ones, so all visible payments are
            // confirmed.
            List<int> _ids = invoiceTransactions.GetVisibleRows().Select(s => s.ObjectProviderIdentifier).ToList();
            await this.ConfirmPaymentsAsync(_ids);
            expressGrid.UnSelectAllRow();
            // Cleared only after the confirmation and grid reload have finished.
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }
    }
}
