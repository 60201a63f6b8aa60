/*
 * Keeps a working list of billing transactions that the user picks from search dialogs, shows it
 * in a grid, and opens related transaction views. The constructor stores the two filters and the
 * unsent flag, binds the grid to the shared selectedTransactions list, then runs validation.
 * Searching opens one of two dialogs, depending on the flag, and merges the rows chosen there into
 * the list, skipping Ids it already holds. Removing drops the rows that GetTransactions returns,
 * and each change to the list is followed by ResetValidation. Order transactions shows every
 * transaction of the first returned row's order in a separate dialog.
 */
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        /// <summary>
        /// Filter given to BillingTransactionsForm when the unsent flag is off; it may be null.
        /// </summary>
        private readonly Expression<Func<vwTransactions, bool>> _criteria;
        /// <summary>
        /// Filter given to TransactionActions, which is used only when the unsent flag is on.
        /// </summary>
        private readonly Expression<Func<vwTransactions, bool>> secondaryFilter;
        /// <summary>
        /// Copied from isUnsentQuery; in this code it only decides which dialog OnSearchClicked
        /// opens.
        /// </summary>
        private readonly bool isReadOnly;
        /// <summary>
        /// The list the grid is bound to; search adds to it and remove takes from it, and the merge
        /// keeps each Id in it at most once.
        /// </summary>
        private readonly List<TransactionSearchDTO> selectedTransactions;
        private EntityGrid<BillingTransaction, TransactionSearchDTO> transactionBinder;
        private readonly IProviderService providerService;
        private const string removeButtonName = "barButtonItemRemove";
        private const string editButtonName = "barButtonItemEdit";
        private const string searchButtonName = "barButtonItemSearch";
        private const string moreOptionsMenuName = "barSubItemMoreOptions";
        private const string transactionSummaryItemName = "barItemTransactionSummary";
        private const string billingTrailItemName = "barItemBillingTrail";
        private const string rebillItemName = "barItemRebill";
        private const string paymentPostingItemName = "barItemPaymentPosting";
        private const string voidInvoicesItemName = "barItemVoidInvoices";
        private const string documentsItemName = "barItemDocuments";
        private const string casesItemName = "barItemCases";
        private const string accountManagementItemName = "barItemAccountManagement";
        private const string blockAccountItemName = "barItemBlockAccount";
        private const string editClientItemName = "barItemEditClient";
        private const string editPatientItemName = "barItemEditPatient";
        private const string editOrderButtonName = "barButtonItemEditOrder";
        private const string orderTransactionsItemName = "barItemOrderTransactions";
        private const string exportEdiItemName = "barItemExportEDI";
        private const string cmsBarName = "barcms100";
        private const string chargeItemName = "barItemCharge";
        private const string resumePaymentButtonName = "barButtonItemResumePayment";
        private const string cvsImportButtonName = "barButtonCvsImport";
        private const string paymentsNotPostedItemName = "barItemPaymentsNotPosted";
        private const string markSentItemName = "barItemMarkSent";
        private const string markUnsentItemName = "barItemMarkUnSent";
        private IContainer components;
        private PanelControl outerPanel;
        private PanelControl bottomPanel;
        private BillingSummaryPanel reportGrid;
        private PanelControl buttonPanel;
        private SimpleButton closeButton2;
        private SimpleButton closeButton;
        private PopupMenu contextMenu;

        /// <summary>
        /// InitializeComponent must run first because SetupDataBinding uses reportGrid, and
        /// providerService must be set before SetupDataBinding calls Create on it.
        /// </summary>
        public BillingController(Expression<Func<vwTransactions, bool>> criteria = null, Expression<Func<vwTransactions, bool>> initCriteria = null, bool isUnsentQuery = false)
        {
            InitializeComponent();

            _criteria = criteria;
            secondaryFilter = initCriteria;
            isReadOnly = isUnsentQuery;
            selectedTransactions = new List<TransactionSearchDTO>();
            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();

            SetupDataBinding();
            RunValidationRules();
        }

        private void SetupDataBinding()
        {
            var service = providerService.Create<TransactionService>();
            EnumProcessingHelper.RegisterEnum(typeof (BillingSendingStatus));
            // The lambda builds a new FilterBuilder each time the grid asks for filters, giving it
            // the service created above and this form.
            transactionBinder = reportGrid.CreateDataSource<BillingTransaction, TransactionSearchDTO>(grid => new FilterBuilder { TransactionService2 = service, form = this }.ApplyTransactionFilters(grid));
            // Binding to selectedTransactions means the grid shows whatever the search and remove
            // handlers leave in that list.
            transactionBinder.BindRows(selectedTransactions);
            transactionBinder.WithBuildAction(transactionBinder.RefreshView2);
            reportGrid.ShowRowIndicator = true;
            // Raising PrintRequested reruns the validation rules through OnSearchPanelChanged.
            reportGrid.PrintRequested += OnSearchPanelChanged;
        }

        private string FormatPaymentMethod(PaymentMethod? value)
        {
            // A missing method gives an empty cell instead of an enum name.
            if (value == null)
                return string.Empty;
            return EnumHelper.ValueToString(value.Value, true);
        }
        /// <summary>
        /// A null amount becomes an empty string. Any other value goes through decimal.ToString,
        /// which keeps its scale, so 12.50m prints as "12.50" under a culture that uses a dot.
        /// </summary>
        private string FormatAmount(decimal? value)
        {
            if (value == null)
                return string.Empty;
            return value.ToString();
        }

        private void OnSearchPanelChanged(object sender, SelectedRowsEventArgs e)
        {
            RunValidationRules();
        }

        private void OnSearchClicked(object sender, ItemClickEventArgs e)
        {
            // The splash covers the time it takes to build the dialog. It is closed inside each
            // branch before the modal dialog opens.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            List<TransactionSearchDTO> dataTransactions;
            if (isReadOnly)
                using (var unsentTransactions = new TransactionActions(false, secondaryFilter, false))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(unsentTransactions, this);
                    dataTransactions = unsentTransactions.GetSelectedTransactions().ToList();
                    // When nothing is picked, the method returns without ResetValidation. The
                    // using block still disposes the dialog.
                    if (!dataTransactions.Any())
                        return;
                    // Merging keeps rows already present. If the list holds Ids 1 and 2 and the
                    // dialog returns 2 and 3, only 3 is added, giving 1, 2, 3.
                    foreach (var transaction in dataTransactions)
                        if (selectedTransactions.FirstOrDefault(t => t.Id == transaction.Id) == null)
                            selectedTransactions.Add(transaction);
                    ResetValidation();
                }
            else
                using (var transactions = new BillingTransactionsForm(false, _criteria, false, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(transactions, this);
                    dataTransactions = transactions.GetSelectedTransactions().ToList();
                    if (!dataTransactions.Any())
                        return;
                    foreach (var transaction in dataTransactions)
                        if (selectedTransactions.FirstOrDefault(t => t.Id == transaction.Id) == null)
                            selectedTransactions.Add(transaction);
                    ResetValidation();
                }
        }

        private void OnRemoveClicked(object sender, ItemClickEventArgs e)
        {
            // The Ids are copied into a list first, so the check in RemoveAll does not read the
            // grid selection while the bound list is changing.
            var ids = GetTransactions().Select(item => item.Id).ToList();
            selectedTransactions.RemoveAll(item => ids.Contains(item.Id));
            ResetValidation();
        }

        private void OnOrderTransactionsClicked(object sender, ItemClickEventArgs e)
        {
            var transaction = GetTransactions().FirstOrDefault();
            // Stops when there is no row, when the order text is empty or equals either
            // placeholder text, or when there is no OrderId to look up.
            if (transaction == null || string.IsNullOrEmpty(transaction.Order) ||
                transaction.Order.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText) ||
                transaction.Order.Equals(LIS.Properties.Resources.EmptyPaymentFieldText) || !transaction.OrderId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // This service is created for this call alone, and the finally block disposes it even
            // if the lookup or the dialog throws.
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<TransactionService>();
            try
            {
                // The Ids returned here become the dialog's filter, so the dialog lists only this
                // order's transactions.
                var transactionIds = service.GetTransactionsByOrder(transaction.OrderId.Value);

                // The first argument is true here and false in the search dialogs. Its effect is
                // not visible in this code.
                using (var dialog = new BillingTransactionsForm(true, t => transactionIds.Contains(t.Id), false, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    dialog.SetDefaultMode();
                    SplashHelper.CloseSplash(true);
                    // The dialog is owned by ParentForm rather than by this control.
                    WinFormsHelpers.ShowDialogTracked(dialog, ParentForm);
                }
            }
            finally
            {
                service?.Dispose();
            }
        }
    }
}
