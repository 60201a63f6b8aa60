/*
 * Checks and posts a payment amount against the patient rows shown in the grid, and offers bulk
 * actions that write off balances or apply available credit. The posting and bulk actions read the
 * visible row ids first, then change the matching entries from the selected-row collection in
 * place and save the grid layout. Posting needs all visible rows to share one PatientId. The
 * amount fills each selected row's balance in turn, and the last row takes whatever is left. A
 * filter change replaces the active row predicate and then resets the selection or the button
 * states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentPostingForm : ScannerForm
    {
        #region Private Methods

        /// <summary>
        /// Returns false, with a dialog, when the visible rows belong to different patients. For
        /// Credit it checks card number, holder and expiry, marks every field that fails and
        /// returns false if any failed. The other listed methods need no fields, and any value not
        /// listed throws.
        /// </summary>
        private bool ValidatePayment()
        {
            ClearFieldError(paymentMethodCombo);

            var payments = patients.GetRows().ToList();

            // On an empty row list Any returns false before First is ever called, so no rows count
            // as one patient.
            if (payments.Any(p => p.PatientId != payments.First().PatientId))
            {
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(336427), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return false;
            }

            ClearFieldError(cardNumberEdit);
            ClearFieldError(cardHolderEdit);
            ClearFieldError(expirationDateEdit);

            var hasErrors = false;

            // The combo must hold a value here, because ToString is called on EditValue directly.
            switch (EnumHelper.StringToValue<PaymentMethod>(paymentMethodCombo.EditValue.ToString()))
            {
                case PaymentMethod.Credit:
                    if (string.IsNullOrEmpty(cardNumberEdit.Text.Trim()))
                    {
                        hasErrors = true;
                        SetFieldError(cardNumberEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }

                    // The length test runs only on a non-blank number, so a blank number keeps the
                    // required-field message. For example, 12 trimmed characters fail and 16 pass.
                    if (!string.IsNullOrEmpty(cardNumberEdit.Text.Trim()))
                    {
                        if (cardNumberEdit.Text.Trim().Length < 13 || cardNumberEdit.Text.Trim().Length > 19)
                        {
                            hasErrors = true;
                            SetFieldError(cardNumberEdit, ReviewStage.Submitted, Resources.CreditCardLengthAlert, ErrorIconAlignment.MiddleRight);
                        }
                    }

                    if (string.IsNullOrEmpty(cardHolderEdit.Text.Trim()))
                    {
                        hasErrors = true;
                        SetFieldError(cardHolderEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }

                    // A filled expiry date leaves the switch early; only a blank one reaches the
                    // error below.
                    if (!string.IsNullOrEmpty(expirationDateEdit.Text.Trim())) break;
                    hasErrors = true;
                    SetFieldError(expirationDateEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);

                    break;
                case PaymentMethod.Cash:
                case PaymentMethod.Transfer:
                case PaymentMethod.CheckingAccount:
                case PaymentMethod.CreditVouchers:
                case PaymentMethod.ElectronicFunds:
                case PaymentMethod.Voucher:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return !hasErrors;
        }

        private void SavePayments(object sender, EventArgs e)
        {
            // Empty or non-numeric text is read as zero. A zero amount is rejected before any row
            // is changed.
            decimal.TryParse(amountEdit.Text, out var totalPaid);
            if (totalPaid == 0)
            {
                MessageDialogs.ShowMessage(Resources.PaymentPostingAlertBalanceCero, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // These credit checks stop at the first failure with a dialog, in the order holder,
            // number, length, card type, instead of marking fields.
            if (EnumHelper.StringToValue<PaymentMethod>(paymentMethodCombo.EditValue.ToString()) == PaymentMethod.Credit)
            {
                if (string.IsNullOrEmpty(cardHolderEdit.Text))
                {
                    MessageDialogs.ShowMessage(Resources.PaymentPostingAlertCreditCardHolder, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }
                if (string.IsNullOrEmpty(cardNumberEdit.Text))
                {
                    MessageDialogs.ShowMessage(Resources.PaymentPostingAlertCreditCardNumber, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }
                if (!string.IsNullOrEmpty(cardNumberEdit.Text.Trim()))
                {
                    if (cardNumberEdit.Text.Trim().Length < 13 || cardNumberEdit.Text.Trim().Length > 19)
                    {
                        MessageDialogs.ShowMessage(Resources.CreditCardLengthAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                        return;
                    }
                }
                if (cardTypeCombo.EditValue == null)
                {
                    MessageDialogs.ShowMessage(Resources.PaymentPostingAlertCreditCardType, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }
            }
            var payments = patients.GetRows().ToList();

            if (payments.Any(p => p.PatientId != payments.First().PatientId))
            {
                MessageDialogs.ShowMessage(string.Format(Resources.PaymentPostingSameEntityFormat, Resources.Patient), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // This query is deferred, so Contains runs over the payments list again for each
            // selected row.
            var idOfDataToPay = payments.Select(payment => payment.Id);

            // Only rows that are both selected and visible are paid, in the order the selected-row
            // collection gives them.
            var selectedPaymentPatientDto = patients.GetSelectedRows3().Where(p => idOfDataToPay.Contains(p.Id)).ToList();

            var totalBalance = selectedPaymentPatientDto.Sum(p => p.Balance);
            var count = 0;

            // A Yes answer posts the overpayment. No returns before any row is changed.
            if (totalPaid > totalBalance)
            {
                var result1 =
                     MessageDialogs.ShowMessage(Resources.PaymentPostingQuestionGreaterThanBalance, ReviewStage.Rejected
                     , MessageBoxButtons.YesNo, "", this);

                if (result1 == DialogResult.No)
                {
                    return;
                }
            }

            // Example: 150 over balances 100 and 80. Row one is not last and 150 >= 100, so it
            // gets 100, its balance becomes 0 and 50 remains. Row two is last, so it gets 50, its
            // balance becomes 30 and the remainder drops to -30.
            foreach (var paymentPatientDto in selectedPaymentPatientDto)
            {
                // A negative remainder means an earlier row used up the amount. A remainder of
                // exactly zero still passes, so the next row gets a zero posting and its payment
                // info is still saved.
                if (totalPaid < 0) break;

                // This is taken from the balance before it is reduced and becomes the amount left
                // for the next row.
                var charge = totalPaid - paymentPatientDto.Balance;

                // The last row always takes the full remainder, so any overpayment lands there.
                // For example, 200 over balances 100 and 80 gives row two 100, with Overpay 20 and
                // balance 0.
                var balance = count != selectedPaymentPatientDto.Count() - 1 && totalPaid >= paymentPatientDto.Balance ? paymentPatientDto.Balance : totalPaid;

                paymentPatientDto.Payment += balance;

                // Overpay must be set before Balance is overwritten, because both compare against
                // the old balance.
                paymentPatientDto.Overpay = balance <= paymentPatientDto.Balance ? 0 : balance - paymentPatientDto.Balance;

                paymentPatientDto.Balance = balance >= paymentPatientDto.Balance ? 0 : paymentPatientDto.Balance - balance;

                totalPaid = charge;

                count++;

                // Makes sure SavePaymentInfo always gets a non-null payment info object.
                if (paymentPatientDto.PaymentMethod == null)
                {
                    paymentPatientDto.PaymentMethod = new PaymentInfoDTO();
                }

                SavePaymentInfo(paymentPatientDto.PaymentMethod);
            }

            // While busy, the fields and view are left as they are, but the layout is still saved
            // below.
            if (!isBusy)
            {
                ClearPaymentFields();
                patients.RefreshView();
            }

            patients.SaveLayout();
        }

        /// <summary>
        /// Keeps only rows whose Id is in the list. An empty list leaves no rows, which locks the
        /// controls.
        /// </summary>
        private void FilterByIds(IList<int> invoiceIds)
        {
            patients.FilterRows(p => invoiceIds.Contains(p.Id));
            patients.SaveLayout();

            if (!patients.GetRowIds().Any())
            {
                LockControls();
            }
        }

        /// <summary>
        /// Moves each nonzero balance into Adjustment, replacing any earlier adjustment. Rows with
        /// zero balance keep their Adjustment.
        /// </summary>
        private void WriteOffBalances(object sender, ItemClickEventArgs e)
        {
            var patientIds = patients.GetRowIds().ToList();

            foreach (var paymentPatientDto in patients.GetSelectedRows3().Where(p => patientIds.Contains(p.Id)))
            {
                if (paymentPatientDto.Balance == 0) continue;

                paymentPatientDto.Adjustment = paymentPatientDto.Balance;
                paymentPatientDto.Balance = 0;
            }

            patients.SaveLayout();
        }

        private void ApplyCreditBalances(object sender, ItemClickEventArgs e)
        {
            var patientIds = patients.GetRowIds().ToList();

            foreach (var paymentPatientDto in patients.GetSelectedRows3().Where(p => patientIds.Contains(p.Id)))
            {
                // Credit becomes the smaller of balance and available credit, and it replaces
                // rather than adds to any earlier credit. For example, balance 120 with 50
                // available gives credit 50 and leaves balance 70.
                paymentPatientDto.Credit = paymentPatientDto.Balance <= paymentPatientDto.AvailableCredit
                    ? paymentPatientDto.Balance
                    : paymentPatientDto.AvailableCredit;
                paymentPatientDto.Balance -= paymentPatientDto.Credit;

                // The reduced credit is written to every selected row of that patient, so a later
                // row of the same patient in this loop sees the smaller amount.
                UpdateAvailableCredit(paymentPatientDto.PatientId, paymentPatientDto.AvailableCredit - paymentPatientDto.Credit);
            }

            patients.SaveLayout();
        }

        /// <summary>
        /// Keeps one shared credit figure across all of a patient's selected rows.
        /// </summary>
        private void UpdateAvailableCredit(int patientId, decimal availableCredit)
        {
            foreach (var p in patients.GetSelectedRows3().Where(p => p.PatientId == patientId))
            {
                p.AvailableCredit = availableCredit;
            }

            patients.SaveLayout();
        }

        private void OnInvoiceFilterChanged(object sender, SelectedValueEventArgs e)
        {
            // A value matching no branch keeps the previous activeFilter, which is then added
            // again.
            var filterInvoiceType = (FilterInvoiceType)e.SelectedValue;

            if (filterInvoiceType == FilterInvoiceType.OnlyReceivables)
            {
                activeFilter = p => p.ReceivableId != null;
            }
            else if (filterInvoiceType == FilterInvoiceType.AllInvoice)
            {
                activeFilter = p => p.Id == null;
            }
            else if (filterInvoiceType == FilterInvoiceType.OnlyInvoice)
            {
                activeFilter = p => p.Id != null;
            }

            patients.AddFilters(new[] { activeFilter });

            expressGrid.SaveLayout(false);

            RefreshGridSelection();
        }

        /// <summary>
        /// When rows exist, this clears the selection and returns without updating buttons. Only an
        /// empty grid resets the button states with zero.
        /// </summary>
        private void RefreshGridSelection()
        {
            if (patients.GetRowCount() > 0)
            {
                expressGrid.UnSelectAllRow();

                return;
            }

            UpdateButtonStates(0);
        }
        #endregion
    }
}
