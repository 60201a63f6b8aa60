/*
 * Runs a billing payment entry dialog that lists client invoices in an editable grid and fills in
 * payment method, card type and payment details. Both constructors start with InitializeForm,
 * which builds the grid presenter, filter and combo items, defaults, scanner subscription and lock
 * manager. The update constructor then loads an existing payment transaction and stores a checksum
 * of the loaded form, and the grid's guard compares against it to ask before unsaved amounts are
 * lost. Grid cell handlers recompute a row's derived amount columns, and the validators reject
 * negative or too-large entries. When the form closes, the ids of the visible rows are passed to
 * ProcessIds.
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
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Enums;

namespace App.Billing
{
    [Area(typeof(LocaleEntry52))]
    internal partial class PaymentEntryForm : ScannerForm
    {
        #region Fields
        /// <summary>
        /// Typed presenter over gridEditor, created in InitializePaymentClients; OnFormClosing
        /// reads its visible rows, so it must exist before the form can close.
        /// </summary>
        private IGridPresenter<PaymentClientDTO> paymentGrid;
        private Func<PaymentClientDTO, bool> invoiceFilter;
        private bool isAdjusting;
        private const string UpdateOperation = "Update";
        private bool isCardRequired;
        private string confirmationEmail;
        private int? creditCardId;
        /// <summary>
        /// Baseline taken only after the update constructor has finished loading, so the loading
        /// itself does not count as a user change when HasChecksumChanged compares against it.
        /// </summary>
        private string lastChecksum;
        private bool postPayment;
        /// <summary>
        /// Created in InitializeForm, so every constructor path gets a fresh instance.
        /// </summary>
        private LockManager ownedResources;
        private const string RemoveButtonName = "barButtonRemove";
        private const string EditTransactionButtonName = "barButtonEditTransaction";
        private const string AdjustButtonName = "barButtonAdjust";
        private const string ApplyCreditButtonName = "barButtonApplyCredit";
        private const string MoreOptionSubItemName = "barSubItemMoreOption";
        private const string AccountManagementButtonName = "barButtonAccountManagement";
        private const string CasesButtonName = "barButtonCases";
        private const string DocumentsButtonName = "barButtonDocuments";
        private const string CommentsButtonName = "barButtonIComments";
        private const string ItemTransactionsButtonName = "barButtonItemTransactions";
        private IContainer components;
        private PanelControl headerPanel;
        private SimpleButton applyButton;
        private SimpleButton autoAllocateButton;
        private PanelControl checksumPanel;
        private PanelControl addressPanel;
        private ExpressAddressControl addressControl;
        private PanelControl gridPanel;
        private ExpressGridEditEntity gridEditor;
        private PanelControl paymentPanel;
        private ComboBoxEdit paymentMethodEdit;
        private LabelControl paymentMethodLabel;
        private TextEdit amountEdit;
        private LabelControl amountLabel;
        private PanelControl cardPanel;
        private LabelControl cardTypeLabel;
        private MaskedTextEditor checkNumberBox;
        private LabelControl expiryLabel;
        private SimpleButton cancelButton;
        private DateEdit checkDateBox;
        private PanelControl creditCardPanel;
        private LabelControl paymentDateLabel;
        private DateEdit expirationDateBox;
        private ComboBoxEdit cardTypeBox;
        private MaskedTextEditor securityCodeBox;
        private MaskedTextEditor cardHolderEdit;
        private MaskedTextEditor cardHolderBox;
        private LabeledStatusBox billingInfo;
        private LabelControl totalLabel;
        private LabeledStatusBox shippingInfo;
        private LabeledStatusBox contactInfo;
        private RadioGroup paymentTypeGroup;
        private LabelControl paymentTypeLabel;
        private string currentFilter = string.Empty;
        private int currentRowHandle = -1;
        #endregion

        #region Constructors
        /// <summary>
        /// New-payment mode; supressMessages hides the auto-allocate button.
        /// </summary>
        public PaymentEntryForm(bool supressMessages = false)
        {
            InitializeForm(supressMessages);
        }
        /// <summary>
        /// Constructor para el modo Update
        /// </summary>
        /// <param name="paymentTransactionID"></param>
        /// <param name="includePaymentInfo"></param>
        public PaymentEntryForm(int paymentTransactionID, bool includePaymentInfo)
        {
            InitializeForm(false);

            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentClientService>();
            //Actualiza la forma de pago
            var paymentInfo = includePaymentInfo
                ? service.GetInfoByPaid(paymentTransactionID, true)
                : service.GetInfoByPaid(paymentTransactionID);

            // The order matters: client info, edit mode and visibility are applied first, and the
            // checksum is taken last so its baseline covers the fully loaded state; taking it
            // earlier would make the guard report a change straight away.
            LoadClientInfo(paymentInfo);
            EnterEditMode(paymentTransactionID, includePaymentInfo);
            ApplyTransactionTypeVisibility(paymentInfo);
            this.lastChecksum = ComputeChecksum();
        }
        public bool PostPayment
        {
            get { return postPayment; }
            set { postPayment = value; }
        }
        /// <summary>
        /// The form is built synchronously and wrapped in an already completed task.
        /// </summary>
        public static Task<PaymentEntryForm> OpenForInvoicesAsync(IEnumerable<int> accountStatementIDs, bool supressMessages = false, OnlinePaymentDTO onlinePayment = null)
        {
            var thisForm = new PaymentEntryForm(supressMessages);
            thisForm.ApplyOnlinePayment(onlinePayment);
            return Task.FromResult(thisForm);
        }
        /// <summary>
        /// Copies the confirmation email and card id, fills the card fields and writes the amount
        /// with the invariant culture, so 125.5m becomes "125.5" whatever the user's locale. It
        /// then selects every grid row, runs PostPayments as if the user had triggered it, and
        /// clears the selection, so the selection is in place only while posting.
        /// </summary>
        private void ApplyOnlinePayment(OnlinePaymentDTO onlinePayment)
        {
            // A null online payment leaves the form for manual entry.
            if (onlinePayment == null) { return; }
            confirmationEmail = onlinePayment.ConfirmationEmail;
            creditCardId = onlinePayment.InfoCreditCard.Id;
            LoadOnlineCreditCard(onlinePayment.InfoCreditCard);
            this.amountEdit.Text = onlinePayment.Amount.ToString(CultureInfo.InvariantCulture);
            this.gridEditor.SelectAllRow();
            PostPayments(this, new EventArgs());
            this.gridEditor.UnSelectAllRow();
        }
        private void InitializeForm(bool supressMessages = false)
        {
            // Must run first, because every later step uses controls created by the designer code.
            InitializeComponent();
            autoAllocateButton.Visible = !supressMessages;
            InitializePaymentClients();
            LoadPaymentMethods();
            LoadCardTypes();
            UpdateValidationState(0);
            SetDefaultValues();
            // Combines the flags so that both plug-and-play device events and barcode scans reach
            // this form.
            this.SubscriptionScannerEvents = SubscriptionEvent.PnP | SubscriptionEvent.Barcode;
            this.gridEditor.UseScannerIndicator = true;
            ownedResources = new LockManager();
            this.Closing += OnFormClosing;
        }
        /// <summary>
        /// As an async void handler it returns to the caller at the first await that does not
        /// complete at once, so the close is not held back while ProcessIds runs.
        /// </summary>
        private async void OnFormClosing(object sender, CancelEventArgs e)
        {
            // Once the close goes ahead, this form's locks on the listed invoices are released.
            if (e.Cancel)
                return;
            // Only rows that the presenter reports as visible are passed on.
            await ProcessIds(paymentGrid.GetVisibleRows().Select(p => p.Id).ToList());
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #endregion

        #region Events
        protected override void OnBarcodeScanned(BarCode barCode)
        {
            base.OnBarcodeScanned(barCode);
        }
        protected override void OnPnPEvent(PnPEventType pnpEventType, string deviceName)
        {
            base.OnPnPEvent(pnpEventType, deviceName);
            // Detach events stop here after the base handling; other event types go on to be
            // marshalled to the UI thread.
            if (pnpEventType == PnPEventType.Detached)
                return;

            Action displayPnPInfo = () =>
            {
            };

            InvokeOnUiThread3(displayPnPInfo);
        }

        private void InitializePaymentClients()
        {
            // BuildPaymentMenu is handed to the builder as the callback for the grid's row menu.
            paymentGrid = this.gridEditor.CreateGridBuilder<PaymentClientDTO>(BuildPaymentMenu);

            // One filter item per FilterInvoiceType value in declaration order; index 0 preselects
            // the first value.
            var enums = Enum.GetValues(typeof(FilterInvoiceType)).Cast<FilterInvoiceType>();
            var comboBoxItemCollection = enums.Select(item => new EnumItem(item)).ToList();

            this.gridEditor.SetFilterItems(comboBoxItemCollection, 0);

            this.gridEditor.RowSelected += OnClientRowSelected;
            this.gridEditor.ValueChanged += OnFilterChanged;
            // Each time the grid consults its guard, ValidateAmountConfirmation is called.
            paymentGrid.SetGuard(ValidateAmountConfirmation);
        }

        /// <summary>
        /// Returns true only when the checksum has changed and the user answers No to the
        /// notification; an unchanged form returns false without showing a dialog.
        /// </summary>
        private bool ValidateAmountConfirmation()
        {
            if (HasChecksumChanged())
            {
                return NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
            }
            return false;
        }

        private void LoadPaymentMethods()
        {
            paymentMethodEdit.Properties.Items.AddRange(ExpressPaymentMethod.GetPaymentMethodItems());
        }

        private void LoadCardTypes()
        {
            var enums = Enum.GetValues(typeof(BillingCreditCardType)).Cast<BillingCreditCardType>();
            cardTypeBox.Properties.Items.AddRange(enums.Select(item => new EnumItem(item)).ToList());
        }

        /// <summary>
        /// Checks whether amount plus copay exceeds the row's net due. For example, amount 80 and
        /// copay 30 against a balance of 100 gives 110 &gt; 100, so the user is asked; answering No
        /// sets the amount to 0 and returns before any derived column is touched. Otherwise the
        /// handler writes the sum, the unallocated value and the carried-over value. The
        /// unallocated value and the balance are both computed before any write.
        /// </summary>
        private void OnGridCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var gridview = (GridView)sender;
            // A direct cast: an empty or non-decimal cell throws InvalidCastException.
            var amount = (decimal)gridview.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335483));
            var copay = (decimal)gridview.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335498));
            var amountDue = CalculateUnallocated(gridview, e.RowHandle);
            var balance = CalculateNetDue(gridview, e.RowHandle);
            if(amount + copay > balance)
            {
                var result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(335527), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this);

                if (result == DialogResult.No)
                {
                    gridview.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335483), 0);
                    return;
                }
            }

            gridview.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335671), amount + copay);
            gridview.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(334801), amountDue);
            gridview.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335696), CalculateCarriedOver(gridview, e.RowHandle));
        }

        /// <summary>
        /// Only the unallocated column is recomputed when the paid amount changes.
        /// </summary>
        private void OnGridPaidAmountChanged(object sender, CellValueChangedEventArgs e)
        {
            var gridView = (GridView)sender;

            gridView.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(334801),
                CalculateUnallocated(gridView, e.RowHandle));
        }

        /// <summary>
        /// Only the sign of cr is checked; a negative value returns a disabled QueryOptions with a
        /// message, and any other value returns a default instance.
        /// </summary>
        private QueryOptions ValidateNegativeAmount(object sender,
            int value,
            string dataMemberName,
            object cr)
        {
            QueryOptions message = new QueryOptions();

            if ((decimal)cr < decimal.Zero)
            {
                message.IsEnabled = false;

                message.SearchText = ResourceStrings.GetString2(335711);
            }

            return message;
        }

        /// <summary>
        /// value is the row handle passed to CalculateOutstanding. With 50 outstanding, an entry of
        /// -1 returns the negative message early and skips the range check, 60 returns the exceeds
        /// message, and 50 passes because an entry equal to the amount due is allowed.
        /// </summary>
        private QueryOptions ValidateAmountRange(object sender,
            int value,
            string dataMemberName,
            object cr)
        {
            var gridView = (GridView)sender;

            QueryOptions message = new QueryOptions();

            decimal amountDue = CalculateOutstanding(gridView, value);

            decimal val = (decimal)cr;

            if (val < decimal.Zero)
            {
                message.IsEnabled = false;

                message.SearchText = ResourceStrings.GetString2(335711);

                return message;
            }

            if (val > amountDue)
            {
                message.IsEnabled = false;

                message.SearchText = ResourceStrings.GetString2(335776);
            }
            return message;
        }
        #endregion
    }
}
