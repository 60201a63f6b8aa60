/*
 * Moves payment details between a PaymentInfoDTO and the form's editors, and reports invoice lock
 * conflicts. ShowPaymentInfo writes the DTO into the controls and ReadPaymentInfo copies them
 * back. Both pick the editors to use by payment method, so each control maps to the same DTO field
 * in both directions. ResolveNamesAsync asks the paymentSession lock manager, on a background
 * task, who holds invoice locks on given case ids, and ShowConcurrenceWarning turns such a
 * dictionary into a message dialog. Dispose releases the lock session along with the designer
 * components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PatientPaymentForm : ScannerForm
    {

        /// <summary>
        /// Lock manager queried for invoice lock owners in ResolveNamesAsync and disposed in
        /// Dispose.
        /// </summary>
        private LockManager paymentSession;

        private System.ComponentModel.IContainer components;
      
        private DevExpress.XtraEditors.DateEdit expirationDateEdit;
       
        private DevExpress.XtraEditors.ComboBoxEdit cardTypeCombo;
       
        private MaskedTextEditor amountColumn;
      
        private MaskedTextEditor cardNumberBox;
       
        private MaskedTextEditor balanceColumn;
     
        private DevExpress.XtraEditors.DateEdit checkDateEdit;
     
        private MaskedTextEditor amountEdit;
      
        private DevExpress.XtraEditors.ComboBoxEdit paymentMethodCombo;
      
        private LIS.Express.Controls.AddressControl.ExpressAddressControl addressControl;

        private void ShowPaymentInfo(PaymentInfoDTO paymentInfo)
        {
            // A null DTO leaves every editor as it was.
            if (paymentInfo == null) return;
            // The combo gets an EnumItem pairing EnumHelper's display text with the enum value;
            // ReadPaymentInfo parses the combo value's string form back to the enum through
            // EnumHelper.StringToValue.
            paymentMethodCombo.EditValue = new EnumItem(
                    global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(paymentInfo.PaymentMethod, true),
                    paymentInfo.PaymentMethod);
            // Only editors for the selected method are filled, so editors for other methods keep
            // whatever they held before; a method not listed here throws.
            switch (paymentInfo.PaymentMethod)
            {
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.CreditCard:
                    // balanceColumn holds the card holder, cardNumberBox the card number and
                    // amountColumn the security code; ReadPaymentInfo reads them back from the
                    // same controls.
                    balanceColumn.Text = paymentInfo.CreditCardHolder;
                    cardNumberBox.Text = paymentInfo.CreditCardNumber;
                    expirationDateEdit.EditValue = paymentInfo.ExpirationDate;
                    cardTypeCombo.EditValue = paymentInfo.CreditCardType;
                    amountColumn.Text = paymentInfo.SecurityCode;
                    addressControl.Fill(paymentInfo.Address, paymentInfo.ZipCodeExtra, paymentInfo.ZipCodeId, paymentInfo.CityId, paymentInfo.StateId, paymentInfo.CountryId);
                    break;
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Check:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.MoneyOrder:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Remittance:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Zelle:
                    // For Check, MoneyOrder, Remittance and Zelle, amountEdit carries the
                    // CheckNumber and checkDateEdit the CheckDate.
                    amountEdit.Text = paymentInfo.CheckNumber;
                    checkDateEdit.EditValue = paymentInfo.CheckDate;
                    break;
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Cash:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Other:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        /// <summary>
        /// Fills an existing DTO from the editors, so paymentInfo must be non-null and the method
        /// combo must have a value, because EditValue.ToString() is called on it directly.
        /// </summary>
        private void ReadPaymentInfo(PaymentInfoDTO paymentInfo)
        {
            paymentInfo.PaymentMethod =
                global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod>(
                        paymentMethodCombo.EditValue.ToString());
            switch (paymentInfo.PaymentMethod)
            {
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.CreditCard:
                    // Id becomes -1 when creditCardId has no value.
                    paymentInfo.Id = creditCardId.GetValueOrDefault(-1);
                    // Card text fields are trimmed before storing, while CheckNumber below is
                    // copied without trimming.
                    paymentInfo.CreditCardHolder = balanceColumn.Text.Trim();
                    paymentInfo.CreditCardNumber = cardNumberBox.Text.Trim();
                    paymentInfo.CreditCardType = 
                        global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper
                            .StringToValue<MIVITIX.Core.Shared.Enums.Transactions.BillingCreditCardType>(cardTypeCombo.EditValue.ToString());
                    paymentInfo.SecurityCode =  amountColumn.Text.Trim();
                    // Unboxing to DateTime throws if the expiration editor is empty; the same
                    // holds for checkDateEdit below.
                    paymentInfo.ExpirationDate = (DateTime)expirationDateEdit.EditValue;
                    paymentInfo.Address = addressControl.Address;
                    paymentInfo.CountryId = addressControl.CountryId;
                    paymentInfo.StateId = addressControl.StateId;
                    paymentInfo.CityId = addressControl.CityId;
                    paymentInfo.ZipCodeId = addressControl.ZipCodeId;
                    paymentInfo.ZipCodeExtra = addressControl.ZipCodeExtra;
                    break;
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Check:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.MoneyOrder:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Remittance:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Zelle:
                    paymentInfo.CheckDate = (DateTime)checkDateEdit.EditValue;
                    paymentInfo.CheckNumber = amountEdit.Text;
                    break;
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Cash:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Other:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// caseIds is enumerated once into a list before the background task reads it.
        /// ConfigureAwait(false) lets the code after the await run on a thread-pool thread rather
        /// than the UI thread.
        /// </summary>
        private async Task<Dictionary<int, string>> ResolveNamesAsync(IEnumerable<int> caseIds)
        {
            var caseIdsList = caseIds.ToList();
            return await Task.Run(() => paymentSession.GetLockOwners<MIVITIX.Core.DataTransferObjects.Billing.Transactions.LockedInvoiceDTO>(caseIdsList, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// The first line is the InvoiceConcurrence resource formatted with the count of case ids,
        /// followed by each distinct value on its own line. Example: {5:"A1", 7:"A1", 9:"B2"} gives
        /// a count of 3, then the lines A1 and B2.
        /// </summary>
        private void ShowConcurrenceWarning(Dictionary<int, string> casesNotAllowedDictionary)
        {
            var notAllowedCaseIds = casesNotAllowedDictionary.Keys.Distinct();
            var accessionsList = casesNotAllowedDictionary.Select(x => x.Value).Distinct().ToList();
            var notInvoicedCasesMessage = string.Join(Environment.NewLine, accessionsList);

            var message =
                $"{string.Format(global::LIS.Properties.Resources.InvoiceConcurrence, notAllowedCaseIds.Count())}{Environment.NewLine}{notInvoicedCasesMessage}";

            // The dialog is shown through InvokeOnUiThread3 with this form as its owner and a
            // single OK button.
            InvokeOnUiThread3(() => MessageDialogs.ShowMessage(message, ReviewStage.Submitted, System.Windows.Forms.MessageBoxButtons.OK, "", this));
        }

        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only when disposing is true; base.Dispose runs in
            // every case.
            if (disposing)
            {
                if (components != null)
                {
                    paymentSession?.Dispose();
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
