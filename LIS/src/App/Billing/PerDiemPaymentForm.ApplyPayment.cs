/*
 * Handlers for a per-diem payment form that read the payment entry controls and spread an entered
 * amount over selected grid rows. The apply handler checks the amount, the fields that the chosen
 * payment method needs and that all rows share one client, then walks the rows, lowering balances
 * and copying the method's details into each row through ApplyPaymentMethodDetails. Those checks
 * must run first, because the copy casts the date edits and card type without testing them. Other
 * handlers remove rows after a confirmation, open the first row's invoice in a dialog, and reset
 * the entry controls, all working on the shared paymentList grid.
 */
namespace App.Billing
{
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using LIS.Properties;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.Core.Shared.Enums.Transactions.Payments;
    using MIVITIX.Core.Shared.Utils;

    /// <summary>
    /// Defines the <see cref="PerDiemPaymentForm" /> form class.
    /// </summary>
    internal partial class PerDiemPaymentForm : ScannerForm
    {
        /// <summary>
        /// Gets the payment info.
        /// </summary>
        /// <returns>Payment information.</returns>
        private PaymentInfoDTO BuildPaymentInfo()
        {
            // The method comes from the combo's text; a null EditValue throws here on ToString
            // before any switch case runs.
            var paymentInfo = new PaymentInfoDTO
            {
                PaymentMethod = EnumHelper.StringToValue<PaymentMethod>(paymentMethodCombo.EditValue.ToString())
            };
            // Cash keeps only the method. Other is not listed in this switch, so it reaches
            // default and throws, while ApplyPaymentMethodDetails accepts it.
            switch (paymentInfo.PaymentMethod)
            {
                case PaymentMethod.CreditCard:
                    paymentInfo.CreditCardHolder = this.clientNameBox.Text.Trim();
                    paymentInfo.CreditCardNumber = creditCardNumberEdit.Text.Trim();
                    paymentInfo.CreditCardType = EnumHelper.StringToValue<BillingCreditCardType>(this.cardTypeEdit.EditValue.ToString());
                    paymentInfo.SecurityCode = this.securityCodeEdit.Text.Trim();
                    // The direct cast throws unless the edit holds a DateTime.
                    paymentInfo.ExpirationDate = new DateTime?((DateTime)this.expirationDateEdit.EditValue);
                    paymentInfo.Address = this.addressControl.Address;
                    paymentInfo.CountryId = this.addressControl.CountryId;
                    paymentInfo.StateId = this.addressControl.StateId;
                    paymentInfo.CityId = this.addressControl.CityId;
                    paymentInfo.ZipCodeId = this.addressControl.ZipCodeId;
                    paymentInfo.ZipCodeExtra = this.addressControl.ZipCodeExtra;
                    break;
                case PaymentMethod.Check:
                case PaymentMethod.PaymentArrangement:
                case PaymentMethod.CashCollected:
                case PaymentMethod.ElectronicTransfer:
                    // The four non-card, non-cash methods share the check date and number fields.
                    paymentInfo.CheckDate = new DateTime?((DateTime)this.checkDateEdit.EditValue);
                    paymentInfo.CheckNumber = this.checkNumberEdit.Text;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
                case PaymentMethod.Cash:
                    break;
            }

            return paymentInfo;
        }

        /// <summary>
        /// Restart the payment information controls.
        /// </summary>
        private void ClearPaymentFields()
        {
            // Resets the defaults before clearing the text fields, and then sets the client source
            // group to its second option (index 1).
            this.InitializeDefaults(false);
            this.checkNumberEdit.ClearText();                    //cheks fields
            this.creditCardNumberEdit.ClearText();               //credit card fields
            this.clientNameBox.ClearText();
            this.securityCodeEdit.ClearText();
            this.clientSourceGroup.SelectedIndex = 1;
        }

