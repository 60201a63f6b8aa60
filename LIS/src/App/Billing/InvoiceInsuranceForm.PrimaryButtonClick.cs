/*
 * Handles the primary button: in Add status it checks the visible invoice rows for missing
 * information off the UI thread and offers a report if any is found. Otherwise it separates out
 * rows picked by HasCanceledTests, asks for confirmation, and stores the insurance ids of the
 * remaining rows in SelectedIds before PromptAndClose. In Update status it just closes the form,
 * and any other status throws. The button is disabled at the start so the flow cannot be started
 * twice, and it is re-enabled on the paths where the user declines or nothing is selected.
 */
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LIS.Express.Forms.Billing.Enums;
using System.Drawing;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services;
namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        private async void PrimaryButton_Click(object sender, System.EventArgs e)
        {
            if (this.formStatus == InvoiceFormStatus.Add)
            {
                MissingInfoChecker checker = new MissingInfoChecker();
                // Disabled before the splash and the awaits below, so the handler cannot be
                // re-entered while a check is still running.
                this.primaryButton.Enabled = false;
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                checker.Invoices = this.invoiceInsurances.GetVisibleRows();
                // The service stays alive until the end of this block, which includes the awaits
                // at the id lookups further down.
                using (checker.InsuranceInvoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
                {
                    // LoadMissingInfo runs on a pool thread so the splash keeps painting; the
                    // await resumes on the UI thread, which the dialogs below need.
                    List<RequiredResultDTO> requiredResults = await Task.Run(new Func<List<RequiredResultDTO>>(checker.LoadMissingInfo));
                    // The splash is closed before any message box appears, so the dialog is not
                    // hidden behind the locked parent.
                    SplashHelper.CloseSplash(true);
                    if (requiredResults.Any())
                    {
                        // If the user declines the report, the flow stops here and no invoice
                        // processing happens.
                        if (MessageDialogs.ShowMessage(() => global::LIS.Properties.Resources.InvoiceRejectionReport, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this) != DialogResult.Yes)
                        {
                            this.primaryButton.Enabled = true;
                            return;
                        }
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                        this.ExportReport(requiredResults);
                        this.primaryButton.Enabled = true;
                        return;
                    }
                    // The visible rows are read again here instead of reusing checker.Invoices,
                    // which holds the sequence handed to LoadMissingInfo.
                    List<InvoiceInsuranceDTO> invoices = this.invoiceInsurances.GetVisibleRows().ToList();
                    // The rows matched by HasCanceledTests are turned into order ids through
                    // GetInvoiceOrderId. These ids become checker.ExcludedOrderIds, which
                    // IsNotExcludedOrder uses later.
                    checker.ExcludedOrderIds = invoices.Where(DelegateCache.InvoiceInsuranceBoolSelectorCache09 ?? (DelegateCache.InvoiceInsuranceBoolSelectorCache09 = new Func<InvoiceInsuranceDTO, bool>(DelegateCache.Instance.HasCanceledTests))).Select(DelegateCache.InvoiceInsuranceIntSelectorCache15 ?? (DelegateCache.InvoiceInsuranceIntSelectorCache15 = new Func<InvoiceInsuranceDTO, int>(DelegateCache.Instance.GetInvoiceOrderId))).ToList();
                    // A single row that is excluded gets its own dialog with a summary. For
                    // example, one row with one excluded id lands here, but two rows with one
                    // excluded id take the else branch.
                    if (invoices.Count == 1 && checker.ExcludedOrderIds.Any())
                    {
                        MessageDialog2 dialog = new MessageDialog2(ResourceStrings.GetString2(409428), this.BuildInsuranceSummary(invoices), MessageBoxButtons.YesNo, SystemIcons.Warning, "caa6151d657dbf3f3db1043b448d43f9b", ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), null, null, SwitchState.Off);
                        dialog.StartPosition = FormStartPosition.CenterParent;
                        DialogResult dialogResult = dialog.ShowOwnedDialog(this);
                        // A result other than Yes or No leaves the button disabled.
                        switch (dialogResult)
                        {
                            case DialogResult.Yes:
                                // On Yes, every row is passed on, including the excluded one.
                                this.SelectedIds = await this.GetInsuranceIdsAsync(invoices.ToList());
                                this.PromptAndClose();
                                break;
                            case DialogResult.No:
                                this.primaryButton.Enabled = true;
                                break;
                        }
                    }
                    else
                    {
                        // For example, three rows with three excluded ids show an alert and stop,
                        // while three rows with one excluded id continue and send the other two
                        // rows on.
                        if (invoices.Count == checker.ExcludedOrderIds.Count)
                        {
                            DialogResult alertResult = MessageDialogs.ShowMessage(() => global::LIS.Properties.Resources.InvoiceCanceledTestAlert, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                            this.primaryButton.Enabled = true;
                            return;
                        }
                        if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(408858), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) != DialogResult.Yes)
                        {
                            this.primaryButton.Enabled = true;
                            return;
                        }
                        // Only the rows that checker.IsNotExcludedOrder accepts are passed on to
                        // the id lookup.
                        List<InvoiceInsuranceDTO> includedInvoices = invoices.Where(new Func<InvoiceInsuranceDTO, bool>(checker.IsNotExcludedOrder)).ToList();
                        this.SelectedIds = await this.GetInsuranceIdsAsync(includedInvoices);
                        if (this.SelectedIds.Any())
                        {
                            // When some orders were excluded, SelectedIds is already set but the
                            // form stays open after the alert, and PromptAndClose is not called.
                            if (checker.ExcludedOrderIds.Any())
                            {
                                DialogResult canceledAlertResult = MessageDialogs.ShowMessage(() => global::LIS.Properties.Resources.InvoiceCanceledTestAlert, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                                this.primaryButton.Enabled = true;
                            }
                            else
                            {
                                this.PromptAndClose();
                            }
                        }
                        else
                        {
                            this.primaryButton.Enabled = true;
                        }
                    }
                }
            }
            else
            {
                // Update status needs no processing and just closes the form.
                if (this.formStatus != InvoiceFormStatus.Update)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.Close();
            }
        }
    }
}
