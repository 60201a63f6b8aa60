/*
 * Event handlers that act on the rows of the patients grid, either handing their ids to other
 * helpers or saving the payments they hold. The long-running handlers show a splash that locks the
 * form, await the work, then close the splash. The isBusy flag decides the save path: when it is
 * set, only changed rows are updated; otherwise all visible rows are saved after validation. A
 * credit-card save with a confirmation address also builds a receipt from the same rows, and then
 * the form is reset and reloaded.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Threading.Tasks;
using System.Globalization;

namespace App.Billing
{
    internal partial class PaymentPostingForm : ScannerForm
    {
        private async void Save(object sender, EventArgs e)
        {
            // Every row id in the grid is passed, not only the visible or changed rows.
            List<int> transactionDocumentIds = patients.GetRowIds().ToList();
            await ExpressDocumentHelper.SelectTransactionDocuments(this, transactionDocumentIds);
        }

        private async void OpenFirstInvoice(object sender, EventArgs e)
        {
            // With an empty grid there is no invoice to open, so nothing is shown.
            if (!patients.GetRowIds().Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (InvoiceForm3 invoiceForm = await InvoiceForm3.ConfirmAsync(patients.GetRowIds().First()))
            {
                // The splash is closed before the modal dialog opens so that it does not stay over
                // the dialog, and the using block disposes the form once the dialog returns.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
            }
        }

        private async void PostPayments(object sender, EventArgs e)
        {
            // Ids are taken from the visible rows before the prompt, so the filter uses the rows
            // the user was looking at.
            List<int> accountIds = patients.GetVisibleRows().Select(CachedDelegates.Instance.GetInvoiceRecordId).ToList();

            // The question is asked only when some visible row already has activity, and any
            // answer other than Yes cancels both the filtering and the validation.
            if (patients.GetVisibleRows().Any(payment => HasAnyPaymentActivity(payment))
                && MessageDialogs.ShowMessage(ResourceStrings.GetString2(407929), ReviewStage.Rejected,
                    MessageBoxButtons.YesNo, "", this, Array.Empty<object>()) != DialogResult.Yes)
            {
                return;
            }

            FilterByIds(accountIds);
            await ValidateIdsAsync(accountIds);
        }

        private async void ReplayTransaction(object sender, EventArgs e)
        {
            // When busy, only the changed rows are sent; otherwise every visible row is saved.
            List<PaymentPatientDTO> paymentList = isBusy
                ? patients.GetChangedRows().ToList()
                : patients.GetVisibleRows().ToList();

            if (isBusy)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // This path skips ValidatePayment, the receipt and the form reset.
                await Task.Run(new PaymentSaver { Payments = paymentList, Owner = this }.UpdatePayments);
                SplashHelper.CloseSplash(true);
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The splash is already showing, so a failed validation falls through to the close
            // below without saving.
            if (ValidatePayment())
            {
                saveButton.Enabled = false;
                PaymentSaver saver = new PaymentSaver { Payments = paymentList, Owner = this };
                await Task.Run(saver.SavePayments);

                // A receipt is built only when a confirmation address is set and the selected
                // method is credit card.
                if (!string.IsNullOrEmpty(confirmationEmail) && (PaymentMethod)paymentMethodCombo.EditValue == PaymentMethod.CreditCard)
                {
                    string reportName = ResourceStrings.GetString2(408042) + SettingsStore.GetReportSetting().LaboratoryNameHeader;
                    PaymentPatientDTO firstPayment = paymentList.First();
                    StringBuilder paymentLines = new StringBuilder();
                    paymentList.ForEach(new PaymentReportBuilder { Report = paymentLines }.AppendPaymentLine);

                    StringBuilder body = new StringBuilder();
                    body.Append(ResourceStrings.GetString2(408079) + firstPayment.FirstName + ResourceStrings.GetString2(6227) + firstPayment.LastName + ResourceStrings.GetString2(408088));
                    // The total sums the Payment field of every saved row, so rows of 40.00 and
                    // 60.00 give 100.00, formatted in the culture named by a resource string.
                    decimal total = paymentList.Sum(payment => payment.Payment);
                    body.Append(ResourceStrings.GetString2(408109)
                        + total.ToString(CultureInfo.GetCultureInfo(ResourceStrings.GetString2(407899)))
                        + ResourceStrings.GetString2(408142)
                        + string.Format(ResourceStrings.GetString2(408221), cardTypeCombo.EditValue, MaskAllButLastFour(cardNumberEdit.Text)));
                    body.Append(ResourceStrings.GetString2(408274));
                    body.AppendLine(SettingsStore.GetReportSetting().LaboratoryNameHeader + ResourceStrings.GetString2(408353));
                    body.Append(ResourceStrings.GetString2(408390));
                    // The per-row lines built above come last in the body.
                    body.Append(paymentLines);

                    await Task.Run(new PaymentReportBuilder { ReportName = reportName, ReportBody = body, Saver = saver }.ShowReport);
                }

                // Inputs are cleared and the data is reloaded only after a successful save.
                ResetInputs();
                LoadData();
                LockControls();
                this.PostPayment = true;
            }

            // This is reached whether or not validation passed.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// True when the row already carries a payment, an adjustment or an applied credit.
        /// </summary>
        private static bool HasAnyPaymentActivity(PaymentPatientDTO payment)
        {
            // A row has activity if any of the three amounts is not zero; for example, Payment 0,
            // Adjustment -5 and AppliedCredit 0 return true.
            return payment.Payment != 0m || payment.Adjustment != 0m || payment.AppliedCredit != 0m;
        }
    }
}
