/*
 * Drives the editing actions on the payment rows in the invoiceTransactions grid and the charges
 * attached to them. UpdateButtonStates reacts to each row selection change: it shows or hides
 * columns, enables action buttons, and fills or clears the charge grid and the paymentMethod
 * editor. The remove, allocation and detail handlers act on the current rows. The two
 * apply-balance handlers change charge objects in place and then call SaveLayout on both grids.
 * ValidatePaymentFields checks the card fields only when the credit card method is chosen.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        /// <summary>
        /// Acts only when the user answers Yes. The rows are filtered with
        /// ContainsPaymentInsuranceId, both grids lose their selection and the charge grid is
        /// emptied. If no row ids remain, the action buttons are disabled.
        /// </summary>
        private void RemoveSelectedPayments(object sender, ItemClickEventArgs e)
        {
            if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(343964), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) == DialogResult.Yes)
            {
                invoiceTransactions.FilterRows(ContainsPaymentInsuranceId);

                expressGrid.UnSelectAllRow();
                chargeGrid.UnSelectAllRow();
                chargeGrid.Clear();

                invoiceTransactions.SaveLayout();

                if (!invoiceTransactions.GetRowIds().Any()) DisableActionButtons();
            }
        }

        private void ShowAllocationDialog(object sender, ItemClickEventArgs e)
        {
            // The HashSet drops duplicate patients. For example, rows for patients 5, 5 and 9 give
            // {5, 9}. The splash form is shown before the selection dialog opens.
            var patientIds = new HashSet<int>(invoiceTransactions.GetRows().Select(PredicateCache.Instance.GetPatientId));

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Locked);

            OrderSelectionHelper.EditPatientSelection(this, patientIds);
        }

        private void OpenPaymentDetail(object sender, ItemClickEventArgs e)
        {
            // Single throws unless the column yields exactly one payment id, so this only works
            // with one matching row.
            var paymentId = invoiceTransactions.GetColumnValues<int>(ResourceStrings.GetString2(343386)).Single();

            OrderSelectionHelper.ShowOrderTransactions(this, paymentId);
        }

        /// <summary>
        /// With 0 selected, both column sets are hidden, every listed button is disabled, and the
        /// charge grid and payment editor are cleared. With 1 selected, all columns show and that
        /// payment's info is loaded. With 2 or more, the first set stays visible, the second set is
        /// hidden, and the payment editor keeps its contents.
        /// </summary>
        private void UpdateButtonStates(object sender, RowselectedEventArgs e)
        {
            var numberSelected = e.RowCount;
            var onlyOneSelected = numberSelected == 1;
            var atLeastOneSelected = numberSelected > 0;

            invoiceTransactions.SetColumnsVisibility(atLeastOneSelected, new[]
            {
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(210336),
                ResourceStrings.GetString2(210373),
                ResourceStrings.GetString2(215375),
                ResourceStrings.GetString2(342591)
            });
            invoiceTransactions.SetColumnsVisibility(onlyOneSelected, new[]
            {
                ResourceStrings.GetString2(342687),
                ResourceStrings.GetString2(342728)
            });

            removeButton.Enabled = atLeastOneSelected;
            reversePaymentButton.Enabled = atLeastOneSelected;
            // Adjusting also requires canEditCharges, and applying requires mode to be
            // OrderStatus2.None.
            adjustButton.Enabled = atLeastOneSelected && canEditCharges;
            applyPaymentButton.Enabled = atLeastOneSelected;
            applyAdjustmentButton.Enabled = atLeastOneSelected;
            applyButton.Enabled = atLeastOneSelected && mode == OrderStatus2.None;

            if (atLeastOneSelected)
            {
                ApplyFilteredCharges();
            }
            else
            {
                chargeGrid.Clear();
            }

            if (onlyOneSelected)
            {
                // Takes the first row returned by GetRows. If there is none, the editor is left
                // unchanged.
                var payment = invoiceTransactions.GetRows().FirstOrDefault();

                if (payment != null)
                {
                    paymentMethod.LoadEditInfo(payment.PaymentInfo);
                }
            }
            else if (!atLeastOneSelected)
            {
                paymentMethod.Clear();
            }
        }

        private void ApplyBalanceToPayments(object sender, EventArgs e)
        {
            var filter = new OrderIdFilter();
            filter.OrderIds = invoiceTransactions.GetRowIds();

            var selectedCharges = invoiceTransactions.GetSelectedRows3()
                .Where(filter.ContainsOrderLisId)
                .SelectMany(PredicateCache.Instance.GetChargeList);

            foreach (var charge in selectedCharges)
            {
                // Charges with no balance are left untouched.
                if (charge.Balance == decimal.Zero) continue;

                // The existing payment is kept only when both the balance and the payment are
                // positive; otherwise it is replaced by the balance. For example, balance 20 with
                // payment 30 gives 50, while balance -10 with payment 30 gives -10.
                var currentPayment = charge.Balance > decimal.Zero && charge.Payment > decimal.Zero ? charge.Payment : decimal.Zero;

                charge.Payment = currentPayment + charge.Balance;
            }

            // Both grids are refreshed after the in-place edits so the new amounts show.
            charges.SaveLayout();
            invoiceTransactions.SaveLayout();
        }

        private void ApplyBalanceToAdjustments(object sender, EventArgs e)
        {
            var filter = new OrderIdSetFilter();
            filter.OrderIds = invoiceTransactions.GetRowIds();

            var selectedCharges = invoiceTransactions.GetSelectedRows3()
                .Where(filter.ContainsLisIdSet)
                .SelectMany(PredicateCache.Instance.SelectCharges);

            foreach (var charge in selectedCharges)
            {
                if (charge.Balance == decimal.Zero) continue;

                // Same rule as for payments, but on Adjustment. For example, balance 15 with
                // adjustment 0 gives 15, and balance 15 with adjustment 5 gives 20.
                var currentAdjustment = charge.Balance > decimal.Zero && charge.Adjustment > decimal.Zero ? charge.Adjustment : decimal.Zero;

                charge.Adjustment = currentAdjustment + charge.Balance;
            }

            charges.SaveLayout();
            invoiceTransactions.SaveLayout();
        }

        private IEnumerable<string> GetDistinctPaymentValues()
        {
            // Returns the invoice code of each overpaid row once. The result is empty when no row
            // is overpaid.
            return invoiceTransactions.GetRows()
                .Where(PredicateCache.Instance.HasOverpayment)
                .Select(PredicateCache.Instance.SelectInvoiceCode)
                .Distinct();
        }

        private bool ValidatePaymentFields()
        {
            // Clears the old error markers first, so fields fixed since the last check stop
            // showing errors.
            ClearFieldError(paymentMethod.cardNumberBox);
            ClearFieldError(paymentMethod.cardHolderBox);
            ClearFieldError(paymentMethod.securityCodeBox);
            ClearFieldError(paymentMethod.expirationDateEdit);

            var hasErrors = false;

            // EditValue must be set, and its text must parse to a PaymentMethod name.
            switch (EnumHelper.StringToValue<PaymentMethod>(paymentMethod.paymentMethodEdit.EditValue.ToString()))
            {
                // Every empty card field is flagged rather than stopping at the first one, so the
                // user sees all missing fields at once.
                case PaymentMethod.CreditCard:
                    if (string.IsNullOrEmpty(paymentMethod.cardNumberBox.Text.Trim()))
                    {
                        hasErrors = true;
                        SetFieldError(paymentMethod.cardNumberBox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    if (string.IsNullOrEmpty(paymentMethod.cardHolderBox.Text.Trim()))
                    {
                        hasErrors = true;
                        SetFieldError(paymentMethod.cardHolderBox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    if (string.IsNullOrEmpty(paymentMethod.securityCodeBox.Text.Trim()))
                    {
                        hasErrors = true;
                        SetFieldError(paymentMethod.securityCodeBox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    if (string.IsNullOrEmpty(paymentMethod.expirationDateEdit.Text.Trim()))
                    {
                        hasErrors = true;
                        SetFieldError(paymentMethod.expirationDateEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    break;

                // These methods require no extra fields.
                case PaymentMethod.Cash:
                case PaymentMethod.Check:
                case PaymentMethod.DebitCard:
                case PaymentMethod.MoneyOrder:
                case PaymentMethod.ElectronicTransfer:
                case PaymentMethod.Other:
                    break;

                default:
                    // A PaymentMethod value not listed here throws instead of passing validation.
                    throw new ArgumentOutOfRangeException();
            }

            // Returns true only when no required field was empty.
            return !hasErrors;
        }
    }
}
