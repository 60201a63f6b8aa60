/*
 * Event-style handlers on the payment form that act on the rows of the patients grid: linking
 * cases, choosing documents, opening an invoice, confirming a post and submitting payments. Each
 * async void handler awaits a helper or a background save. While that runs, a locked splash covers
 * the form where one is shown. SubmitPayment turns the grid rows into a PaymentPostingScope and
 * saves it off the UI thread. For mobile money with a confirmation address it also sends an email,
 * then resets, reloads and locks the inputs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace App.Billing
{
    internal partial class PatientPaymentForm : ScannerForm
    {
      private async void LinkTransactionCases()
      {
        IEnumerable<int> selectedIds = this.patients.GetRowIds();
        await CaseLinkHelpers.LinkTransactionCasesAsync(this, selectedIds);
      }

      private async void SelectTransactionDocuments()
      {
        List<int> selectedIds = this.patients.GetRowIds().ToList<int>();
        await ExpressDocumentHelper.SelectTransactionDocuments(this, selectedIds);
      }

      private async void OpenInvoice()
      {
        // Returning on an empty selection keeps First below from throwing.
        if (!this.patients.GetRowIds().Any<int>())
          return;
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
        // Only the first selected patient gets an invoice; the splash closes once the form exists,
        // before the modal dialog opens.
        using (InvoiceForm3 invoiceForm = await InvoiceForm3.CreateForPatientAsync(this.patients.GetRowIds().First<int>()))
        {
          SplashHelper.CloseSplash(true);
          WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
        }
      }

      private async void ConfirmPost()
      {
        // Payment ids are taken before the prompt so the retained selection matches the rows the
        // user confirmed.
        List<int> selectedIds = this.patients.GetRows().Select<PaymentPatientDTO, int>(DelegateCache.Instance.GetPaymentIdForSelect).ToList<int>();
        // The prompt appears only when some row already has a payment, adjustment or credit; any
        // answer other than Yes cancels the post.
        if (this.patients.GetRows().Any<PaymentPatientDTO>(DelegateCache.Instance.HasPaymentOrAdjustmentOrCredit)
            && MessageDialogs.ShowMessage(ResourceStrings.GetString2(407929), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, Array.Empty<object>()) != DialogResult.Yes)
          return;
        this.RetainSelectedPatients(selectedIds);
        await this.ProcessIdsAsync(selectedIds);
      }

      private async void SubmitPayment()
      {
        PaymentPostingScope posting = new PaymentPostingScope();
        posting.Owner = this;
        // The button is re-enabled only when validation fails; the other paths leave it disabled.
        this.postButton.Enabled = false;
        List<PaymentPatientDTO> paymentPatientDtoList;
        // With allowEmptySelection the visible rows are posted; otherwise GetRows supplies them.
        if (!this.allowEmptySelection)
          paymentPatientDtoList = this.patients.GetRows().ToList<PaymentPatientDTO>();
        else
          paymentPatientDtoList = this.patients.GetVisibleRows().ToList<PaymentPatientDTO>();
        posting.Payments = paymentPatientDtoList;
        // This branch skips validation, saves through SaveAllPayments and returns without
        // resetting or reloading the grid.
        if (this.allowEmptySelection)
        {
          SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
          await Task.Run(posting.SaveAllPayments);
          SplashHelper.CloseSplash(true);
          return;
        }
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
        // On failure control falls through to the CloseSplash at the end, so the splash shown
        // above is still closed.
        if (!this.ValidatePaymentInput())
        {
          this.postButton.Enabled = true;
        }
        else
        {
          await Task.Run(posting.SavePayments);
          // The email goes out only when a confirmation address is set and the chosen method is
          // MobileMoney.
          if (!string.IsNullOrEmpty(this.confirmationEmail) && (PaymentMethod) this.paymentMethodCombo.EditValue == PaymentMethod.MobileMoney)
          {
            PaymentNotificationScope notification = new PaymentNotificationScope();
            notification.Posting = posting;
            notification.Subject = ResourceStrings.GetString2(408042) + SettingsStore.GetReportSetting().LaboratoryNameHeader;
            // The greeting uses the first payment's names, while the totals cover every payment.
            PaymentPatientDTO paymentPatientDto = notification.Posting.Payments.First<PaymentPatientDTO>();
            notification.Details = new StringBuilder();
            // Each payment adds its line to Details, which is appended to the end of the body.
            notification.Posting.Payments.ForEach(notification.AppendDetail);
            notification.Body = new StringBuilder();
            notification.Body.Append(ResourceStrings.GetString2(408079) + paymentPatientDto.FirstName + ResourceStrings.GetString2(6227) + paymentPatientDto.LastName + ResourceStrings.GetString2(408088));
            // The total is summed over all payments and formatted with a fixed culture, not the
            // user's.
            decimal total = notification.Posting.Payments.Sum<PaymentPatientDTO>(DelegateCache.Instance.GetPaymentAmount);
            notification.Body.Append(ResourceStrings.GetString2(408109) + total.ToString(CultureInfo.GetCultureInfo(ResourceStrings.GetString2(407899))) + ResourceStrings.GetString2(408142) + string.Format(ResourceStrings.GetString2(408221), this.cardTypeCombo.EditValue, this.MaskCardNumber(this.cardNumberBox.Text)));
            notification.Body.Append(ResourceStrings.GetString2(408274));
            notification.Body.AppendLine(SettingsStore.GetReportSetting().LaboratoryNameHeader + ResourceStrings.GetString2(408353));
            notification.Body.Append(ResourceStrings.GetString2(408390));
            notification.Body.Append(notification.Details);
            await Task.Run(notification.Send);
          }
          // Inputs are cleared before the grid reloads, and only then locked; PostPayment marks
          // that a save succeeded.
          this.ResetInputFields();
          await this.LoadPaymentPatientsAsync();
          this.LockInputFields();
          this.PostPayment = true;
        }
        SplashHelper.CloseSplash(true);
      }
    }
}
