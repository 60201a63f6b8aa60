/*
 * Posts patient payments from a WinForms form: a patient grid with invoice filters, payment method
 * and card type lists, and card, check and amount fields. The plain constructor opens an empty
 * form. The id-based constructor and the async online-payment factory both load an existing
 * payment in the same order (load info, begin edit, apply transaction type) and then store a
 * checksum of the form state. Closing the form and the grid's guard compare against that checksum
 * and ask about unsaved changes. Grid cell handlers recompute totals, balance and amount due, and
 * validators reject negative amounts and amounts above the row's credit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.ExpressPaymentMethod;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Enums;

namespace App.Billing
{
    [Area(typeof(LocaleEntry54))]
    internal partial class PaymentPostingForm : ScannerForm
    {
        private IGridPresenter<PaymentPatientDTO> patients;

        private Func<PaymentPatientDTO, bool> activeFilter;

        /// <summary>
        /// OnFormClosing only considers prompting about unsaved changes while this is true.
        /// </summary>
        private bool isBusy;

        private const string UpdateMode = "Update";

        private bool isAppendMode;

        private string confirmationEmail;

        private int? creditCardId;

        private bool postPayment;

        /// <summary>
        /// Captured after a payment is loaded, so the unsaved-change checks done through
        /// HasChecksumChanged start from the loaded state.
        /// </summary>
        private string lastChecksum;

        /// <summary>
        /// Created in InitializeForm, so every constructor path has one.
        /// </summary>
        private LockManager paymentState;

        private const string RemoveButtonName = "barButtonRemove";

        private const string EditTransactionButtonName = "barButtonEditTransaction";

        private const string AdjustButtonName = "barButtonAdjust";

        private const string ApplyCreditButtonName = "barButtonApplyCredit";

        private const string MoreOptionMenuName = "barSubItemMoreOption";

        private const string AccountManagementButtonName = "barButtonAccountManagement";

        private const string CasesButtonName = "barButtonCases";

        private const string DocumentsButtonName = "barButtonDocuments";

        private const string CommentsButtonName = "barButtonIComments";

        private const string TransactionsButtonName = "barButtonItemTransactions";

        private IContainer components = null;

        private PanelControl topPanel;

        private SimpleButton saveButton;

        private SimpleButton addButton;

        private PanelControl gridPanel;

        private ExpressGridEditEntity expressGrid;

        private PanelControl contentPanel;

        private PanelControl creditCardPanel;

        private RadioGroup paymentTypeGroup;

        private LabelControl dateLabel;

        private DateEdit expirationDateEdit;

        private ComboBoxEdit cardTypeCombo;

        private MaskedTextEditor securityCodeEdit;

        private MaskedTextEditor cardNumberEdit;

        private MaskedTextEditor cardHolderEdit;

        private LabelControl amountLabel;

        private PanelControl amountPanel;

        private DateEdit checkDateEdit;

        private LabelControl dueDateLabel;

        private MaskedTextEditor checkNumberEdit;

        private LabelControl cardLabel;

        private PanelControl cardPanel;

        private SimpleButton addCommentButton;

        private TextEdit amountEdit;

        private LabelControl paymentAmountLabel;

        private ComboBoxEdit paymentMethodCombo;

        private LabelControl methodLabel;

        private PanelControl addressPanel;

        private ExpressAddressControl addressControl;

        private LabelControl addressLabel;

        private LabeledStatusBox cardInfo;

        private LabeledStatusBox cardHolderInfo;

        private LabeledStatusBox billingAddressInfo;

        private string comment = string.Empty;

        /// <summary>
        /// -1 marks that no grid row is being edited; OnFormClosing sets it back to -1 before every
        /// close it triggers itself.
        /// </summary>
        private int editRowHandle = -1;

        /// <summary>
        /// Opens an empty form with nothing loaded and no checksum taken; hideAddButton only
        /// controls the Add button's visibility.
        /// </summary>
        public PaymentPostingForm(bool hideAddButton = false)
        {
            InitializeForm(hideAddButton);
        }

        /// <summary>
        /// Loads an existing payment by id. anesthesiaSubcase chooses the two-argument
        /// GetInfoByPaid overload and is also passed on to BeginEdit.
        /// </summary>
        public PaymentPostingForm(int paidId, bool anesthesiaSubcase = false)
        {
            InitializeForm();
            PaymentPatientService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();
            PaymentPatientInfoDTO info = (!anesthesiaSubcase) ? service.GetInfoByPaid(paidId) : service.GetInfoByPaid(paidId, true);
            LoadPaymentInfo(info);
            BeginEdit(paidId, anesthesiaSubcase);
            ApplyTransactionType(info);
            // Taken last, so the values written while loading do not count as user changes.
            lastChecksum = ComputeChecksum();
        }

        public bool PostPayment
        {
            get
            {
                return postPayment;
            }
            set
            {
                postPayment = value;
            }
        }

        /// <summary>
        /// Builds a form for online payments with the Add button hidden. Only the first id in
        /// paymentIds is used to load info, and an empty sequence makes First throw
        /// InvalidOperationException. useCache both chooses the GetInfoByPaid overload and is
        /// passed to BeginEdit, the same way anesthesiaSubcase is in the id constructor.
        /// </summary>
        public static async Task<PaymentPostingForm> ProcessOnlinePaymentsAsync(IEnumerable<int> paymentIds, bool useCache = false, OnlinePaymentDTO payment = null)
        {
            PaymentPostingForm form = new PaymentPostingForm(hideAddButton: true);
            form.ApplyOnlinePayment(payment);
            PaymentPatientService paymentPatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();
            // Turns the ids into a list once, so the lambda below does not enumerate the caller's
            // sequence again.
            List<int> opsIds = paymentIds.ToList();
            // The service call runs on a pool thread. When this method is called from the UI
            // thread, the code after await resumes there, which the control updates below need.
            PaymentPatientInfoDTO paymentPatientInfoDTO = await Task.Run(() => useCache ? paymentPatientService.GetInfoByPaid(opsIds.First(), true) : paymentPatientService.GetInfoByPaid(opsIds.First()));
            form.LoadPaymentInfo(paymentPatientInfoDTO);
            form.BeginEdit(paymentPatientInfoDTO.Id, useCache);
            form.ApplyTransactionType(paymentPatientInfoDTO);
            form.lastChecksum = form.ComputeChecksum();
            return form;
        }

        /// <summary>
        /// A null payment leaves the form unchanged. Otherwise it copies the email and card id,
        /// fills the card fields and amount, and selects every grid row only for the length of the
        /// SavePayments call.
        /// </summary>
        private void ApplyOnlinePayment(OnlinePaymentDTO payment)
        {
            if (payment == null)
            {
                return;
            }
            confirmationEmail = payment.ConfirmationEmail;
            creditCardId = payment.InfoCreditCard.Id;
            LoadOnlineCreditCard(payment.InfoCreditCard);
            // The invariant culture always uses a dot, so 1234.5 becomes "1234.5" and never
            // "1234,5", whatever the user's locale.
            amountEdit.Text = payment.Amount.ToString(CultureInfo.InvariantCulture);
            expressGrid.SelectAllRow();
            SavePayments(this, new EventArgs());
            expressGrid.UnSelectAllRow();
        }

        private void InitializeForm(bool hideAddButton = false)
        {
            // Must run first, because every later step reads or writes controls that
            // InitializeComponent creates.
            InitializeComponent();
            addButton.Visible = !hideAddButton;
            InitializeGridEvents();
            LoadPaymentMethods();
            LoadCreditCardTypes();
            LockControls();
            ResetPaymentFields();
            // The flags are combined, so the form gets both barcode scans and plug-and-play device
            // events.
            base.SubscriptionScannerEvents = MIVITIX.LIS.Zebra.Scanners.Enums.SubscriptionEvent.Barcode | MIVITIX.LIS.Zebra.Scanners.Enums.SubscriptionEvent.PnP;
            expressGrid.UseScannerIndicator = true;
            paymentState = new LockManager();
            base.Closing += new CancelEventHandler(OnFormClosing);
        }

        /// <summary>
        /// Closing goes ahead without a prompt unless the form is busy, the checksum has changed
        /// and Save is enabled. Yes saves and closes only if ValidatePayment passes. No discards
        /// and closes. Any other answer sets e.Cancel to keep the form open.
        /// </summary>
        private async void OnFormClosing(object sender, CancelEventArgs e)
        {
            if (!isBusy || !HasChecksumChanged() || !saveButton.Enabled)
            {
                return;
            }
            DialogResult dialogResult = NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this);
            if (dialogResult != DialogResult.Yes)
            {
                if (dialogResult == DialogResult.No)
                {
                    editRowHandle = -1;
                    Close();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else if (ValidatePayment())
            {
                SavePayments(this, EventArgs.Empty);
                editRowHandle = -1;
                Close();
            }
        }

        /// <summary>
        /// Detached events get only the base handling. Any other event is marshalled to the UI
        /// thread so the grid's scanner indicator can be updated.
        /// </summary>
        protected override void OnPnPEvent(PnPEventType eventType, string message)
        {
            base.OnPnPEvent(eventType, message);
            if (eventType == PnPEventType.Detached)
            {
                return;
            }
            // The grid's scanner indicator shows the new state (PnPStatusUpdater).
            InvokeOnUiThread3(new PnPStatusUpdater { Owner = this, EventType = eventType }.ApplyPnPStatus);
        }

        /// <summary>
        /// Builds the grid presenter with BuildToolbar, adds one filter item for each
        /// FilterInvoiceType value with index 0 selected first, and hooks the row and filter
        /// events.
        /// </summary>
        private void InitializeGridEvents()
        {
            patients = expressGrid.CreateGridBuilder<PaymentPatientDTO>(BuildToolbar);
            List<EnumItem> filterItems = (from type in Enum.GetValues(typeof(FilterInvoiceType)).Cast<FilterInvoiceType>()
                select new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(type, true), type)).ToList();
            expressGrid.SetFilterItems(filterItems, 0);
            expressGrid.RowSelected += OnRowSelected;
            expressGrid.ValueChanged += OnInvoiceFilterChanged;
            patients.SetGuard(delegate
            {
                // The guard returns true only when there are unsaved changes and the user answers
                // No. When nothing has changed, no dialog is shown.
                return HasChecksumChanged() && NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
            });
        }

        private void LoadPaymentMethods()
        {
            paymentMethodCombo.Properties.Items.AddRange(ExpressPaymentMethod.GetPaymentMethodItems());
        }

        private void LoadCreditCardTypes()
        {
            // Adds one combo item for each BillingCreditCardType value, with the text from
            // EnumHelper.ValueToString.
            IEnumerable<BillingCreditCardType> cardTypes = Enum.GetValues(typeof(BillingCreditCardType)).Cast<BillingCreditCardType>();
            cardTypeCombo.Properties.Items.AddRange((from cardType in cardTypes
                select new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(cardType, true), cardType)).ToList());
        }

        /// <summary>
        /// Reads two decimal cells of the edited row and checks their sum against the remaining
        /// amount. If the sum is too large and the user answers No, the first cell is set back to 0
        /// and nothing else is written. For example, amounts 80 and 30 with 100 remaining give 110
        /// &gt; 100, so the user is asked. Otherwise the sum, balance and amount due are written
        /// back. The unboxing casts need the cells to hold decimals.
        /// </summary>
        private void OnAmountCellChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView gridView = (GridView)sender;
            decimal amount = (decimal)gridView.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335483));
            decimal otherAmount = (decimal)gridView.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335498));
            // Balance and remaining are computed before any cell is written, so they reflect the
            // row as it was when the edit arrived.
            decimal balance = CalculateBalance(gridView, e.RowHandle);
            decimal remaining = CalculateRemaining(gridView, e.RowHandle);
            if (amount + otherAmount > remaining && MessageDialogs.ShowMessage(ResourceStrings.GetString2(335527), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) == DialogResult.No)
            {
                gridView.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335483), 0);
                return;
            }
            gridView.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335671), amount + otherAmount);
            gridView.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(334801), balance);
            gridView.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335696), CalculateAmountDue(gridView, e.RowHandle));
        }

        /// <summary>
        /// Recomputes only the balance cell, based on the row's current values.
        /// </summary>
        private void OnBalanceCellChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView gridView = (GridView)sender;
            gridView.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(334801), CalculateBalance(gridView, e.RowHandle));
        }

        /// <summary>
        /// Rejects any value below zero with a message. Zero and positive values return a default
        /// QueryOptions. For example, -5 gives IsEnabled false, and 0 passes.
        /// </summary>
        private QueryOptions ValidateNegativeAmount(object sender, int rowHandle, string fieldName, object value)
        {
            QueryOptions result = new QueryOptions();
            if ((decimal)value < 0m)
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(335711);
            }
            return result;
        }

        /// <summary>
        /// Checks the sign first, so a negative value gets the negative-amount message even when it
        /// is under the credit. An amount equal to the credit passes. With a credit of 50, 60 is
        /// rejected and 50 is accepted.
        /// </summary>
        private QueryOptions ValidateAmountAgainstBalance(object sender, int rowHandle, string fieldName, object value)
        {
            GridView gridView = (GridView)sender;
            QueryOptions result = new QueryOptions();
            decimal credit = CalculateCredit(gridView, rowHandle);
            decimal amount = (decimal)value;
            if (amount < 0m)
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(335711);
                return result;
            }
            if (amount > credit)
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(335776);
            }
            return result;
        }
    }
}
