/*
 * Runs a form where a per-diem payment or adjustment is entered against rows of a grid of
 * PaymentPerDiemDTO. The constructor builds the controls, binds the grid, payment methods and card
 * types, sets button states and fills in defaults. BeginEdit puts the form into edit mode and
 * records the transaction id, type and flags, while FillPaymentDetails loads a stored
 * transaction's method-specific fields and invoices into the grid. The cell handlers, validators
 * and balance helpers all work on the row whose id comes first in GetRowIds, recompute its totals
 * or balance, and save the grid layout.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.ExpressPaymentMethod;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace App.Billing
{
    [Area(typeof(LocaleEntry52))]
    internal partial class PerDiemPaymentForm : ScannerForm
    {
        /// <summary>
        /// Created in BindPaymentGrid. Every balance helper calls First or Single on its ids and
        /// rows, so they throw while the grid holds no matching row.
        /// </summary>
        private IGridPresenter<PaymentPerDiemDTO> paymentList;
        /// <summary>
        /// Stays false until BeginEdit sets it. UpdateButtonStates copies it to
        /// processButton.Enabled, so it must be set before that call.
        /// </summary>
        private bool canSave;
        /// <summary>
        /// Set from BeginEdit's adjustment argument.
        /// </summary>
        private bool isNewPayment;
        /// <summary>
        /// The per-diem transaction type that BeginEdit receives.
        /// </summary>
        private BillingTransactionTypePerDiem transactionType;
        private const string removeButtonName = "barButtonRemove";
        private const string editTransactionButtonName = "barButtonEditTransaction";
        private const string adjustButtonName = "barButtonAdjust";
        private const string moreOptionsButtonName = "barSubItemMoreOption";
        private const string accountManagementButtonName = "barButtonAccountManagement";
        private const string commentsButtonName = "barButtonIComments";
        private const string transactionsButtonName = "barButtonItemTransactions";
        private IContainer components;
        private PanelControl mainPanel;
        private SimpleButton processButton;
        private SimpleButton secondaryButton;
        private PanelControl paymentInfoPanel;
        private PanelControl gridPanel;
        private ExpressAddressControl addressControl;
        private PanelControl addressPanel;
        private ExpressGridEditEntity paymentGrid;
        private PanelControl toolbarPanel;
        private ComboBoxEdit paymentMethodCombo;
        private LabelControl paymentMethodLabel;
        private MaskedTextEditor amountTextBox;
        private LabelControl creditCardLabel;
        private PanelControl bankPanel;
        private LabelControl checkNumberLabel;
        private MaskedTextEditor checkNumberEdit;
        private LabelControl checkDateLabel;
        private SimpleButton lookupButton;
        private DateEdit checkDateEdit;
        private PanelControl cardPanel;
        private LabelControl expirationDateLabel;
        private DateEdit expirationDateEdit;
        private ComboBoxEdit cardTypeEdit;
        private MaskedTextEditor securityCodeEdit;
        private MaskedTextEditor creditCardNumberEdit;
        private MaskedTextEditor clientNameBox;
        private LabelControl creditCardNumberLabel;
        private LabelControl securityCodeLabel;
        private LabelControl creditCardTypeLabel;
        private LabelControl expirationLabel;
        private RadioGroup clientSourceGroup;
        private LabelControl ownerLabel;
        /// <summary>
        /// Stays -1 until BeginEdit stores the id passed to it.
        /// </summary>
        private int editingTransactionId = -1;

        #region Public Methods

        public PerDiemPaymentForm()
        {
            InitializeForm();
        }

        #endregion Public Methods


        #region Private Methods

        /// <summary>
        /// Order matters: InitializeComponent creates the controls that every later step touches,
        /// and BindPaymentGrid must assign paymentList before UpdateButtonStates uses it. Passing
        /// true hides secondaryButton; the default false leaves it visible.
        /// </summary>
        private void InitializeForm(bool visibility_buttons_bar = false)
        {
            InitializeComponent();
            secondaryButton.Visible = !visibility_buttons_bar;
            BindPaymentGrid();
            BindPaymentMethods();
            BindCreditCardTypes();
            UpdateButtonStates();
            ResetDefaults();
        }

        private void BindPaymentGrid()
        {
            // BuildToolbar is handed to the builder as a callback for building the grid toolbar.
            paymentList = paymentGrid.CreateGridBuilder<PaymentPerDiemDTO>(BuildToolbar);
            paymentGrid.RowSelected += OnRowSelected;
        }

        private void BindPaymentMethods()
        {
            paymentMethodCombo.Properties.Items.AddRange(ExpressPaymentMethod.GetPaymentMethodItems());
        }

        private void BindCreditCardTypes()
        {
            // Takes every enum value in declaration order. Each item shows the text from
            // EnumHelper.ValueToString but keeps the enum value itself as its value.
            var cardTypes = Enum.GetValues(typeof(BillingCreditCardType)).Cast<BillingCreditCardType>();
            cardTypeEdit.Properties.Items.AddRange(cardTypes.Select(cardType => new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(cardType, true), cardType)).ToList());
        }

        /// <summary>
        /// Defaults are cash, Visa, today's date for both date editors, an empty amount and the
        /// second option (index 1) of the client source group.
        /// </summary>
        private void ResetDefaults()
        {
            paymentMethodCombo.EditValue = PaymentMethod.Cash;
            cardTypeEdit.EditValue = BillingCreditCardType.Visa;
            checkDateEdit.EditValue = DateTime.Now;
            expirationDateEdit.EditValue = DateTime.Now;
            amountTextBox.ClearText();
            clientSourceGroup.SelectedIndex = 1;
        }

        /// <summary>
        /// Sets TotalPayment to Payment + AppliedPayment, so 40 entered over 60 already applied
        /// gives 100. RecalculateBalance then also saves the layout, so the layout is saved twice
        /// on each change.
        /// </summary>
        private void OnPaymentCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            var patientPerDiemId = paymentList.GetRowIds().First();
            // First accepts duplicate ids here, but RecalculateBalance, called next, uses Single
            // and throws on them.
            var paymentPerDiem = paymentList.GetSelectedRows3().First(x => x.Id == patientPerDiemId);
            paymentPerDiem.TotalPayment = paymentPerDiem.Payment + paymentPerDiem.AppliedPayment;
            RecalculateBalance();
            paymentList.SaveLayout();
        }

        private void OnCellChangedRecalculate(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            RecalculateBalance();
        }

        /// <summary>
        /// The value must be a boxed decimal or the cast throws. A negative value is rejected at
        /// once with its own message. Otherwise the value is compared with GetRemainingBalance,
        /// which finds its row on its own; the id argument is not read.
        /// </summary>
        private QueryOptions ValidatePaymentAmount(object sender, int patienPeriemId,
                                                   string columnName, object value)
        {
            var result = new QueryOptions();
            var paymentEntered = (decimal)value;

            if (paymentEntered < 0)
            {
                result.IsEnabled = false;
                result.SearchText = LIS.Properties.Resources.NegativeNotAllowed;
                return result;
            }

            // Example: Billed 500, Adjusted 50, AppliedPayment 200, Adjustment 0 gives 250.
            // Entering 250 passes because only a strictly greater value is rejected, and 251
            // fails.
            var balancePending = GetRemainingBalance();

            if (paymentEntered > balancePending)
            {
                result.IsEnabled = false;
                result.SearchText = LIS.Properties.Resources.PaymentGreaterThanBalance;
            }

            return result;
        }

        /// <summary>
        /// Works like ValidatePaymentAmount, with GetAdjustmentLimit as the ceiling and its own
        /// message for the over-limit case.
        /// </summary>
        private QueryOptions ValidateAdjustmentAmount(object sender, int patienPeriemId,
                                                      string columnName, object value)
        {
            var result = new QueryOptions();
            var adjustmentEntered = (decimal)value;

            if (adjustmentEntered < 0)
            {
                result.IsEnabled = false;
                result.SearchText = LIS.Properties.Resources.NegativeNotAllowed;
                return result;
            }

            // Example: Billed 500, TotalPayment 300, Adjusted 50 gives 150, so an adjustment of
            // 150 passes and 150.01 fails.
            var balancePending = GetAdjustmentLimit();

            if (adjustmentEntered > balancePending)
            {
                result.IsEnabled = false;
                result.SearchText = LIS.Properties.Resources.AdjusmentGreaterBalance;
            }

            return result;
        }

        /// <summary>
        /// The patientPerDiemId argument becomes editingTransactionId. Setting canSave before
        /// UpdateButtonStates is what enables processButton.
        /// </summary>
        private void BeginEdit(int patientPerDiemId, BillingTransactionTypePerDiem processPayment, bool adjustment = false)
        {
            canSave = true;
            secondaryButton.Visible = false;
            processButton.Text = ResourceStrings.GetString2(109761);
            editingTransactionId = patientPerDiemId;
            isNewPayment = adjustment;
            transactionType = processPayment;
            // The payment method cannot be changed while a transaction is being edited.
            paymentMethodCombo.Enabled = false;
            UpdateButtonStates();
        }

        /// <summary>
        /// Only the fields of the stored method are filled. Check, US money order, MoneyGram and
        /// the WestervUnion value share the check number and date, and cash fills nothing. Any
        /// other method throws ArgumentOutOfRangeException before the grid is touched.
        /// </summary>
        private void FillPaymentDetails(PaymentPerDiemInfoDTO paymentPerDiemInfoDto)
        {
            paymentMethodCombo.EditValue = paymentPerDiemInfoDto.PaymentMethod;
            switch (paymentPerDiemInfoDto.PaymentMethod)
            {
                case PaymentMethod.CreditCard:
                    clientNameBox.Text = paymentPerDiemInfoDto.CreditCardHolder;
                    creditCardNumberEdit.Text = paymentPerDiemInfoDto.CreditCardNumber;
                    expirationDateEdit.EditValue = paymentPerDiemInfoDto.ExpirationDate;
                    cardTypeEdit.EditValue = paymentPerDiemInfoDto.CreditCardType;
                    securityCodeEdit.Text = paymentPerDiemInfoDto.SecurityCode;
                    addressControl.Fill(paymentPerDiemInfoDto.Address, paymentPerDiemInfoDto.ZipCodeExtra, paymentPerDiemInfoDto.ZipCodeId, paymentPerDiemInfoDto.CityId, paymentPerDiemInfoDto.StateId, paymentPerDiemInfoDto.CountryId);
                    break;
                case PaymentMethod.Check:
                case PaymentMethod.USMoneyOrder:
                case PaymentMethod.MoneyGram:
                case PaymentMethod.WestervUnion:
                    checkNumberEdit.Text = paymentPerDiemInfoDto.CheckNumber;
                    checkDateEdit.EditValue = paymentPerDiemInfoDto.CheckDate;
                    break;
                case PaymentMethod.Cash:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // The method-changed handler is called by hand so that it runs after the fields above
            // have been set.
            OnPaymentMethodChanged(this, new EventArgs());
            // The invoices already on this transaction are added to the grid, and then the
            // layout is reset.
            paymentList.AddRange(paymentPerDiemInfoDto.ListInvoices);
            paymentList.ResetLayout();
        }

        /// <summary>
        /// Payment hides one toolbar item and makes the Adjustment column unfocusable. Adjust hides
        /// the amount box and lookup button and makes the Payment column unfocusable. Any other
        /// type leaves everything unchanged.
        /// </summary>
        private void ConfigureColumnsForType(BillingTransactionTypePerDiem processPayment)
        {
            switch (processPayment)
            {
                case BillingTransactionTypePerDiem.Payment:
                    paymentList.SetBarItemVisibility(BarItemVisibility.Never, new[] { ResourceStrings.GetString2(336131) });
                    paymentList.GetGridView().Columns.ColumnByFieldName("Adjustment").OptionsColumn.AllowFocus = false;
                    return;
                case BillingTransactionTypePerDiem.Adjust:
                    amountTextBox.Visible = false;
                    lookupButton.Visible = false;
                    paymentList.GetGridView().Columns.ColumnByFieldName("Payment").OptionsColumn.AllowFocus = false;
                    return;
            }
        }

        /// <summary>
        /// Balance = Billed − (Payment + AppliedPayment) − (Adjusted + Adjustment). For example,
        /// 500 − (100 + 200) − (50 + 30) = 120. Single throws if no row, or more than one row, has
        /// the first id.
        /// </summary>
        private void RecalculateBalance()
        {
            var patientPerDiemId = paymentList.GetRowIds().First();
            var row = paymentList.GetSelectedRows3().Single(x => x.Id == patientPerDiemId);
            var adjustmentValue = row.Adjusted;
            var adjustment = row.Adjustment;
            var paymentValue = row.Payment;
            var paidValue = row.AppliedPayment;
            var billedValue = row.Billed;
            var totalAdjusted = adjustmentValue + adjustment;
            var totalPaid = paymentValue + paidValue;
            row.Balance = billedValue - totalPaid - totalAdjusted;
            paymentList.SaveLayout();
        }

        /// <summary>
        /// The new Payment is not subtracted, so the ceiling for a payment is the whole of what
        /// remains before it. Billed 500, Adjusted 50, AppliedPayment 200 and Adjustment 30 give
        /// 220.
        /// </summary>
        private decimal GetRemainingBalance()
        {
            var patientPerDiemId = paymentList.GetRowIds().First();
            var paymentPersDiemDto =
                paymentList.GetSelectedRows3().Single(x => x.Id == patientPerDiemId);
            var paid = paymentPersDiemDto.AppliedPayment;
            var adjusted = paymentPersDiemDto.Adjusted;
            var adjustment = paymentPersDiemDto.Adjustment;
            return paymentPersDiemDto.Billed - adjusted - paid - adjustment;
        }

        /// <summary>
        /// Uses TotalPayment, which OnPaymentCellChanged keeps at Payment + AppliedPayment, and
        /// ignores the pending Adjustment, since that pending Adjustment is the value being
        /// limited.
        /// </summary>
        private decimal GetAdjustmentLimit()
        {
            var patientPerDiemId = paymentList.GetRowIds().First();
            var paymentPerDiemDto = paymentList.GetSelectedRows3().Single(x => x.Id == patientPerDiemId);
            var paymentPaid = paymentPerDiemDto.TotalPayment;
            var adjustmentApplied = paymentPerDiemDto.Adjusted;
            return paymentPerDiemDto.Billed - paymentPaid - adjustmentApplied;
        }

        /// <summary>
        /// The same six columns, named by resource strings, are hidden on every call. processButton
        /// follows canSave, while the lookup button is disabled whatever the state.
        /// </summary>
        private void UpdateButtonStates()
        {
            paymentList.SetColumnsVisibility(false, new[]
            {
                ResourceStrings.GetString2(336206),
                ResourceStrings.GetString2(336131),
                ResourceStrings.GetString2(336237),
                ResourceStrings.GetString2(336288),
                ResourceStrings.GetString2(336337),
                ResourceStrings.GetString2(336390)
            });
            processButton.Enabled = canSave;
            lookupButton.Enabled = false;
        }
        #endregion Private Methods
    }
}
