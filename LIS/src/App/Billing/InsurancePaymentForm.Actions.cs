/*
 * Submits the insurance payments in the invoice transaction grid, but refuses the whole batch if
 * the payment-value check returns any rows. How the payments are posted depends on the form's
 * mode. Pending and completed modes each hand off to one async call. Any other mode saves the
 * non-imported rows, may stop so the user can rework zero-payment invoices, and then clears the
 * imported flag on imported rows. Every branch ends by confirming the row ids captured at the
 * start and removing those rows, with a locked splash covering the asynchronous work.
 */
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        private async void RunAddPatientInsurancePayment()
        {
            if (ValidatePaymentFields())
            {
                // The ids are captured before any branch runs, so the final confirm and remove
                // steps use the full original set even after the Retry branch narrows the grid
                // with FilterRows.
                List<int> paymentIds = invoiceTransactions.GetRowIds().ToList();
                // Any row returned here blocks the whole submission, so nothing is posted or
                // saved.
                var invalidRows = GetDistinctPaymentValues().ToList();

                if (invalidRows.Any())
                {
                    // The leading newline puts the first entry on its own line under the message
                    // text; rows "A" and "B" become a newline, A, a newline, B.
                    string invalidVal = Environment.NewLine + string.Join(Environment.NewLine, invalidRows);
                    MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.PaymentExceedsBilled, invalidVal), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                }
                else
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    // The remove button stays disabled until the confirm step finishes, so rows
                    // cannot be taken out while payments are being posted.
                    removeButton.Enabled = false;

                    switch (mode)
                    {
                        case OrderStatus2.Pending:
                            await PostPaymentInsurancesAsync();
                            break;
                        case OrderStatus2.Completed:
                            await MarkPaymentInsurancesPaidAsync();
                            break;
                        default:
                            // The ImportedPayment flag puts each row in exactly one of the two
                            // lists.
                            var records = invoiceTransactions.GetRows().ToList();
                            List<PaymentInsuranceDTO> importedPayment = records.Where(x => x.ImportedPayment).ToList();
                            List<PaymentInsuranceDTO> otherPayment = records.Where(x => !x.ImportedPayment).ToList();
                            bool finished = false;

                            if (otherPayment.Any())
                            {
                                // Zero payments are looked for across all records, imported ones
                                // included, but the prompt appears only when at least one
                                // non-imported row exists. For example, an imported row with
                                // Payment 0 and a normal row with Payment 50 still trigger it.
                                List<PaymentInsuranceDTO> retryPayment = records.Where(x => x.Payment == 0).ToList();
                                if (retryPayment.Any())
                                {
                                    DialogResult alert = MessageDialogs.ShowMessage(LIS.Properties.Resources.PatientResponsibilityBilledAlert,
                                                                                    ResourceStrings.GetString2(410367),
                                                                                    ResourceStrings.GetString2(410402),
                                                                                    ResourceStrings.GetString2(106295),
                                                                                    ReviewStage.Draft,
                                                                                    MessageBoxButtons.AbortRetryIgnore,
                                                                                    "", this, SwitchState.On);
                                    // A Cancel result closes the splash and skips both saving and
                                    // the imported-row update, yet the confirm and remove steps
                                    // after the switch still run.
                                    if (alert == DialogResult.Cancel)
                                    {
                                        SplashHelper.CloseSplash(true);
                                        finished = true;
                                    }
                                    else if (alert == DialogResult.Retry)
                                    {
                                        // The non-imported rows are saved first, and then the
                                        // zero-payment invoices are opened for charges in a modal
                                        // invoice form whose result is not used.
                                        await SavingData(otherPayment);
                                        SplashHelper.CloseSplash(true);

                                        List<int> invoiceIds = retryPayment.Select(x => x.InvoiceId).ToList();

                                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(410443), false, false, ParentFormState.Locked);
                                        await LoadPaymentDataAsync(retryPayment);

                                        using (var result = await InvoiceForm.CreateForChargesAsync(invoiceIds, false))
                                        {
                                            SplashHelper.CloseSplash(true);
                                            DialogResult retryResult = WinFormsHelpers.ShowDialogTracked(result, this);
                                        }
                                        // The grid is then narrowed to the rows of the reopened
                                        // invoices, and the charge grid is emptied.
                                        invoiceTransactions.FilterRows(v => invoiceIds.Contains(v.InvoiceId));
                                        chargeGrid.Clear();
                                        finished = true;
                                    }
                                }

                                // Any other answer saves the non-imported rows and goes on to the
                                // imported step.
                                if (!finished)
                                {
                                    await SavingData(otherPayment);
                                }
                            }

                            if (!finished)
                            {
                                if (importedPayment.Any())
                                {
                                    await UpdatePaymentMethodAsync(importedPayment);

                                    var importedIds = importedPayment.Select(x => x.Id);
                                    // The flag is cleared only on rows that are still visible and
                                    // whose Id matches an imported row.
                                    foreach (var payment in invoiceTransactions.GetVisibleRows().Where(x => importedIds.Contains(x.Id)))
                                    {
                                        payment.ImportedPayment = false;
                                    }
                                    expressGrid.SaveLayout(false);
                                }

                                DisableActionButtons();
                            }
                            break;
                    }

                    // The splash is shown again because the default branch may already have closed
                    // it.
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    await ConfirmPaymentsAsync(paymentIds);

                    RemovePaymentsById(paymentIds);
                    expressGrid.UnSelectAllRow();
                    chargeGrid.Clear();
                    removeButton.Enabled = true;

                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