        /// <summary>
        /// Applies the payment to the selected items.
        /// </summary>
        /// <param name="sender"> The <see cref="object" />.</param>
        /// <param name="e"> The <see cref="EventArgs" />.</param>
        private void OnApplyPaymentClick(object sender, EventArgs e)
        {
            // Text that is not a number is read as zero; an amount of zero stops here with
            // an alert.
            decimal paymentRemaining;
            decimal.TryParse(this.amountTextBox.Text, out paymentRemaining);
            // A negative amount passes this check; the distribution loop below then breaks at once
            // and applies nothing.
            if (paymentRemaining == 0m)
            {
                var result = MessageDialogs.ShowMessage(Resources.PaymentPostingAlertBalanceCero, ReviewStage.Submitted,
                MessageBoxButtons.OK, "", this);
                return;
            }
            var method = EnumHelper.StringToValue<PaymentMethod>(paymentMethodCombo.EditValue.ToString());
            if (method == PaymentMethod.CreditCard)
            {
                // These checks use the untrimmed text, so text made only of spaces passes them;
                // the length rule that follows runs only when the trimmed text is not empty.
                if(string.IsNullOrEmpty(clientNameBox.Text))
                {
                    var resultCreditCard = MessageDialogs.ShowMessage(Resources.PaymentPostingAlertCreditCardHolder, ReviewStage.Submitted,
                    MessageBoxButtons.OK, "", this);
                    return;
                }
                if(string.IsNullOrEmpty(creditCardNumberEdit.Text))
                {
                    var resultCreditCardNumber = MessageDialogs.ShowMessage(Resources.PaymentPostingAlertCreditCardNumber, ReviewStage.Submitted,
                    MessageBoxButtons.OK, "", this);
                    return;
                }
                if (!string.IsNullOrEmpty(creditCardNumberEdit.Text.Trim()))
                {
                    // A trimmed card number must be 13 to 19 characters long, inclusive; for
                    // example, 12 digits is rejected.
                    if (creditCardNumberEdit.Text.Trim().Length < 13 || creditCardNumberEdit.Text.Trim().Length > 19)
                    {
                        var result = MessageDialogs.ShowMessage(Resources.CreditCardLengthAlert, ReviewStage.Submitted,
                        MessageBoxButtons.OK, "", this);
                        return;
                    }
                }
                // These two checks make sure the DateTime cast and the card type's ToString in
                // ApplyPaymentMethodDetails do not throw.
                if (!(expirationDateEdit.EditValue is DateTime))
                {
                    var resultExpiration = MessageDialogs.ShowMessage(Resources.RequiredFieldMessage, ReviewStage.Submitted,
                    MessageBoxButtons.OK, "", this);
                    return;
                }
                if (cardTypeEdit.EditValue == null)
                {
                    var resultCreditType = MessageDialogs.ShowMessage(Resources.PaymentPostingAlertCreditCardType, ReviewStage.Submitted,
                    MessageBoxButtons.OK, "", this);
                    return;
                }
            }
            
            // Check, payment arrangement, cash collected and electronic transfer all need a check
            // date, the same set of methods that ApplyPaymentMethodDetails reads it for.
            if ((method == PaymentMethod.Check || method == PaymentMethod.PaymentArrangement || method == PaymentMethod.CashCollected || method == PaymentMethod.ElectronicTransfer) && !(this.checkDateEdit.EditValue is DateTime))
            {
                var resultCheckDate = MessageDialogs.ShowMessage(Resources.RequiredFieldMessage, ReviewStage.Submitted,
                MessageBoxButtons.OK, "", this);
                return;
            }
            List<PaymentPerDiemDTO> itemsMasters = this.paymentList.GetRows().ToList();
            // Every row is compared with the first row's client. On an empty list, Any never runs
            // the predicate, so First is not called.
            if (itemsMasters.Any(x => x.ClientId != itemsMasters.First().ClientId))
            {
                var result = MessageDialogs.ShowMessage(Resources.PaymentDifferentClientAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }
            var paymentIds = itemsMasters.Select(x => x.Id);
            // Only rows that are both selected and present in the listed rows count, and their
            // balances set the ceiling for the amount.
            var totalRecords = this.paymentList.GetSelectedRows3().Where(x => paymentIds.Contains(x.Id)).ToList();
            var totalAmount = totalRecords.Sum(b => b.Balance);
            int count = 0;
            if (paymentRemaining > totalAmount)
            {
                var result = MessageDialogs.ShowMessage(Resources.PaymentGreaterThanBalance, ReviewStage.Submitted,
                MessageBoxButtons.OK, "", this);
                return;
            }

            // Rows are paid in order, each up to its balance, while the last row takes whatever
            // remains. For example, balances 100 and 50 with 120 entered give the first row 100
            // (balance 0, 20 left) and the last row 20 (balance 30).
            foreach (var item in totalRecords)
            {
                // The remainder goes negative once a row was not fully covered, so later rows are
                // skipped. A row that is reached with exactly 0 left gets 0 added, but still
                // receives the method details.
                if (paymentRemaining < 0)
                {
                    break;
                }
                decimal suma = paymentRemaining - item.Balance;
                // Taking the whole remainder on the last row cannot exceed its balance, since the
                // amount was already capped at the total and earlier rows were either fully
                // covered or ended the loop.
                var paymentA = count == totalRecords.Count - 1 ? paymentRemaining : Math.Min(paymentRemaining, item.Balance);
                item.Payment += paymentA;
                item.Balance = paymentA == item.Balance ? 0 : item.Balance - paymentA;
                // The remainder is set to amount minus balance rather than minus the paid share,
                // so it drops below zero as soon as a row is only partly paid.
                paymentRemaining = suma;
                count++;
                if (item.PaymentMethod == null)
                {
                    // A row without payment details gets a new object, so the details below always
                    // have a target to be written into.
                    item.PaymentMethod = new PaymentInfoDTO();
                }
                this.ApplyPaymentMethodDetails(item.PaymentMethod);
            }

            // The entry controls are reset only when canSave is false; either way the grid layout
            // is saved afterwards.
            if (!this.canSave)
            {
                this.ClearPaymentFields();
            }
            this.paymentList.SaveLayout();
        }

        private void ApplyPaymentMethodDetails(PaymentInfoDTO paymentInfo)
        {
            // The row's existing payment object is updated in place with the method from the
            // combo.
            paymentInfo.PaymentMethod = EnumHelper.StringToValue<PaymentMethod>(this.paymentMethodCombo.EditValue.ToString());
            switch (paymentInfo.PaymentMethod)
            {
                case PaymentMethod.CreditCard:
                    // Only card payments set the Id, to -1; the other methods leave it as it was.
                    paymentInfo.Id = -1;
                    paymentInfo.CreditCardHolder = this.clientNameBox.Text.Trim();
                    paymentInfo.CreditCardNumber = creditCardNumberEdit.Text.Trim();
                    paymentInfo.CreditCardType = EnumHelper.StringToValue<BillingCreditCardType>(this.cardTypeEdit.EditValue.ToString());
                    paymentInfo.SecurityCode = this.securityCodeEdit.Text.Trim();
                    paymentInfo.ExpirationDate = new DateTime?((DateTime)this.expirationDateEdit.EditValue);
                    paymentInfo.Address = this.addressControl.Address;
                    paymentInfo.CountryId = this.addressControl.CountryId;
                    paymentInfo.StateId = this.addressControl.StateId;
                    paymentInfo.CityId = this.addressControl.CityId;
                    paymentInfo.ZipCodeId = this.addressControl.ZipCodeId;
                    paymentInfo.ZipCodeExtra = this.addressControl.ZipCodeExtra;
                    break;
                case PaymentMethod.Check:
                case PaymentMethod.PaymentArrangement:
                case PaymentMethod.CashCollected:
                case PaymentMethod.ElectronicTransfer:
                    // The check date is cast without a test, which relies on OnApplyPaymentClick
                    // checking it first.
                    paymentInfo.CheckDate = new DateTime?((DateTime)this.checkDateEdit.EditValue);
                    paymentInfo.CheckNumber = this.checkNumberEdit.Text;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
                case PaymentMethod.Cash:
                // Cash and Other only record the method; any other value throws.
                case PaymentMethod.Other:
                    break;
            }

        }

        /// <summary>
        /// Remove items.
        /// </summary>
        /// <param name="sender">The <see cref="object" />.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" />.</param>
        private void OnRemoveItemsClick(object sender, ItemClickEventArgs e)
        {
            var result = MessageDialogs.ShowMessage(Resources.AlertRemoveItems, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this);
            if (result == DialogResult.Yes)
            {
                // ContainsPayment decides which rows FilterRows keeps or drops, and the layout is
                // saved immediately after.
                this.paymentList.FilterRows(this.ContainsPayment);
                this.paymentList.SaveLayout();
                // Button states are refreshed only when the grid has no rows left.
                if (!this.paymentList.GetRowIds().Any())
                {
                    this.UpdateButtonStates();
                }
            }
        }

        /// <summary>
        /// Opens the invoice of the first item.
        /// </summary>
        /// <param name="sender">The <see cref="object" />.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" />.</param>
        private void OnOpenPaymentClick(object sender, ItemClickEventArgs e)
        {
            // With no rows there is no invoice to open, so nothing is shown.
            if (!this.paymentList.GetRowIds().Any())
            {
                return;
            }
            // The splash is shown only while the invoice form is built from the first row's Id,
            // and it is closed before the modal dialog opens.
            SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWaitWeAreProcessingYourRequest, null, false, false, ParentFormState.Locked);
            
            var loadStatementsForm = new PerDiemInvoiceForm(this.paymentList.GetRowIds().First());
            SplashHelper.CloseSplash(true);
            var dr = WinFormsHelpers.ShowDialogTracked(loadStatementsForm, this);
        }
    }
}
