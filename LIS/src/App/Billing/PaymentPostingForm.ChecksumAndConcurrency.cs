/*
 * Keeps the payment-entry controls and a PaymentInfoDTO in step, and tracks unsaved edits.
 * UpdatePanelVisibility, LoadPaymentInfo and SavePaymentInfo branch on the same three groups:
 * credit card, Cash or WriteOff with no extra fields, and every other method, which uses the check
 * fields. ComputeChecksum hashes a dump of contentPanel's control tree, and HasChecksumChanged
 * compares that hash with the lastChecksum field. Edits are therefore detected only against
 * whatever baseline was last stored there. ShowConcurrencyWarning reports invoices passed to it,
 * and Dispose releases paymentState along with the designer components.
 */
using LIS.Express.Controls.AddressControl;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Billing;

namespace App.Billing
{
    internal partial class PaymentPostingForm : ScannerForm
    {
        private void UpdatePanelVisibility(object sender, EventArgs e)
        {
            // The method is parsed from the combo's EditValue text, so the combo must hold a value
            // whose string EnumHelper can map back to PaymentMethod.
            var paymentMethod = EnumHelper.StringToValue<PaymentMethod>(paymentMethodCombo.EditValue.ToString());
            switch (paymentMethod)
            {
                case PaymentMethod.CreditCard:
                    amountPanel.Visible = false;
                    creditCardPanel.Visible = true;
                    addressControl.Visible = true;

                    break;
                case PaymentMethod.Cash:
                case PaymentMethod.WriteOff:
                    amountPanel.Visible = false;
                    creditCardPanel.Visible = false;
                    addressControl.Visible = false;
                    break;
                // Any method other than CreditCard, Cash or WriteOff lands here, which matches the
                // check branch in LoadPaymentInfo and SavePaymentInfo.
                default:
                    amountPanel.Visible = true;
                    creditCardPanel.Visible = false;
                    addressControl.Visible = false;
                    break;
            }
        }

        private bool HasChecksumChanged()
        {
            // string.Equals returns false for a null argument, so an unset lastChecksum reads as
            // changed.
            return !ComputeChecksum().Equals(lastChecksum);
        }

        private string ComputeChecksum()
        {
            // The empty array passes no controls to DumpControlTree's second argument, so the
            // whole contentPanel subtree feeds the hash.
            return Checksum.GetCheckSum(WinFormsHelpers.DumpControlTree(contentPanel, Array.Empty<Control>()));
        }

        #region Write Off

        /// <summary>
        /// Nothing is validated here; the ids are handed straight to RefreshSelectionAsync and its
        /// completion is awaited.
        /// </summary>
        private async Task ValidateIdsAsync(IEnumerable<int> invoiceIds)
        {
            // As PaymentEntryForm.ProcessIds: this form's locks on the listed invoices are released.
            await RefreshSelectionAsync(invoiceIds);
        }

