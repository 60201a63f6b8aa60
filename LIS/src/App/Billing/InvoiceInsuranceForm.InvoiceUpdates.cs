/*
 * Event-style async handlers for the insurance invoice form that let the user edit diagnoses for
 * the current invoice, or attach documents or cases, and then refresh what the form shows. Each
 * handler reads the ids of the rows in invoiceInsurances. The document and case handlers first
 * check formStatus and pendingRowId to choose between acting on one pending transaction and acting
 * on every listed order. A splash form locks the parent while background work is awaited and is
 * closed before dialogs or when the work finishes. After the document or case picker, the invoices
 * are reloaded and the selections in chargeGrid and invoiceGrid are cleared.
 */
using MIVITIX.Core.BusinessLogic.Services.Billing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Helpers;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Only the first row is used, and with no rows nothing happens. Its Id is passed as the
        /// order id to GetByOrder and UpdateOrders and is also the only id reprocessed.
        /// </summary>
        private async void InitializeInvoices()
        {
            var invoice = invoiceInsurances.GetRows().FirstOrDefault();
            if (invoice != null)
            {
                int patientId = invoice.PatientID;
                var invoiceId = invoice.Id;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);
                // The service stays alive across every awaited step inside the using block, so it
                // is disposed only after the update and reprocess finish.
                using (var service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService>()) {
                    var diagnosis = await Task.Run(() => service.GetByOrder(invoiceId));
                    var getDiagToTransactionService = new DiagnosisPickerForm(null, 0);
                    try
                    {
                        // The picker opens with the diagnoses already stored for the order
                        // selected. The splash is closed first so it does not sit over the modal
                        // dialog.
                        getDiagToTransactionService.SetSelectedIds(diagnosis);
                        SplashHelper.CloseSplash(true);

                        // A cancelled dialog skips both the update and the reprocess.
                        if (WinFormsHelpers.ShowDialogTracked(getDiagToTransactionService, this) == DialogResult.OK)
                        {
                            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);
                            // The ids are copied into a list before the lambda hands them to the
                            // background thread.
                            var diagnosisIds = getDiagToTransactionService.GetSelectedIds()
                                 .ToList();
                            await Task.Run(() => service.UpdateOrders(invoiceId, diagnosisIds));
                            SplashHelper.CloseSplash(true);
                            
                            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412234), false, true, ParentFormState.Locked);

                            await ReprocessInvoicesAsync(new List<int>{invoiceId});
                            SplashHelper.CloseSplash(true);
                        }
                    }
                    finally
                    {
                        // The picker is disposed even if the dialog, update or reprocess throws.
                        if (getDiagToTransactionService != null)
                        {
                            getDiagToTransactionService.Dispose();
                        }
                    }
                }
            }
        }

        private async void UpdateInvoices()
        {
            // In Update mode with a pending row, only that transaction's documents are handled and
            // the grids are not reloaded.
            if (formStatus == InvoiceFormStatus.Update && pendingRowId.HasValue)
            {
                await ExpressDocumentHelper.SelectTransactionDocuments(this, new[] { pendingRowId.Value });
                return;
            }

            // The ids are captured before the reload so the same orders are shown again
            // afterwards.
            var ordersIds = invoiceInsurances.GetRowIds().ToList();

            ExpressDocumentHelper.SelectOrdersDocuments(ordersIds, this, null);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
              
            await LoadInvoiceInsurancesAsync(ordersIds, false, false);
            // Clearing selections after the reload keeps row selections from before the picker
            // from carrying over.
            chargeGrid.UnSelectAllRow();
            invoiceGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void ChangeTransactionToOrder()
        {
            // This mirrors the document flow: a pending transaction gets its own case picker and
            // returns early.
            if (formStatus == InvoiceFormStatus.Update && pendingRowId.HasValue)
            {
                await CaseHelper.SelectTransactionCases(this, new[] { pendingRowId.Value });
                return;
            }

            var orderIds = invoiceInsurances.GetRowIds().ToList();

            var pickerResult = await CaseHelper.SelectOrderCases(this, orderIds.ToArray());

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await LoadInvoiceInsurancesAsync(orderIds, false, false);

            chargeGrid.UnSelectAllRow();
            invoiceGrid.Clear();
            SplashHelper.CloseSplash(true);
        }
    }
}
