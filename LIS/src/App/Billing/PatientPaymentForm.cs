/*
 * Runs a patient payment form that shows a grid of the patient's invoices, lets the user enter how
 * much of a payment goes to each one, and holds card and payment-method inputs. Invoice-row edits
 * are checked by validators for negative amounts and available credit, and each change
 * recalculates the row's closing balance and balance. The document-id constructor loads payment
 * info through PaymentPatientService, starts editing and stores a checksum of the loaded state.
 * IsRowChangeCancelled compares against that checksum before the grid leaves a row. Scanner
 * barcode and plug-and-play events are subscribed, and a device event other than attach resets the
 * filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Zebra.Scanners.Enums;

namespace App.Billing
{
    [Area(typeof(LocaleEntry54))]
    internal partial class PatientPaymentForm : ScannerForm
    {
        #region Constant field
        private const string UpdateText = "Update";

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

        #endregion

        #region Private Fields

        /// <summary>
        /// Built from paymentGrid in InitializeGrid; its guard is IsRowChangeCancelled, so row
        /// changes can be vetoed by the user.
        /// </summary>
        private IGridPresenter<PaymentPatientDTO> patients;
        private Func<PaymentPatientDTO, bool> activeFilter;
        private bool allowEmptySelection;
        private bool isCancelled;
        private string confirmationEmail;
        /// <summary>
        /// Nullable so that no card id is held until an online payment supplies one.
        /// </summary>
        private int? creditCardId;
        /// <summary>
        /// Backing field for PostPayment.
        /// </summary>
        private bool postPayment;
        /// <summary>
        /// Holds the ComputeChecksum result taken once loading in the document-id constructor has
        /// finished.
        /// </summary>
        private string paymentNote;

        private PanelControl topPanel;
        private SimpleButton postButton;
        private SimpleButton addButton;
        private PanelControl gridPanel;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity paymentGrid;
        private PanelControl checksumPanel;
        private PanelControl cardPanel;
        private RadioGroup filterRadioGroup;
        private LabelControl filterLabel;
        private LabelControl fromDateLabel;
        private PanelControl checkPanel;
        private LabelControl toDateLabel;
        private LabelControl amountLabel;
        private PanelControl buttonPanel;
        private SimpleButton cancelButton;
        private TextEdit amountEdit2;
        private LabelControl paymentMethodLabel;
        private LabelControl cardTypeLabel;
        private PanelControl addressPanel;
        private LabelControl addressLabel;
        private LabeledStatusBox cardHolderField;
        private LabeledStatusBox cardNumberField;
        private LabeledStatusBox expirationField;
        /// <summary>
        /// Readonly and initialised empty, so it stays an empty string for the life of the form.
        /// </summary>
        private readonly string defaultComment = string.Empty;
        private int editingRowHandle = -1;
        #endregion

        /// <summary>
        /// Embedded mode only hides addButton; everything else is set up the same as in the other
        /// constructor.
        /// </summary>
        public PatientPaymentForm(bool aEmbededMode = false)
        {
            InitializeForm(aEmbededMode);
        }

        // 20241209 Añadi una Sobre carga pata poder liquidar desde Caja Rapida (Cash Register)
        public PatientPaymentForm(int patientDocumentId, bool paySelectedInvoices = false)
        {
            // Must run first, because the loading steps below use controls and the grid created by
            // InitializeComponent.
            this.InitializeForm(false);
            PaymentPatientService creationService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<PaymentPatientService>();
            // paySelectedInvoices picks the GetInfoByPaid overload that passes true; otherwise the
            // single-argument overload is used.
            PaymentPatientInfoDTO dto = paySelectedInvoices ?
                creationService.GetInfoByPaid(patientDocumentId, true) : creationService.GetInfoByPaid(patientDocumentId);
            LoadPaymentInfo(dto);
            BeginEdit(patientDocumentId, paySelectedInvoices);
            ApplyTransactionTypeLayout(dto);

            // Taken after loading, editing and layout have all run, so the checksum reflects the
            // form as loaded rather than a half-filled state.
            this.paymentNote = ComputeChecksum();
        }

        public bool PostPayment
        {
            get { return postPayment; }
            set { postPayment = value; }
        }

        #region Private Methods

        /// <summary>
        /// A null DTO returns before any field or control is touched. Otherwise the card and amount
        /// are filled in, every row is selected so PostPayment2 covers all of them, and the rows
        /// are unselected afterwards.
        /// </summary>
        private void setOnlinePayingValues(OnlinePaymentDTO onlinePaymentDTO)
        {
            if (onlinePaymentDTO == null)
                return;
            confirmationEmail = onlinePaymentDTO.ConfirmationEmail;
            creditCardId = new int?(onlinePaymentDTO.InfoCreditCard.Id);
            LoadOnlineCreditCard(onlinePaymentDTO.InfoCreditCard);
            // Invariant culture keeps the decimal point as '.', so 125.5 becomes "125.5" whatever
            // the machine's regional settings are.
            amountEdit2.Text = onlinePaymentDTO.Amount.ToString(CultureInfo.InvariantCulture);
            paymentGrid.SelectAllRow();
            PostPayment2(this, new EventArgs());
            paymentGrid.UnSelectAllRow();
        }

        /// <summary>
        /// Order matters: InitializeComponent creates the controls that the grid, combo, lock and
        /// default steps all use.
        /// </summary>
        private void InitializeForm(bool aEmbededMode = false)
        {
            InitializeComponent();
            addButton.Visible = !aEmbededMode;
            InitializeGrid();
            loadComboConceptPaymentMethod();
            loadBankCard();
            LockInputFields();
            InitializeDefaults();
            // Flags are combined so the form receives both barcode scans and device attach or
            // detach events.
            SubscriptionScannerEvents = SubscriptionEvent.Barcode | SubscriptionEvent.PnP;
            paymentGrid.UseScannerIndicator = true;
            paymentSession = new LockManager();
            this.Closing += new CancelEventHandler(PaymentAdd_Closing);
        }

        /// <summary>
        /// Adds one filter item for every FilterInvoiceType value, in enum order, and selects index
        /// 0, the first value.
        /// </summary>
        private void InitializeGrid()
        {
            patients = paymentGrid.CreateGridBuilder<PaymentPatientDTO>(BuildPaymentGrid);
            List<EnumItem> filterItems = Enum.GetValues(typeof(FilterInvoiceType)).Cast<FilterInvoiceType>()
                .Select(type => new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(type, true), type))
                .ToList();
            paymentGrid.SetFilterItems(filterItems, 0);
            paymentGrid.RowSelected += OnRowSelected;
            paymentGrid.ValueChanged += FilterTypeChanged;
            patients.SetGuard(IsRowChangeCancelled);
        }

        /// <summary>
        /// Returns true only when the checksum differs and the user answers No; when nothing
        /// changed it returns false without showing a dialog.
        /// </summary>
        private bool IsRowChangeCancelled()
        {
            if (HasChecksumChanged())
            {
                return NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
            }
            return false;
        }

        private void loadComboConceptPaymentMethod()
        {
            paymentMethodCombo.Properties.Items.AddRange(LIS.Express.Controls.ExpressPaymentMethod.ExpressPaymentMethod.GetPaymentMethodItems());
        }

        private void loadBankCard()
        {
            var items = Enum.GetValues(typeof(BillingCreditCardType)).Cast<BillingCreditCardType>()
                    .Select(cardType => new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(cardType, true), cardType))
                    .ToList();
            cardTypeCombo.Properties.Items.AddRange(items);
        }

        /// <summary>
        /// Recalculates an invoice row after an edit. Both cells are unboxed as decimal, so they
        /// must hold decimal values. Example: a remaining balance of 100, a paid amount of 60 and
        /// an amount to apply of 50 give 110 &gt; 100, so the user is asked. No resets the amount
        /// to apply to 0 and stops there. Yes stores 110 as LegacyClosingBalance and recomputes
        /// Balance with CalculateNetTotal.
        /// </summary>
        private void gridViewVoucher_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var soruce = (GridView)sender;

            decimal amount = (decimal)soruce.GetRowCellValue(e.RowHandle, "AmountToApply");
            decimal amountPaid = (decimal)soruce.GetRowCellValue(e.RowHandle, "AmountPaid");

            var invoiceTotals = CalculateRemainingBalance(soruce, e.RowHandle);

            if (amount + amountPaid > invoiceTotals)
            {
                if (MessageDialogs.ShowMessage("La suma del monto a pagar + monto pagado es mayor que el monto total de la factura, desea continuar.",
                ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) == DialogResult.No)
                {
                    soruce.SetRowCellValue(e.RowHandle, "AmountToApply", 0);
                    return;
                }
            }

            soruce.SetRowCellValue(e.RowHandle, "LegacyClosingBalance", amount + amountPaid);
            soruce.SetRowCellValue(e.RowHandle, "Balance", CalculateNetTotal(soruce, e.RowHandle));
        }

        /// <summary>
        /// Returns a default QueryOptions for zero or positive values; a negative value disables it
        /// and sets a resource message. The value must be a boxed decimal.
        /// </summary>
        private QueryOptions ValidateNonNegativeAmount(object sender, int rowHandle, string fieldName, object value)
        {
            QueryOptions result = new QueryOptions();
            if ((decimal)value < decimal.Zero)
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(335711);
            }
            return result;
        }

        /// <summary>
        /// The negative check comes first and returns at once, so a negative amount only ever gets
        /// the first message. Example: with 200 of available credit, 200 passes but 250 is rejected
        /// with the second message.
        /// </summary>
        private QueryOptions ValidateAvailableCredit(object sender, int rowHandle, string fieldName, object value)
        {
            GridView view = (GridView)sender;
            QueryOptions result = new QueryOptions();
            decimal availableCredit = CalculateAvailableCredit(view, rowHandle);
            decimal amount = (decimal)value;
            if (amount < decimal.Zero)
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(335711);
                return result;
            }
            if (amount > availableCredit)
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(335776);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// The base handler always runs first. Attach events stop there. Any other event resets the
        /// filter to its first item and refocuses the form, marshalled to the UI thread because
        /// device events may arrive on another thread.
        /// </summary>
        protected override void OnPnPEvent(PnPEventType aPnPEvent, string aValue)
        {
            base.OnPnPEvent(aPnPEvent, aValue);
            if (aPnPEvent == PnPEventType.Attached) return;

            InvokeOnUiThread3(() =>
            {
                this.filterRadioGroup.SelectedIndex = 0;
                this.Focus();
            });
        }
    }
}
