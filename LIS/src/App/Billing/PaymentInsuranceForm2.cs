/*
 * A DevExpress insurance-payment form that binds two grid presenters at construction: one over
 * insurance payment rows, one over the charges for those payments. The constructor then loads
 * remark and adjustment codes and registers a closing handler. Two mode setters record the current
 * order status and hide action buttons. Toolbar handlers read the payment rows and pass either the
 * distinct patient ids or the first order id to OrderSelectionHelper.
 */
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

using LIS.Express.Core.ExpressGridEditEntity;

using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    [AreaAttribute(typeof(LocaleEntry53))]
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        private const string PaymentLabel = "Payment";
        private const string AdjustmentLabel = "Adjustment";

        #region Fields

        /// <summary>
        /// Presenter created over insuranceGrid in BindPaymentGrid; the toolbar handlers read their
        /// rows from it.
        /// </summary>
        private IGridPresenter<PaymentInsuranceDTO> insurancePayments;
        /// <summary>
        /// Presenter over the chargesGrid2 control. The field named chargesGrid is the presenter,
        /// not the grid control.
        /// </summary>
        private IGridPresenter<PaymentInsuranceChargesDTO> chargesGrid;
        private LockManager dataLoader;
        /// <summary>
        /// Set only by the mode setters: Completed for the payment default, Pending for adjustment
        /// mode.
        /// </summary>
        private OrderStatus2 currentMode;

        #region ToolBar button
        
        private const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        private const string InvoiceEditButtonName = "barButtoneditInvoice";
        private const string EditPatientButtonName = "barButtonEditPatient";
        private const string MoreOptionSubItemName = "barSubItemMoreOption";
        private const string CasesButtonName = "barButtonCases";
        private const string DocumentsButtonName = "barButtonDocuments";
        private const string CommentButtonName = "barButtonComment";
        private const string TransactionItemName = "barButtonItemTransaction";
        private const string ChargeDetailsButtonName = "btnChargeDetails";
        private const string OrderTransactionsItemName = "barItemOrderTransactions";
        private const string UpdateBillingInfoItemName = "barItemUpdateBillingInfo";
        private const string EditOrderButtonName = "barButtonItemEditOrder";
        private const string ChargeItemName = "barItemCharge";
        private const string AccountManagementItemName = "barItemAccountManagement";
        private const string ApplyPostingRulesItemName = "barItemApplyPaymentPostingRules";

        #endregion
        #region Controls

        private System.ComponentModel.IContainer components;
        private PanelControl topPanel;
        private PanelControl actionPanel;
        private ExpressGridEditEntity insuranceGrid;
        private PanelControl chargesPanel;
        private SimpleButton firstActionButton;
        private SimpleButton applyButton;
        private SimpleButton loadRequisitionButton;
        private SimpleButton refundButton;
        private SimpleButton acceptButton;
        private SimpleButton clearAllButton;
        private LabelControl rightLabel;
        private LabelControl balanceLabel;
        private PanelControl bottomPanel;
        private ExpressGridEditEntity chargesGrid2;
        private SearchLookUpControl insuranceGridPanel;
        private SearchLookUpControl AdjustmentCodeBinder;
        #endregion Controls

        private bool isLoaded = true;
        #endregion

        public PaymentInsuranceForm2()
        {
            InitializeAllControls();
            dataLoader = new LockManager();
            // Registered after InitializeAllControls, so the handler is attached only once the
            // grids and code lists are set up.
            Closing += OnFormClosing;
        }

        private void SetPaymentModeDefault()
        {
            currentMode = OrderStatus2.Completed;
            loadRequisitionButton.Visible = false;
            applyButton.Visible = false;
        }

        /// <summary>
        /// Hides everything SetPaymentModeDefault hides, plus the accept, clear-all and first
        /// action buttons. The refund button is left as it was.
        /// </summary>
        private void SetAdjustmentMode()
        {
            currentMode = OrderStatus2.Pending;
            loadRequisitionButton.Visible = false;
            applyButton.Visible = false;
            acceptButton.Visible = false;
            clearAllButton.Visible = false;
            firstActionButton.Visible = false;
        }

        private void InitializeAllControls()
        {
            // Must run first, because the Bind methods below call into the insuranceGrid and
            // chargesGrid2 controls.
            InitializeComponent();
            BindPaymentGrid();
            BindChargesGrid();
            LoadRemarkCodes();
            LoadAdjustmentCodes();
        }

        private void BindPaymentGrid()
        {
            // AddPaymentInsuranceBarItems is passed to the builder as its setup callback.
            // RowSelected is hooked only after the presenter exists.
            insurancePayments = insuranceGrid.CreateGridBuilder<PaymentInsuranceDTO>(AddPaymentInsuranceBarItems);
            insuranceGrid.RowSelected += HandleRowSelected;
        }

        /// <summary>
        /// A missing status gives an empty string. A status whose numeric value is 2 gives "(2) "
        /// followed by its display name.
        /// </summary>
        private string FormatImportStatus(BillingImportedPaymentStatus? billingImportedPaymentStatus)
        {
            if (!billingImportedPaymentStatus.HasValue)
            {
                return string.Empty;
            }
            else
            {
                return $"({(int)billingImportedPaymentStatus.Value}) {EnumHelper.GetDisplayName(billingImportedPaymentStatus.Value)}";
            }
        }

        private void BindChargesGrid()
        {
            chargesGrid = chargesGrid2.CreateGridBuilder<PaymentInsuranceChargesDTO>(BuildChargesGrid);
            chargesGrid2.RowSelected += OnChargeRowSelected;
        }

        void OnChargeRowSelected(object eventName, RowselectedEventArgs e)
        {
            // A RowCount of 0 hides the "COch_Id" column, and any positive count shows it again.
            // The column therefore tracks whether the grid has rows.
            var hasCharges = e.RowCount > 0;
            chargesGrid.SetColumnsVisibility(hasCharges, new string[] { "COch_Id" });
        }

        private void OnPostPaymentsClick(object sender, ItemClickEventArgs e)
        {
            // The HashSet removes duplicates, so a patient with several payment rows is passed to
            // the selection only once.
            var patientIds = new HashSet<int>(insurancePayments.GetRows().Select(x => x.PatientId));

            // The splash form is shown before the patient selection opens, with the parent form
            // left unlocked.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true,
                ParentFormState.Unlocked);
            OrderSelectionHelper.EditPatientSelection(this, patientIds);
        }

        private void SelectFirstPayment(object sender, ItemClickEventArgs e)
        {
            // Only the first payment row is used. On an empty grid, FirstOrDefault yields the
            // default value of the OrderId type, and that value is passed on unchecked.
            var orderNumber = insurancePayments.GetRows().Select(x => x.OrderId).FirstOrDefault();
            OrderSelectionHelper.ShowOrderTransactions(this, orderNumber);
        }
    }
}
