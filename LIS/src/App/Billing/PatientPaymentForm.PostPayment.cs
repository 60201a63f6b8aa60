/*
 * Code-behind for a payment form: it checks an entered amount and card details, spreads that
 * amount across the selected patient rows of the grid wrapper `patients`, and handles writing off
 * balances, applying available credit, switching the row filter and opening the first patient's
 * account. The handlers share form state: `patients`, `allowEmptySelection` (which decides whether
 * posting resets the form and whether Post can be used with nothing selected) and `activeFilter`.
 * The handlers that edit rows finish by calling `patients.SaveLayout`. An early return from
 * validation skips that call.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PatientPaymentForm : ScannerForm
    {
        /// <summary>
        /// Validation failures return before any row changes. After the checks, eligible selected
        /// rows are zeroed and then filled in the order `GetSelectedRows3` returns them.
        /// </summary>
        private void PostPayment2(object sender, EventArgs e)
        {
            PostingSnapshot snapshot = new PostingSnapshot();
            // Text that is not a valid decimal is read as zero.
            decimal.TryParse(amountEdit2.Text, out decimal amount);
            if (amount == decimal.Zero)
            {
                _ = MessageDialogs.ShowMessage(
                    LIS.Properties.Resources.PaymentPostingAlertBalanceCero, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }
            else if (EnumHelper.StringToValue<PaymentMethod>(paymentMethodCombo.EditValue.ToString()) == PaymentMethod.CreditCard)
            {
                if (string.IsNullOrEmpty(balanceColumn.Text))
                {
                    _ = MessageDialogs.ShowMessage(
                        LIS.Properties.Resources.PaymentPostingAlertCreditCardHolder, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }

                if (string.IsNullOrEmpty(cardNumberBox.Text))
                {
                    _ = MessageDialogs.ShowMessage(
                        LIS.Properties.Resources.PaymentPostingAlertCreditCardNumber, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }

                if (!string.IsNullOrEmpty(cardNumberBox.Text.Trim()))
                {
                    // The trimmed card number must be 13 to 19 characters long, inclusive: 12
                    // characters is rejected and 16 passes.
                    if (cardNumberBox.Text.Trim().Length < 13 || cardNumberBox.Text.Trim().Length > 19)
                    {
                        _ = MessageDialogs.ShowMessage(
                           LIS.Properties.Resources.CreditCardLengthAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                        return;
                    }
                }
                if (cardTypeCombo.EditValue == null)
                {
                    _ = MessageDialogs.ShowMessage(
                        LIS.Properties.Resources.PaymentPostingAlertCreditCardType, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }
            }

            snapshot.patientSnapshot = patients.GetRows().ToList();

            // Posting stops if any row in the grid, not only a selected one, belongs to another
            // patient than the first row.
            if (snapshot.patientSnapshot.Any(snapshot.IsSameEntity))
            {
                _ = MessageDialogs.ShowMessage(
                    string.Format(LIS.Properties.Resources.PaymentPostingSameEntityFormat, LIS.Properties.Resources.Patient),
                    ReviewStage.Submitted, MessageBoxButtons.OK, "", this);

                return;
            }

            // `Select` is deferred, so `GetPaymentIdForOrder` runs each time `patientIds` is
            // enumerated, not here.
            snapshot.patientIds = snapshot.patientSnapshot
                .Select(DelegateCache.Instance.GetPaymentIdForOrder);

            List<PaymentPatientDTO> selectedPatients = patients.GetSelectedRows3()
                .Where(snapshot.IsEligibleForPayment)
                .ToList();

            // Reset payment back to 0
            foreach(PaymentPatientDTO dto in selectedPatients)
            {
                // Zeroing first means rows that the loop below breaks before end with a payment of
                // zero, not a leftover amount.
                if (!dto.Payment.Equals(decimal.Zero))
                {
                    dto.Payment = decimal.Zero;
                }
            }

            decimal totalBalance = selectedPatients.Sum(DelegateCache.Instance.GetNetBalance);
            int index = 0;
            if (amount > totalBalance)
            {
                // Answering No returns with the selected payments already reset to zero. Answering
                // Yes lets the surplus fall to the last row as overpay.
                if (MessageDialogs.ShowMessage(LIS.Properties.Resources.PaymentPostingQuestionGreaterThanBalance, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) == DialogResult.No)
                {
                    return;
                }
            }

            // One `PaymentInfoDTO` with a new Guid identity is shared by every row that has no
            // payment method yet.
            PaymentInfoDTO paymentInfo = new PaymentInfoDTO { Identity = Guid.NewGuid().ToString() };
            foreach (PaymentPatientDTO selectedPatient in selectedPatients)
            {
                // `amount` only goes negative after a row's balance exceeded what was left, so
                // every later row keeps its zero payment.
                if (amount < decimal.Zero)
                {
                    break;
                }

                decimal patientBalance = selectedPatient.NetBalance;
                decimal remaining = amount - selectedPatient.NetBalance;

                // A row gets its full balance unless it is the last row or the money runs short;
                // the last row takes whatever remains. For example, 250 over balances 100 and 80
                // pays 100, then 150 with an overpay of 70. 150 over balances 100, 80 and 30 pays
                // 100 and 50, and the loop stops at the third row.
                decimal validPayment = (!(index == selectedPatients.Count() - 1) && amount >= selectedPatient.NetBalance) ? selectedPatient.NetBalance : amount;
                selectedPatient.Payment = validPayment;

                // add overpay
                selectedPatient.Overpay = validPayment <= patientBalance ? decimal.Zero : validPayment - patientBalance;

                // The full balance is subtracted, not the payment, which is how a partial payment
                // drives `amount` below zero.
                amount = remaining;
                index++;

                if (selectedPatient.PaymentMethod == null)
                {
                    selectedPatient.PaymentMethod = paymentInfo;
                }
                // `ReadPaymentInfo` is called for each row reached, so it receives the shared
                // instance once per row that took it.
                ReadPaymentInfo(selectedPatient.PaymentMethod);
            }

            // The form is reset and the view refreshed only when empty selection is not allowed.
            if (!allowEmptySelection)
            {
                ResetForm();
                patients.RefreshView();
            }
            patients.SaveLayout();

        }

        private void RetainSelectedPatients(IList<int> ids)
        {
            SelectionFilter filter = new SelectionFilter
            {
                selectedIds = ids
            };

            patients.FilterRows(
                filter.IsNotSelected);
            patients.SaveLayout();

            // Input is locked once filtering leaves the grid with no rows.
            if (!patients.GetRowIds().Any())
            {
                LockInputFields();
            }
        }

        private void WriteOffBalances(object sender, ItemClickEventArgs e)
        {
            AdjustmentScope scope = new AdjustmentScope
            {
                selectedIds = patients.GetRowIds().ToList()
            };

            foreach (PaymentPatientDTO patient in patients.GetSelectedRows3().Where(scope.IsSelectedForAdjustment))
            {
                // Rows with a zero balance keep whatever adjustment they already had.
                if (!patient.NetBalance.Equals(decimal.Zero))
                {
                    patient.Adjustment = patient.NetBalance;
                }
            }

            patients.SaveLayout();
        }

        private void ApplyAvailableCredit(object sender, ItemClickEventArgs e)
        {
            CreditScope scope = new CreditScope
            {
                selectedIds = patients.GetRowIds().ToList()
            };

            foreach (PaymentPatientDTO patient in patients.GetSelectedRows3().Where(scope.IsSelectedForCredit))
            {
                // Credit is the smaller of balance and available credit: a balance of 40 against
                // 100 available applies 40, leaving 60.
                patient.Credit = (patient.NetBalance <= patient.AvailableCredit)
                    ? patient.NetBalance
                    : patient.AvailableCredit;
                // The remaining credit is written to every selected row that `IsSamePatient`
                // accepts for this id, not only the current row.
                SetAvailableCredit(patient.PatientId, patient.AvailableCredit - patient.Credit);
            }

            patients.SaveLayout();
        }

        private void SetAvailableCredit(int patientId, decimal availableCredit)
        {
            PatientCreditScope scope = new PatientCreditScope
            {
                patientId = patientId
            };

            foreach (PaymentPatientDTO patient in patients.GetSelectedRows3().Where(scope.IsSamePatient))
            {
                patient.AvailableCredit = availableCredit;
            }

            patients.SaveLayout();
        }

        private void FilterTypeChanged(object sender, SelectedValueEventArgs e)
        {
            FilterInvoiceType filterType = (FilterInvoiceType)e.SelectedValue;
            // A value that matches no case leaves `activeFilter` unchanged, and that earlier
            // filter is applied again below.
            switch (filterType)
            {
                case FilterInvoiceType.Patient:
                    activeFilter = DelegateCache.Instance.AlwaysTrue;
                    break;
                case FilterInvoiceType.ClosedAccount:
                    activeFilter = DelegateCache.Instance.HasAvailableCredit;
                    break;
                case FilterInvoiceType.UnassignedResult:
                    activeFilter = DelegateCache.Instance.HasNoAvailableCredit;
                    break;
            }
            // The single current predicate is passed as a one-element array.
            patients.AddFilters(new Func<PaymentPatientDTO, bool>[1] { activeFilter });
            paymentGrid.SaveLayout(false);
            UpdateSelectionState();
        }

        private void UpdateSelectionState()
        {
            // With rows present, the grid selection is cleared; with none, the buttons are set
            // directly for a count of zero.
            if (patients.GetRowCount() > 0)
            {
                paymentGrid.UnSelectAllRow();
            }
            else
            {
                UpdateButtonStates(0);
            }
        }

        private void UpdateButtonStates(int selectedCount)
        {
            // The first column group shows once at least one row is selected; the second group
            // shows only when exactly one row is selected.
            patients.SetColumnsVisibility(selectedCount >= 1, new string[6]
            {
                "16", "17", "3amber_21temp_28", "4", "5",
                "1"
            });
            patients.SetColumnsVisibility(selectedCount == 1, new string[3] { "1372", "temp_21195", "8" });
            // Post stays enabled with nothing selected only when `allowEmptySelection` is set;
            // Cancel needs at least one selected row.
            postButton.Enabled = allowEmptySelection || !(selectedCount < 1);
            cancelButton.Enabled = selectedCount >= 1;
        }

        private void OpenFirstPatient(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "General", null, false, false, ParentFormState.Locked);
            // `First()` needs at least one row in the grid and throws `InvalidOperationException`
            // when there are none.
            using (AccountManagementPatientForm accountForm = new AccountManagementPatientForm(patients.GetRows().First().PatientId))
            {
                // The splash closes once the account form is built, before the modal dialog opens;
                // `using` disposes the form after the dialog closes.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(accountForm, this);
            }
        }
    }
}
