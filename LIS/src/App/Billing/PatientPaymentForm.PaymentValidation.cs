/*
 * Checks and prepares the patient payment form: it validates an amount typed into a grid row
 * against that row's balances, switches the form into an edit mode, and adjusts grid columns for
 * the transaction type. It also loads invoice data through the payment services, derives clamped
 * totals from a row's cells, and checks the payment method fields before posting. The
 * allowEmptySelection field links these pieces. BeginEdit sets it, and it then raises the ceiling
 * in ValidatePaymentAmount and stops LoadPatientGridData from resetting the inputs.
 */
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.LIS.Environment;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PatientPaymentForm : ScannerForm
    {
        /// <summary>
        /// Reports a rejection by setting IsEnabled to false and putting the message in SearchText.
        /// The unboxing casts need newValue and both cells to hold decimals, so a null or
        /// differently typed value throws an InvalidCastException.
        /// </summary>
        private QueryOptions ValidatePaymentAmount(object inGridView, int rowHandle, string strDetailName, object newValue)
        {
            GridView gridView = (GridView)inGridView;
            QueryOptions result = new QueryOptions();
            decimal pyamentAmount = (decimal)newValue;

            decimal AmountRemaining = (decimal)gridView.GetRowCellValue(rowHandle, TransactionDetail.RemainingBalance);
            decimal currentPaidAmount = (decimal)gridView.GetRowCellValue(rowHandle, TransactionDetail.PaidAmount);

            // The sign is checked before the ceiling, so a negative amount always gets the
            // negative-number message. Zero passes this check.
            if (pyamentAmount < 0)
            {
                result.IsEnabled = false;
                result.SearchText = Resources.CannotAcceptNegativeNumbers;
                return result;
            }

            // With allowEmptySelection set, the ceiling is the amount already paid plus what
            // remains. Paid 30 and remaining 70 allow up to 100. Without the flag, the ceiling is
            // just the remaining amount.
            decimal Aloowned = allowEmptySelection ? currentPaidAmount + AmountRemaining : AmountRemaining;

            // The comparison is strict, so an amount equal to the ceiling is accepted. Without the
            // flag and with 70 remaining, 70 passes and 70.01 is rejected.
            if (pyamentAmount > Aloowned)
            {
                result.IsEnabled = false;
                result.SearchText = Resources.PaidExceededRemainingAmount;
                return result;
            }

            // On success the result goes back exactly as it was constructed, because neither field
            // is set on this path.
            return result;
        }

        /// <summary>
        /// Puts the form into edit mode for one invoice. The post button gets its receipt caption
        /// first, and LockInputFields then disables it together with the cancel button.
        /// </summary>
        private void BeginEdit(int invoiceId, bool isPaymentReceiptDoneFromOutSide = false)
        {
            // This flag widens the payment ceiling in ValidatePaymentAmount and keeps
            // LoadPatientGridData from calling ResetInputFields.
            allowEmptySelection = true;
            addButton.Visible = false;
            postButton.Text = Resources.btnGenerateReceiptCaption;
            editingRowHandle = invoiceId;
            isCancelled = isPaymentReceiptDoneFromOutSide;
            paymentMethodCombo.Enabled = false;
            LockInputFields();
        }

        /// <summary>
        /// Each supported transaction type hides author bar items and stops focus on selected grid
        /// columns. PatientInvoice also hides amountEdit2 and the cancel button.
        /// </summary>
        private void ApplyTransactionTypeLayout(PaymentPatientInfoDTO paymentPatientInfo)
        {
            var transactionType = paymentPatientInfo.TransactionType;
            switch (transactionType)
            {
                case BillingTransactionType.ExemptionSales:
                case BillingTransactionType.ExemptionSalesReturn:
                    //Hide Author
                    patients.SetBarItemVisibility(BarItemVisibility.Never, new[] { TransactionDetail.IdentityCardAuthor, TransactionDetail.PassportAuthor });
                    patients.GetGridView().Columns.ColumnByFieldName(TransactionDetail.staticRule).OptionsColumn.AllowFocus = false;
                    patients.GetGridView().Columns.ColumnByFieldName(TransactionDetail.IdentityCardNumber).OptionsColumn.AllowFocus = false;
                    break;

                case BillingTransactionType.PatientInvoice:
                    //Hide Author
                    patients.SetBarItemVisibility(BarItemVisibility.Never, new[] { TransactionDetail.IdentityCardAuthor });
                    amountEdit2.Visible = false;
                    cancelButton.Visible = false;
                    patients.GetGridView().Columns.ColumnByFieldName(TransactionDetail.DiscountPercentage).OptionsColumn.AllowFocus = false;
                    patients.GetGridView().Columns.ColumnByFieldName(TransactionDetail.IdentityCardNumber).OptionsColumn.AllowFocus = false;
                    break;

                // Any type not listed above throws, so a new BillingTransactionType needs its own
                // case here before this form can show it.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Task.Run moves the synchronous service call onto the thread pool, so awaiting callers
        /// don't block the UI thread. The service is resolved again on every call.
        /// </summary>
        private Task<IList<PaymentPatientDTO>> GetInvoicesInfoAsync(IList<int> ids) =>
            Task.Run(() =>
            {
                var results = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>().GetInvoicesInfo(ids);
                return results;
            });

        /// <summary>
        /// Resolves PaymentPatientServices on the thread pool and returns the int that
        /// GetInvoiceIdbyCode gives for the code.
        /// </summary>
        private Task<int> GetRecordCountAsync(string identityCardNumber) =>
            Task.Run(() =>
            {
                var results = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientServices>().GetInvoiceIdbyCode(identityCardNumber);
                return results;
            });

        /// <summary>
        /// Computes contract paid minus (identity card amount plus insurance paid) minus (contract
        /// remaining plus static rule). With 500 paid, 100 and 50, and 200 and 50, the result is
        /// 500 − 150 − 250 = 100. A negative result is clamped to 0.
        /// </summary>
        private decimal CalculateRemainingBalance(GridView grid, int rowHandle)
        {
            var staticRuleAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.staticRule);
            var contractAmountRemaining = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.ContractAmountRemaining);
            var identityCardAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.IdentityCardNumber);
            var insurancePaidAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.InsuranceAmountPaid);
            var contractPaidAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.ContractAmountPaid);
            decimal contractTotal = contractAmountRemaining + staticRuleAmount;
            decimal paidTotal = identityCardAmount + insurancePaidAmount;
            decimal remainingBalance = contractPaidAmount - paidTotal - contractTotal;
            return remainingBalance >= 0 ? remainingBalance : 0;
        }

        /// <summary>
        /// Computes contract paid minus insurance remaining minus (identity card amount plus
        /// insurance paid), clamped at 0. For example, 400 − 100 − (50 + 50) gives 200.
        /// </summary>
        private decimal CalculateAvailableCredit(GridView grid, int rowHandle)
        {
            var insuranceRemainingAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.InsuranceAmountRemaining);
            var identityCardAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.IdentityCardNumber);
            var insurancePaidAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.InsuranceAmountPaid);
            var contractPaidAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.ContractAmountPaid);
            decimal paidTotal = identityCardAmount + insurancePaidAmount;
            decimal availableCredit = contractPaidAmount - insuranceRemainingAmount - paidTotal;
            return availableCredit >= 0 ? availableCredit : 0;
        }

        /// <summary>
        /// Adds contract remaining, static rule, insurance remaining, identity card amount and
        /// insurance paid, then subtracts contract paid. For example, 200 + 50 + 100 + 100 + 50 −
        /// 300 gives 200. A negative result is clamped to 0.
        /// </summary>
        private decimal CalculateNetTotal(GridView grid, int rowHandle)
        {
            var insuranceRemainingAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.InsuranceAmountRemaining);
            var identityCardAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.IdentityCardNumber);
            var insurancePaidAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.InsuranceAmountPaid);
            var staticRuleAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.staticRule);
            var contractAmountRemaining = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.ContractAmountRemaining);
            var contractPaidAmount = (decimal)grid.GetRowCellValue(rowHandle, TransactionDetail.ContractAmountPaid);
            decimal contractTotal = contractAmountRemaining + staticRuleAmount;
            decimal paidTotal = identityCardAmount + insurancePaidAmount;
            decimal netTotal = contractTotal + insuranceRemainingAmount + paidTotal - contractPaidAmount;
            return netTotal >= 0 ? netTotal : 0;
        }

        private void LockInputFields()
        {
            // The columns are matched by field name, and several are string literals, so each one
            // must match a grid column name exactly or that column stays visible.
            patients.SetColumnsVisibility(false, new[] { "btnAdd", TransactionDetail.PassportAuthor, TransactionDetail.IdentityCardAuthor, "DiscountPercentage", "ContractAmountPaid", "InsuranceAmountPaid", "RemainingBalance", "ChooseAll", "chkPaymenOllBatch" });
            postButton.Enabled = false;
            cancelButton.Enabled = false;
        }

        /// <summary>
        /// InitializeDefaults runs before the fields are cleared, so the listed editors end up
        /// empty whatever defaults it sets. The filter selection is then forced to its second item.
        /// </summary>
        private void ResetInputFields()
        {
            InitializeDefaults();
            amountEdit.ClearText();
            cardNumberBox.ClearText();
            balanceColumn.ClearText();
            amountColumn.ClearText();
            filterRadioGroup.SelectedIndex = 1;
        }

        /// <summary>
        /// The splash form locks the parent while the service runs synchronously on the UI thread,
        /// fetching invoice data for the IDs of the currently visible rows.
        /// </summary>
        private void LoadPatientGridData()
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.MsgPleasewait, null, false, false, ParentFormState.Locked);

            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();
            var resultTable = patients.GetVisibleRows();
            var invoiceIdsTable = service.GetInvoicesInfo(resultTable.Select(invoice => invoice.Id).ToList());
            // Rows whose remaining balance no longer exceeds the paid amount are dropped. This
            // filter runs before the rows returned by the service are added.
            patients.FilterRows(invoice => invoice.Balance > invoice.Payment);
            patients.AddRange(invoiceIdsTable);
            // The layout is reset after the rows are added, so it reflects the merged row set.
            patients.ResetLayout();

            // Outside edit mode the inputs are cleared after each reload. In edit mode they are
            // kept.
            if (!allowEmptySelection)
            {
                ResetInputFields();
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Returns true only when the rows and the fields for the chosen payment method pass. Each
        /// field's error marker is cleared before that field is checked again.
        /// </summary>
        private bool ValidatePaymentInput()
        {
            ClearFieldError(paymentMethodCombo);
            var invoiceIdsTable = patients.GetRows().ToList();
            // A single row with a negative Amount shows a dialog and returns false before the
            // card, balance and expiry fields have their errors cleared or checked.
            if (invoiceIdsTable.Any(invoice => invoice.Amount < 0))
            {
                MessageDialogs.ShowMessage(Resources.ChooseAtLestOneInvoice, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                return false;
            }

            ClearFieldError(cardNumberBox);
            ClearFieldError(balanceColumn);
            ClearFieldError(expirationDateEdit);
            bool isError = false;

            // The combo's EditValue must be non-null here, since calling ToString on null throws a
            // NullReferenceException.
            var paymentMethod = EnumHelper.StringToValue<PaymentMethod>(paymentMethodCombo.EditValue.ToString());
            switch (paymentMethod)
            {
                case PaymentMethod.Card:
                {
                    // The card checks don't stop at the first failure, so every invalid field gets
                    // its own marker in one pass.
                    if (string.IsNullOrEmpty(cardNumberBox.Text.Trim()))
                    {
                        isError = true;
                        SetFieldError(cardNumberBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }

                    // The length rule only runs on non-empty text, so an empty box shows only the
                    // required-field message.
                    if (!string.IsNullOrEmpty(cardNumberBox.Text.Trim()))
                    {
                        // The trimmed length must be 13 to 19 inclusive: 12 or 20 characters
                        // fails, while 13 or 19 passes.
                        if (cardNumberBox.Text.Trim().Length < 13 || cardNumberBox.Text.Trim().Length > 19)
                        {
                            isError = true;
                            SetFieldError(cardNumberBox, ReviewStage.Submitted, Resources.CreditCardLengthAlert, ErrorIconAlignment.MiddleRight);
                        }
                    }

                    if (string.IsNullOrEmpty(balanceColumn.Text.Trim()))
                    {
                        isError = true;
                        SetFieldError(balanceColumn, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }

                    if (string.IsNullOrEmpty(expirationDateEdit.Text.Trim()))
                    {
                        isError = true;
                        SetFieldError(expirationDateEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }

                    break;
                }

                // Other payment methods need no extra fields. A value that isn't a defined
                // PaymentMethod member throws instead of passing.
                default:
                {
                    if (!Enum.IsDefined(typeof(PaymentMethod), paymentMethod))
                    {
                        throw new ArgumentOutOfRangeException();
                    }

                    break;
                }
            }

            return !isError;
        }
    }
}
