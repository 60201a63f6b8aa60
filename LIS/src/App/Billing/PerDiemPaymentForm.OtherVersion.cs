// Another version's members of PerDiemPaymentForm: they use PaymentPerDiemService.ConfirmPaymentPerDiem, ConfirmPaymentPerDiemFromSearchBy and IGridPresenter.ValidateDataSource, which exist nowhere; nothing in the program calls them. Out of the build (README).
namespace App.Billing
{
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using LIS.Properties;
    using LIS.Express.Controls;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.Core.Shared.Enums.Transactions.Payments;
    using MIVITIX.Core.Shared.Utils;
    using MIVITIX.LIS.Environment;

    internal partial class PerDiemPaymentForm
    {
        /// <summary>
        /// Runs as async void, so an exception from the service surfaces on the UI thread and the
        /// splash may stay open.
        /// </summary>
        private async void OnConfirmPayment(object sender, EventArgs eventArgs)
        {
            // With canSave set, every row in the list is confirmed, not only the selected ones.
            var selectedPayments = canSave ? paymentList.GetVisibleRows().ToList() : paymentList.GetRows().ToList();

            if (!canSave)
            {
                SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Unlocked);
                if (ValidatePaymentForm())
                {
                    using (var paymentPerDiemService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPerDiemService>())
                    {
                        // Settled rows are removed only after the service call returns; if it
                        // throws, the list and fields stay as they were.
                        await Task.Run(() => paymentPerDiemService.ConfirmPaymentPerDiem(selectedPayments.Select(x => x.Id).ToList(), UserAuthenticator.CurrentUserId));
                        ClearPaymentFields();
                        // Rows whose balance reached zero are dropped before the reload, so only
                        // payments still owing stay visible.
                        paymentList.FilterRows(x => x.Balance == 0);
                        await RefreshPerDiemListAsync();
                        UpdateButtonStates();
                    }
                }
                SplashHelper.CloseSplash(true);
            }
            else
            {
                SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Unlocked);
                using (var paymentPerDiemService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPerDiemService>())
                {
                    await Task.Run(() => paymentPerDiemService.ConfirmPaymentPerDiemFromSearchBy(selectedPayments.Select(x => x.Id).ToList(), UserAuthenticator.CurrentUserId));
                }
                // The form closes before the splash is closed, so the user never sees the form
                // again between the two.
                Close();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Validates the payment form.
        /// </summary>
        /// <returns><c>true</c> when the payment data is valid.</returns>
        private bool ValidatePaymentForm()
        {
            this.ClearFieldError(this.paymentMethodCombo);
            List<PaymentPerDiemDTO> itemSourceList = this.paymentList.GetRows().ToList();
            // Rows from more than one client end validation before any field check runs; an empty
            // list passes this check.
            if(itemSourceList.Any(x => x.ClientId != itemSourceList.First().ClientId)){
                var result = MessageDialogs.ShowMessage(Resources.PaymentDifferentClientAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return false;
            }
            this.ClearFieldError(this.creditCardNumberEdit);
            this.ClearFieldError(this.clientNameBox);
            this.ClearFieldError(this.securityCodeEdit);
            this.ClearFieldError(this.expirationDateEdit);
            // The name reads backwards: true means at least one error was found, and the result is
            // negated on return.
            var allFine = false;
            switch ((PaymentMethod)EnumHelper.StringToValue<PaymentMethod>(paymentMethodCombo.EditValue.ToString()))
            {
                case PaymentMethod.CreditCard:
                    if (string.IsNullOrEmpty(creditCardNumberEdit.Text.Trim()))
                    {
                        allFine = true;
                        this.SetFieldError(creditCardNumberEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    if (!string.IsNullOrEmpty(creditCardNumberEdit.Text.Trim()))
                    {
                        // Card numbers outside 13 to 19 characters are rejected after trimming.
                        if (creditCardNumberEdit.Text.Trim().Length < 13 || creditCardNumberEdit.Text.Trim().Length > 19)
                        {
                            allFine = true;
                            this.SetFieldError(creditCardNumberEdit, ReviewStage.Submitted, Resources.CreditCardLengthAlert, ErrorIconAlignment.MiddleRight);
                        }
                    }
                    if (string.IsNullOrEmpty(clientNameBox.Text.Trim()))
                    {
                        allFine = true;
                        this.SetFieldError(clientNameBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    if (string.IsNullOrEmpty(expirationDateEdit.Text.Trim()))
                    {
                        allFine = true;
                        this.SetFieldError(expirationDateEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    break;
                case PaymentMethod.Cash:
                case PaymentMethod.Check:
                case PaymentMethod.PaymentArrangement:
                case PaymentMethod.CashCollected:
                case PaymentMethod.ElectronicTransfer:
                // These methods need no field check here; any method not listed throws.
                case PaymentMethod.Other:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return !allFine;
        }

    private async Task RefreshPerDiemListAsync()
    {
      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
      // Snapshots the current IDs before reloading, so the refresh re-reads exactly the payments
      // already listed.
      List<int> paymentPerDiemIDs = paymentList.GetVisibleRows().Select(p => p.Id).ToList();
      using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPerDiemService>())
      {
        IList<PaymentPerDiemDTO> paymentPerDiemList = await Task.Run(() => service.GetInvoicesInfo(paymentPerDiemIDs));
        paymentList.ValidateDataSource(x => x.IsChecked == true);
        paymentList.BindRows(paymentPerDiemList);
        paymentList.RefreshView();
        // When saving is not allowed, the entry fields are cleared after the reload.
        if (!canSave)
        {
          ClearPaymentFields();
        }
      }
      SplashHelper.CloseSplash(true);
    }
    }
}