        private void ShowConcurrencyWarning(Dictionary<int, string> invoices)
        {
            // The count in the message is taken from the keys, while the listed lines come from
            // the distinct values. For example, {10:"A", 11:"A", 12:"B"} gives a count of 3 but
            // lists only "A" and "B".
            var invoicesCodesNotIncluded = invoices.Keys.Distinct();
            var invoicesConcurrence = invoices
                .Select(c => c.Value)
                .Distinct()
                .ToList();

            var invoicesConcurrenceList = string.Join(Environment.NewLine, invoicesConcurrence);

            var ss = $"{string.Format(LIS.Properties.Resources.InvoiceConcurrence, invoicesCodesNotIncluded.Count())}{Environment.NewLine}{invoicesConcurrenceList}";
            // The dialog call is wrapped in InvokeOnUiThread3 rather than shown directly, so this
            // method can be reached from the async write-off path.
            InvokeOnUiThread3(() =>
                {
                    MessageDialogs.ShowMessage(ss, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                }
            );

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // paymentState is disposed inside the components check, so it is released only
                // when disposing is true and components is non-null.
                paymentState?.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the payment controls with PaymentInfoDTO information.
        /// </summary>
        /// <param name="paymentInfo">The PaymentInfoDTO containing the payment information.</param>
        private void LoadPaymentInfo(PaymentInfoDTO paymentInfo)
        {
            // A null DTO leaves every control as it was.
            if (paymentInfo == null)
                return;

            // The combo receives an EnumItem pairing the display string with the enum value, which
            // is the form UpdatePanelVisibility and SavePaymentInfo parse back.
            this.paymentMethodCombo.EditValue = new EnumItem(
                EnumHelper.ValueToString(paymentInfo.PaymentMethod, true),
                paymentInfo.PaymentMethod);

            switch (paymentInfo.PaymentMethod)
            {
                case PaymentMethod.CreditCard:
                    cardHolderEdit.Text = paymentInfo.CreditCardHolder;
                    cardNumberEdit.Text = paymentInfo.CreditCardNumber;
                    expirationDateEdit.EditValue = paymentInfo.ExpirationDate;
                    cardTypeCombo.EditValue = paymentInfo.CreditCardType;
                    securityCodeEdit.Text = paymentInfo.SecurityCode;

                    this.addressControl.Fill(paymentInfo.Address, paymentInfo.ZipCodeExtra, paymentInfo.ZipCodeId, paymentInfo.CityId, paymentInfo.StateId, paymentInfo.CountryId);
                    break;
                case PaymentMethod.Cash:
                case PaymentMethod.WriteOff:
                    break;
                default:
                    // Cash and WriteOff were handled above, so only values numerically outside
                    // that range throw, such as an undefined cast. Values between them fill the
                    // check fields.
                    if (paymentInfo.PaymentMethod < PaymentMethod.Cash || paymentInfo.PaymentMethod > PaymentMethod.WriteOff)
                        throw new ArgumentOutOfRangeException();
                    checkNumberEdit.Text = paymentInfo.CheckNumber;
                    checkDateEdit.EditValue = paymentInfo.CheckDate;
                    break;
            }
        }

        /// <summary>
        /// Fills the PaymentInfoDTO with payment information from the payment screen.
        /// </summary>
        /// <param name="paymentInfo">The PaymentInfoDTO to be filled.</param>
        private void SavePaymentInfo(PaymentInfoDTO paymentInfo)
        {
            paymentInfo.PaymentMethod = EnumHelper.StringToValue<PaymentMethod>(paymentMethodCombo.EditValue.ToString());

            switch (paymentInfo.PaymentMethod)
            {
                case PaymentMethod.CreditCard:
                    // A null creditCardId is stored as -1.
                    paymentInfo.Id = creditCardId ?? -1;
                    paymentInfo.CreditCardHolder = cardHolderEdit.Text.Trim();
                    paymentInfo.CreditCardNumber = cardNumberEdit.Text.Trim();
                    paymentInfo.CreditCardType = EnumHelper.StringToValue<BillingCreditCardType>(cardTypeCombo.EditValue.ToString());
                    paymentInfo.SecurityCode = securityCodeEdit.Text.Trim();
                    // The cast requires the editor to hold a DateTime; an empty editor makes it
                    // throw.
                    paymentInfo.ExpirationDate = (DateTime)expirationDateEdit.EditValue;
                    paymentInfo.Address = this.addressControl.Address;
                    paymentInfo.CountryId = this.addressControl.CountryId;
                    paymentInfo.StateId = this.addressControl.StateId;
                    paymentInfo.CityId = this.addressControl.CityId;
                    paymentInfo.ZipCodeId = this.addressControl.ZipCodeId;
                    paymentInfo.ZipCodeExtra = this.addressControl.ZipCodeExtra;
                    break;
                case PaymentMethod.Cash:
                case PaymentMethod.WriteOff:
                    break;
                default:
                    // This is the same range rule as in LoadPaymentInfo, so a method that loads
                    // check fields also saves them.
                    if (paymentInfo.PaymentMethod < PaymentMethod.Cash || paymentInfo.PaymentMethod > PaymentMethod.WriteOff)
                        throw new ArgumentOutOfRangeException();
                    paymentInfo.CheckDate = (DateTime)checkDateEdit.EditValue;
                    paymentInfo.CheckNumber = checkNumberEdit.Text;
                    break;
            }
        }
    }
}
