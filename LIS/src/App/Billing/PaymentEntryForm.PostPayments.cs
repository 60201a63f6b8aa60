/*
 * Payment entry on the grid: ValidatePayment checks the chosen payment method and card fields, and
 * PostPayments spreads the typed amount over the selected invoice rows in grid order.
 * WriteOffBalances moves balances into adjustments, and ApplyAvailableCredit draws on each
 * client's available credit, calling SetClientAvailableCredit so the other selected rows of that
 * client carry the reduced figure. OnFilterChanged swaps the grid's row filter and then
 * RefreshSelection clears the selection or resets validation state. Each grid-changing method ends
 * with SaveLayout on the payment grid.
 */
namespace App.Billing
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using MIVITIX.Core.Shared.Enums.Transactions.Payments;

    /// <summary>
    /// Represents the Payment Entry Form.
    /// </summary>
    internal partial class PaymentEntryForm : ScannerForm
    {
        /// <summary>
        /// Validates the payment method and the credit card data of the payment.
        /// </summary>
        /// <returns>True when the payment data is valid; otherwise false.</returns>
        private bool ValidatePayment()
        {
            // The client check runs before any card field is cleared or checked, so a mismatch
            // returns false at once and leaves earlier card errors on screen.
            var mismatchFilter = new ClientIdMismatchFilter();
            this.ClearFieldError(this.paymentMethodEdit);
            mismatchFilter.Payments = this.paymentGrid.GetRows().ToList();
            if (mismatchFilter.Payments.Any(mismatchFilter.IsOtherClient))
            {
                _ = MessageDialogs.ShowMessage(ResourceStrings.GetString2(347514), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return false;
            }

            this.ClearFieldError(this.cardHolderEdit);
            this.ClearFieldError(this.cardHolderBox);
            this.ClearFieldError(this.securityCodeBox);
            this.ClearFieldError(this.expirationDateBox);

            // Errors are gathered in this flag and not returned at the first failure, so every bad
            // card field gets its error icon in one pass.
            var hasErrors = false;
            switch (EnumHelper.StringToValue<PaymentMethod>(this.paymentMethodEdit.EditValue.ToString()))
            {
                case PaymentMethod.CreditCard:
                    if (string.IsNullOrEmpty(this.cardHolderEdit.Text.Trim()))
                    {
                        hasErrors = true;
                        this.SetFieldError(this.cardHolderEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }

                    if (!string.IsNullOrEmpty(this.cardHolderEdit.Text.Trim()))
                    {
                        // The trimmed text must be 13 to 19 characters inclusive; for example 12
                        // characters fails and 16 passes. This runs only when the text is
                        // non-empty, so a blank field shows just the required-field error.
                        if (this.cardHolderEdit.Text.Trim().Length < 13 || this.cardHolderEdit.Text.Trim().Length > 19)
                        {
                            hasErrors = true;
                            this.SetFieldError(this.cardHolderEdit, ReviewStage.Submitted, Resources.CreditCardLengthAlert, ErrorIconAlignment.MiddleRight);
                        }
                    }

                    if (string.IsNullOrEmpty(this.cardHolderBox.Text.Trim()))
                    {
                        hasErrors = true;
                        this.SetFieldError(this.cardHolderBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }

                    if (string.IsNullOrEmpty(this.expirationDateBox.Text.Trim()))
                    {
                        hasErrors = true;
                        this.SetFieldError(this.expirationDateBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }

                    return !hasErrors;

                // These methods need no further fields, so they always pass once the client check
                // above has passed.
                case PaymentMethod.OperationCode:
                case PaymentMethod.Cash:
                case PaymentMethod.Check:
                case PaymentMethod.Manual:
                case PaymentMethod.PromotionalCode:
                case PaymentMethod.FamilySponsored:
                    return !hasErrors;

                // A PaymentMethod value not listed above ends in ArgumentOutOfRangeException and
                // not in a false result.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Distributes the entered amount over the selected invoices.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Data</param>
        private void PostPayments(object sender, EventArgs e)
        {
            var filterSet = new ClientFilterSet();
            // A TryParse failure leaves amount at zero, so unparsable text gets the same alert as
            // a typed zero.
            decimal.TryParse(this.amountEdit.Text, out var amount);
            if (amount == decimal.Zero)
            {
                _ = MessageDialogs.ShowMessage(Resources.PaymentPostingAlertBalanceCero, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // These card checks use message boxes and stop at the first failure, unlike
            // ValidatePayment, which flags every field.
            if (EnumHelper.StringToValue<PaymentMethod>(this.paymentMethodEdit.EditValue.ToString()) == PaymentMethod.CreditCard)
            {
                if (string.IsNullOrEmpty(this.cardHolderBox.Text))
                {
                    _ = MessageDialogs.ShowMessage(Resources.PaymentPostingAlertCreditCardHolder, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }

                if (string.IsNullOrEmpty(this.cardHolderEdit.Text))
                {
                    _ = MessageDialogs.ShowMessage(Resources.PaymentPostingAlertCreditCardNumber, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }

                if (!string.IsNullOrEmpty(this.cardHolderEdit.Text.Trim()))
                {
                    if (this.cardHolderEdit.Text.Trim().Length < 13 || this.cardHolderEdit.Text.Trim().Length > 19)
                    {
                        _ = MessageDialogs.ShowMessage(Resources.CreditCardLengthAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                        return;
                    }
                }

                if (this.cardTypeBox.EditValue == null)
                {
                    _ = MessageDialogs.ShowMessage(Resources.PaymentPostingAlertCreditCardType, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }
            }

            filterSet.Payments = this.paymentGrid.GetRows().ToList();
            // Posting stops if any row in the grid, not only the selected ones, is accepted by
            // IsOtherClientPayment.
            if (filterSet.Payments.Any(filterSet.IsOtherClientPayment))
            {
                _ = MessageDialogs.ShowMessage(string.Format(Resources.PaymentPostingSameEntityFormat, ResourceStrings.GetString2(347601)), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // The ids come from all grid rows, and IsInvoiceSelected then filters the selected
            // rows against this set.
            filterSet.InvoiceIds = filterSet.Payments.Select(DelegateCache.Instance.GetPaymentGroupId);
            var selectedPayments = this.paymentGrid.GetSelectedRows3().Where(filterSet.IsInvoiceSelected).ToList();

            // Earlier payments on the selected rows are cleared first, so posting again replaces
            // them instead of adding to them.
            foreach (var payment in selectedPayments)
            {
                payment.Payment = decimal.Zero;
            }

            var totalBalance = selectedPayments.Sum(DelegateCache.Instance.GetNetBalance);
            var index = 0;

            // An amount above the summed net balance needs a Yes from the user; No leaves without
            // spreading the amount.
            if (amount > totalBalance)
            {
                if (MessageDialogs.ShowMessage(Resources.PaymentPostingQuestionGreaterThanBalance, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) == DialogResult.No)
                {
                    return;
                }
            }

            foreach (var payment in selectedPayments)
            {
                // Once the amount goes negative the rest of the rows keep the zero payment set
                // above.
                if (amount < decimal.Zero)
                {
                    break;
                }

                var netBalance = payment.NetBalance;
                var remaining = amount - payment.NetBalance;
                // Every row but the last gets its full net balance when the amount covers it;
                // otherwise it gets whatever amount is left. For example, 60 over balances 100 and
                // 80 gives the first row 60 and leaves -40, so the loop stops and the second row
                // stays at zero.
                var applied = index != selectedPayments.Count - 1 && !(amount < payment.NetBalance) ? payment.NetBalance : amount;

                payment.Payment = applied;
                // Only the last row can end up above its balance: 200 over balances 100 and 80
                // gives 100, then 100 on the last row with an overpay of 20.
                payment.Overpay = applied <= netBalance ? decimal.Zero : applied - netBalance;
                amount = remaining;
                index++;

                // A row without payment info gets a new PaymentInfoDTO so ApplyPaymentInfo always
                // has an object to fill.
                if (payment.PaymentMethod == null)
                {
                    payment.PaymentMethod = new PaymentInfoDTO();
                }

                this.ApplyPaymentInfo(payment.PaymentMethod);
            }

            // While isAdjusting is set, the form is not reset and the grid view is not refreshed;
            // only the layout is saved.
            if (!this.isAdjusting)
            {
                this.ResetForm();
                this.paymentGrid.RefreshView();
            }

            this.paymentGrid.SaveLayout();
        }

        /// <summary>
        /// Writes off the balance of the selected invoices.
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event data</param>
        private void WriteOffBalances(object sender, ItemClickEventArgs e)
        {
            var idFilter = new ReferencedIdFilter();
            idFilter.Ids = this.paymentGrid.GetRowIds().ToList();

            // Rows whose id is not among the grid's row ids, as MatchesId decides, are left
            // untouched.
            foreach (var invoice in this.paymentGrid.GetSelectedRows3().Where(idFilter.MatchesId))
            {
                // The skip is decided by NetBalance, but the value moved into Adjustment is
                // Balance, so a row with Balance 50 ends with Adjustment 50 and Balance 0.
                if (invoice.NetBalance == 0)
                {
                    continue;
                }

                invoice.Adjustment = invoice.Balance;
                invoice.Balance = 0;
            }

            this.paymentGrid.SaveLayout();
        }

        /// <summary>
        /// Applies the available credit of the client to the selected invoices.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event data for item click</param>
        private void ApplyAvailableCredit(object sender, ItemClickEventArgs e)
        {
            var creditContext = new CreditContext();
            creditContext.Ids = this.paymentGrid.GetRowIds().ToList();

            foreach (var invoice in this.paymentGrid.GetSelectedRows3().Where(creditContext.MatchesId))
            {
                // The credit used is the smaller of net balance and available credit: a net
                // balance of 30 with 50 available uses 30, and with 20 available uses 20.
                var maxCreditAllowed = invoice.AvailableCredit;
                if (invoice.NetBalance <= invoice.AvailableCredit)
                {
                    maxCreditAllowed = invoice.NetBalance;
                }

                invoice.Credit = maxCreditAllowed;
                invoice.Balance -= invoice.Credit;
                // The client's remaining credit, 20 in the first example, is written to that
                // client's selected rows, so later rows of the same client work from the reduced
                // amount.
                this.SetClientAvailableCredit(invoice.ClientId, invoice.AvailableCredit - invoice.Credit);
            }

            this.paymentGrid.SaveLayout();
        }

        /// <summary>
        /// Sets the available credit on every selected invoice of the client.
        /// </summary>
        /// <param name="clientId">The identifier to client</param>
        /// <param name="credit">The credit amount</param>
        private void SetClientAvailableCredit(int clientId, decimal credit)
        {
            var clientContext = new ClientCreditContext();
            clientContext.ClientId = clientId;

            // Only selected rows that MatchesClient accepts for this client get the new credit;
            // unselected rows of the same client keep their value.
            foreach (var payment in this.paymentGrid.GetSelectedRows3().Where(clientContext.MatchesClient))
            {
                payment.AvailableCredit = credit;
            }

            this.paymentGrid.SaveLayout();
        }

        /// <summary>
        /// Handles the change of the invoice type filter.
        /// </summary>
        /// <param name="sender">event source.</param>
        /// <param name="e">Selected Data.</param>
        private void OnFilterChanged(object sender, SelectedValueEventArgs e)
        {
            var filterInvoiceType = (FilterInvoiceType)e.SelectedValue;
            // A value outside these three cases leaves the previous invoiceFilter in place, and
            // that filter is still passed to the grid below.
            switch (filterInvoiceType)
            {
                case FilterInvoiceType.All:
                    this.invoiceFilter = DelegateCache.Instance.AlwaysTrue;
                    break;

                case FilterInvoiceType.Office:
                    // Office maps to rows with an available credit amount and Invoiced to rows
                    // with none.
                    this.invoiceFilter = DelegateCache.Instance.HasAvailableCreditAmount;
                    break;

                case FilterInvoiceType.Invoiced:
                    this.invoiceFilter = DelegateCache.Instance.HasNoAvailableCredit;
                    break;
            }

            // The filter is added to the grid before the layout is saved and the selection
            // refreshed, so those steps work on the filtered rows.
            this.paymentGrid.AddFilters(new Func<PaymentClientDTO, bool>[] { this.invoiceFilter });
            this.gridEditor.SaveLayout(false);
            this.RefreshSelection();
        }

        /// <summary>
        /// Refreshes the row selection of the payment grid.
        /// </summary>
        private void RefreshSelection()
        {
            // With rows present the selection is simply cleared; UpdateValidationState(0) is
            // reached only when the grid has no rows.
            if (this.paymentGrid.GetRowCount() > 0)
            {
                this.gridEditor.UnSelectAllRow();
                return;
            }

            this.UpdateValidationState(0);
        }
    }
}
