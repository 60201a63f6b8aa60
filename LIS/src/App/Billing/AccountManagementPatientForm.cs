/*
 * Shows one patient's billing account: contact details, lifetime totals, an open balance,
 * available credits and a grid of transactions. Both constructors run InitializeComponent2, which
 * builds the designer controls, creates the grid presenter, hides grid columns and empties the
 * form. The int constructor then stores the patient id and calls the Load handler itself.
 * GetPatientAsync fetches the account DTO on a background task. DisplayPatient fills the fields
 * from that DTO, and DisplayTransactions fills the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(LocaleEntry42))]
    internal partial class AccountManagementPatientForm : ScannerForm
    {
        /// <summary>
        /// Binds DTO rows to transactionsGrid; it stays null until BindGridEvents runs, so any grid
        /// call made before that fails.
        /// </summary>
        private IGridPresenter<AccountManagementPatientTransactionsDTO> transactionSource;

        #region Constants
        // MenuOptions Ribbon Bar Item names
        private const string VoidInvoiceButtonName = "barButtonItemVoidInvoice";
        private const string RebillButtonName      = "barButtonItemRebill";
        // LeftTab Ribbon Bar Item names
        private const string EditButtonName         = "barButtonIEdit";
        private const string MoreOptionsMenuName   = "barMenuMoreOptions";
        private const string BillingTrailButtonName  = "barButtonBillingTrail";
        private const string PaymentPostingButtonName = "barButtonIPaymentPosting";
        private const string CasesButtonName         = "barButtonCases";
        private const string DocumentsButtonName     = "barButtonDocuments";
        private const string TransactionSummaryButtonName = "barButtonTransactionSummary";
        #endregion Constants

        #region Controls

        private IContainer components;
        private PanelControl topPanel;
        private PanelControl bottomPanel;
        private LabelControl nameLabel;
        private MaskedTextEditor availableRefundableCreditEdit;
        private MaskedTextEditor availableCreditEdit;
        private LabelControl availableCreditLabel;
        private MaskedTextEditor availableNonRefundableCreditEdit;
        private LabelControl availableNonRefundableCreditLabel;
        private MaskedTextEditor totalUsedCreditsEdit;
        private LabelControl totalUsedCreditsLabel;
        private MaskedTextEditor totalInvoiceVoidedEdit;
        private LabelControl totalInvoiceVoidedLabel;
        private MaskedTextEditor totalPaymentsEdit;
        private LabelControl totalPaymentsLabel;
        private MaskedTextEditor totalRefundsEdit;
        private LabelControl totalRefundsLabel;
        private MaskedTextEditor totalInvoicesEdit;
        private LabelControl totalInvoicesLabel;
        private MaskedTextEditor totalAdjustmentsEdit;
        private MemoEdit addressMemo;
        private LabelControl addressLabel;
        private MaskedTextEditor stateEdit;
        private LabelControl stateLabel;
        private MaskedTextEditor countryEdit;
        private LabelControl countryLabel;
        private MaskedTextEditor cityEdit;
        private LabelControl cityLabel;
        private MaskedTextEditor zipCodeEdit;
        private LabelControl zipCodeLabel;
        private LabelControl emailLabel;
        private MaskedTextEditor faxEdit;
        private LabelControl faxLabel;
        private MaskedTextEditor emailEdit;
        private LabelControl mobileLabel;
        private MaskedTextEditor mobileEdit;
        private LabelControl phoneLabel;
        private MaskedTextEditor phoneEdit;
        private LabelControl roomLabel;
        private MaskedTextEditor roomEdit;
        private LabelControl unitLabel;
        private MaskedTextEditor unitEdit;
        private LabelControl birthDateLabel;
        private MaskedTextEditor birthDateEdit;
        private LabelControl codeLabel;
        private MaskedTextEditor codeEdit;
        private LabelControl nameLabelEdit;
        private MaskedTextEditor nameEdit;
        private SimpleButton refreshButton;
        private SimpleButton closeButton;
        private SimpleButton editButton;
        private SimpleButton printButton;
        private LabelControl balanceLabel;
        private MaskedTextEditor balanceEdit;
        private ExpressGridEditEntity transactionsGrid;
        private GroupControl patientGroup;
        private GroupControl transactionsGroup;
        private LabelControl patientIdLabel;

        #endregion Controls

        #region Members

        /// <summary>
        /// -1 means no patient is loaded; ClearForm resets it to this value.
        /// </summary>
        private int patientId = -1;

        #endregion Members

        public AccountManagementPatientForm()
        {
            // Leaves patientId at -1, so no account is loaded.
            InitializeComponent2();
        }   

        public AccountManagementPatientForm(int patientId)
        {
            InitializeComponent2();

            // Set after InitializeComponent2, because ClearForm inside it resets patientId to -1
            // and would overwrite an earlier assignment.
            this.patientId = patientId;

            // Called directly with EventArgs.Empty once patientId is set, so the handler sees the
            // requested id.
            AccountManagementPatientForm_Load(this, EventArgs.Empty);
        }

        #region Internal Methods

        /// <summary>
        /// Initializes the form components, the grid and clears the form.
        /// </summary>
        public void InitializeComponent2()
        {
            InitializeComponent();
            // Must run before ConfigureGridColumns, since it creates the transactionSource that
            // ConfigureGridColumns uses.
            BindGridEvents();
            ConfigureGridColumns();
            ClearForm();
        }

        /// <summary>
        /// Initializes the callback handlers.
        /// </summary>
        private void BindGridEvents()
        {
            // set the handlers of the entities
            this.transactionSource = transactionsGrid.CreateGridBuilder<AccountManagementPatientTransactionsDTO>(ConfigureTransactionGrid);
            // Every row selection in the grid is routed to OnRowSelected.
            transactionsGrid.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(OnRowSelected);
        }

        /// <summary>
        /// Sets the patient controls.
        /// </summary>
        private void DisplayPatient(AccountManagementPatientDTO patientDTO)
        {
            nameEdit.Text = patientDTO.Name;
            codeEdit.Text = patientDTO.Code;
            // BirthDate is nullable; a missing date leaves the field empty, and 7 March 1985
            // becomes "19850307".
            birthDateEdit.Text = patientDTO.BirthDate == null ? null : patientDTO.BirthDate.Value.ToString("yyyyMMdd");
            unitEdit.Text = patientDTO.Unit;
            roomEdit.Text = patientDTO.Room;
            phoneEdit.Text = patientDTO.Phone;
            mobileEdit.Text = patientDTO.Mobile;
            emailEdit.Text = patientDTO.Email;
            faxEdit.Text = patientDTO.Fax;
            addressMemo.Text = patientDTO.Address;
            cityEdit.Text = patientDTO.City;
            stateEdit.Text = patientDTO.State;
            zipCodeEdit.Text = patientDTO.ZipCode;
            countryEdit.Text = patientDTO.Country;
            // Invariant culture keeps the number text the same whatever the user's regional
            // settings are.
            totalInvoicesEdit.Text = patientDTO.TotalInvoices.ToString(CultureInfo.InvariantCulture);
            totalPaymentsEdit.Text = patientDTO.TotalPayments.ToString(CultureInfo.InvariantCulture);
            totalAdjustmentsEdit.Text = patientDTO.TotalAdjustments.ToString(CultureInfo.InvariantCulture);
            totalRefundsEdit.Text = patientDTO.TotalRefunds.ToString(CultureInfo.InvariantCulture);
            totalInvoiceVoidedEdit.Text = patientDTO.TotalInvoiceVoided.ToString(CultureInfo.InvariantCulture);
            totalUsedCreditsEdit.Text = patientDTO.TotalUsedCredits.ToString(CultureInfo.InvariantCulture);
            // Unlike the lifetime totals above, the balance uses only the open amounts, computed
            // in CalculateOpenBalance.
            balanceEdit.Text = CalculateOpenBalance(patientDTO);
            // Total available credit is the sum of both kinds, for example 30 refundable plus 20
            // non-refundable gives 50.
            availableCreditEdit.Text = (patientDTO.AvailableRefundableCredit + patientDTO.AvailableNonRefundableCredit).ToString(CultureInfo.InvariantCulture);
            availableRefundableCreditEdit.Text = patientDTO.AvailableRefundableCredit.ToString(CultureInfo.InvariantCulture);
            availableNonRefundableCreditEdit.Text = patientDTO.AvailableNonRefundableCredit.ToString(CultureInfo.InvariantCulture);
        }
        private void DisplayTransactions(AccountManagementPatientDTO data)
        {
            // Clears the old rows first, so loading a new account does not add its rows to the
            // previous ones.
            transactionsGrid.Clear();
            var SortedList = new List<AccountManagementPatientTransactionsDTO>();
            // Newest transactions, those with the highest TransId, come first. OrderByDescending
            // throws if Transactions is null.
            SortedList = data.Transactions.OrderByDescending(x => x.TransId).ToList();
            transactionSource.BindRows(SortedList);
        }

        private string CalculateOpenBalance(AccountManagementPatientDTO patientDTO)
        {
            // Every open amount that reduces what the patient owes: payments, adjustments and used
            // credits.
            var TotalPayments = patientDTO.TotalOpenPayments + patientDTO.TotalOpenAdjusments + patientDTO.TotalOpenUsedCredits;
            // With open invoices of 500 and open payments, adjustments and credits of 200, 50 and
            // 100, the balance is 150. This ToString takes the current culture, not the invariant
            // culture used for the other amounts.
            var Balance = (patientDTO.TotalOpenInvoices - TotalPayments).ToString();

            return Balance;
        }
        /// <summary>
        /// Sets the datagrid's properties.
        /// </summary>
        private void ConfigureGridColumns()
        {
           // Sets visibility false for these seven DTO columns of the transaction grid.
           transactionSource.SetColumnsVisibility(false, new[] { "TransId", "RefTransId", "TransType", "TransNum", "DateTime", "DateEntered", "Description" });
        }
        #endregion Internal Methods

        #region Local Methods

        private Task<AccountManagementPatientDTO> GetPatientAsync(int iPatientId)
        {
            // Task.Run runs the lookup on the thread pool. It gets the provider service from the
            // global configuration, creates the account-management patient service from it and
            // calls GetAccountInfo. Any exception shows up only when the task is awaited, and the
            // result must be shown on the UI thread.
            var task = Task.Run(() => GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountManagement.AccountManagementPatientService>().GetAccountInfo(iPatientId));
            return task;
        }
        /// <summary>
        /// Clears the form.
        /// </summary>
        private void ClearForm()
        {
            // An empty DTO resets every field through the same path a real patient uses, so the
            // fields show that DTO's default values, and the balance is worked out from those
            // defaults.
            DisplayPatient(new AccountManagementPatientDTO());
            transactionsGrid.Clear();
            // Print and edit stay disabled until something enables them after a patient is shown.
            printButton.Enabled = false;
            editButton.Enabled = false;
            // Column visibility is applied again each time the form is cleared.
            ConfigureGridColumns();
            patientId = -1;
        }

        #endregion Local Methods

    }
}
