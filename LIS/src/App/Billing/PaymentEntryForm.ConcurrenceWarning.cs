/*
 * Copies the payment details entered on the form into a PaymentInfoDTO, picking the fields by the
 * selected payment method. It also shows a warning built from invoices that failed because of
 * concurrent changes, and releases the form's components when it is disposed.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing {
  internal partial class PaymentEntryForm : ScannerForm {
    #region Functions

    /// <summary>
    /// Fills the given DTO in place and leaves fields for other methods untouched. The editors read
    /// for the chosen method must hold values, because ToString and the DateTime casts throw on
    /// null.
    /// </summary>
    private void ApplyPaymentInfo(PaymentInfoDTO paymentInfoDto) {
      paymentInfoDto.PaymentMethod = EnumHelper.StringToValue<PaymentMethod>(paymentMethodEdit.EditValue.ToString());
      switch (paymentInfoDto.PaymentMethod) {
        case PaymentMethod.CreditCard:
          // A missing card id is stored as -1.
          paymentInfoDto.Id = creditCardId ?? -1;
          paymentInfoDto.CreditCardHolder = cardHolderBox.Text.Trim();
          paymentInfoDto.CreditCardNumber = cardHolderEdit.Text.Trim();
          paymentInfoDto.CreditCardType = EnumHelper.StringToValue<BillingCreditCardType>(cardTypeBox.EditValue.ToString());
          paymentInfoDto.SecurityCode = securityCodeBox.Text.Trim();
          paymentInfoDto.ExpirationDate = (DateTime)expirationDateBox.EditValue;
          paymentInfoDto.Address = addressControl.Address;
          paymentInfoDto.CountryId = addressControl.CountryId;
          paymentInfoDto.StateId = addressControl.StateId;
          paymentInfoDto.CityId = addressControl.CityId;
          paymentInfoDto.ZipCodeId = addressControl.ZipCodeId;
          paymentInfoDto.ZipCodeExtra = addressControl.ZipCodeExtra;
          break;
        // These four methods all share the check date and number fields.
        case PaymentMethod.Check:
        case PaymentMethod.Cash:
        case PaymentMethod.PaypalGo2bill:
        case PaymentMethod.BankAccountDebit:
          paymentInfoDto.CheckDate = (DateTime)checkDateBox.EditValue;
          paymentInfoDto.CheckNumber = checkNumberBox.Text;
          break;
        case PaymentMethod.None:
        case PaymentMethod.PartialPayment:
          break;
        // Any other PaymentMethod value throws, so a new enum member needs its own case here.
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// The count passed to the resource string is the number of failed invoices, while the reason
    /// lines are deduplicated. For example, three invoices that fail with two distinct reasons give
    /// a count of 3 and two lines.
    /// </summary>
    private void ShowInvoiceConcurrenceWarning(Dictionary<int, string> failedInvoices) {
      var uniqueAccessNumbersCovered = failedInvoices.Keys.Distinct();
      var reasons = failedInvoices.Select(x => x.Value).Distinct().ToList();
      var errorMessage = string.Join(Environment.NewLine, reasons);

      var message = string.Format(LIS.Properties.Resources.InvoiceConcurrence, uniqueAccessNumbersCovered.Count()) + Environment.NewLine + errorMessage;
      InvokeOnUiThread3(() => {
        MessageDialogs.ShowMessage(message, ReviewStage.Submitted, System.Windows.Forms.MessageBoxButtons.OK, "", this);
      });
    }

    protected override void Dispose(bool disposing) {
      // Owned components are released only when disposing is true, and the base call runs in both
      // cases.
      if (disposing) {
        if (components != null) {
          ownedResources?.Dispose();
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }
    #endregion
  }
}
