/*
 * Shows billing transactions in a grid form, with a three-way sending-status filter, optional
 * highlighted rows and filters built from the selected remark or adjustment code. The constructor
 * stores the caller's filter and options and gets the transaction service through the provider
 * service. It then binds the grid to valid transaction views, narrowed by the caller's expression
 * when one is given, and loads the lookup data. Choosing a sending status turns into a column
 * filter on InvoiceSendingStatus. The filter builders ask the transaction service for expressions,
 * and fall back to match-all or null when nothing applies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data.Filtering;

using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums.Transactions;


namespace App.Billing
{
    [Area(typeof(LocaleEntry63))]
    internal partial class BillingTransactionsForm : GridForm
    {
        private readonly IProviderService providerService;
        /// <summary>
        /// Optional caller-supplied predicate. InitializeDataBinding applies it to the base query
        /// with Where, and when it is null the grid shows every valid transaction view.
        /// </summary>
        private Expression<Func<vwTransactions, bool>> filterExpression;
        private readonly bool ignoreRowFilter;
        private readonly bool skipDefaultFilter;
        /// <summary>
        /// Only FormKinds.On changes behaviour: DefaultTransactionFilter then returns the service's
        /// import-mode filter instead of match-all.
        /// </summary>
        private FormKinds importMode;
        private ITransactionService transactionService;
        private IRemarkCodeService remarkCodeService;
        private IAdjusmentCodeService adjustmentCodeService;
        /// <summary>
        /// Ids passed as idsToSelect, or an empty list. A non-empty list is what makes
        /// InitializeDataBinding hook custom row-indicator drawing.
        /// </summary>
        private List<int> highlightedRows;

        private const string barButtonItemEdit = "barButtonItemEdit";
        private const string barSubItemMoreOptions = "barSubItemMoreOptions";
        private const string barItemBillingTrail = "barItemBillingTrail";
        private const string barItemOrderTransactions = "barItemOrderTransactions";
        private const string barItemRebill = "barItemRebill";
        private const string barItemTransactionSummary = "barItemTransactionSummary";
        private const string barItemMarkSent = "barItemMarkSent";
        private const string barItemMarkUnsent = "barItemMarkUnsent";
        private const string barItemAccountManagement = "barItemAccountManagement";
        private const string barItemBlockAccount = "barItemBlockAccount";
        private const string barItemSendNow = "barItemSendNow";
        private const string barItemPaymentPosting = "barItemPaymentPosting";
        private const string barItemVoidInvoices = "barItemVoidInvoices";
        private const string barItemDocuments = "barItemDocuments";
        private const string barItemComments = "barItemComents";
        private const string barItemCases = "barItemCases";
        private const string barItemQuickEdit = "barItemQuickEdit";
        private const string barItemExportEDI = "barItemExportEDI";
        private const string barItemEditClient = "barItemEditClient";
        private const string barItemEditPatient = "barItemEditPatient";
        private const string barButtonItemEditOrder = "barButtonItemEditOrder";
        private const string barcms100 = "barcms100";
        private const string TransactionSearchInvoiceComment = "TransactionSearchInvoiceComment";
        private const string TransactionSearchInternalComment = "TransactionSearchInternalComment";
        private const string TransactionSearchPaymentComment = "TransactionSearchPaymentComment";
        private const string barItemPaymentsNotPosted = "barItemPaymentsNotPosted";
        private const string barButtonCvsImport = "barButtonCvsImport";

        private Action<BillingTransactionsForm> completed;
        private bool isInitialized;

        private IContainer components;

        #region Control declarations

        private SearchLookUpControl leftFilterPanel;
        private LabelControl remarkCodeLabel;
        private SearchLookUpControl adjustmentCodeBus;
        private LabelControl adjustmentCodeLabel;
        private RadioGroup periodGroup;
        private DateRangeSelector barManager;
        private LookupPanel invoiceNumberFilter;
        private RelationSelector gridControl;
        private LookupPanel adjustmentCodeSelector;
        private LookupPanel billTypeLoader;
        private LabelControl searchLabel;
        private TextEdit searchTextBox;
        private LabelControl statusLabel;
        private CheckedComboBoxEdit statusCheckedComboBox;
        private RadioGroup billToRadioGroup;
        private RadioGroup agingGroup;

        #endregion

        public BillingTransactionsForm(bool initialize = true, Expression<Func<vwTransactions, bool>> filter = null,
          bool ignoreRowFilter = false, bool skipDefaultFilter = false, FormKinds importMode = FormKinds.Off, bool isReadOnly = false,
          List<int> idsToSelect = null)
        {
            InitializeComponent();

            // Replacing null with an empty list lets the later highlightedRows.Any() check run
            // without a null test.
            highlightedRows = idsToSelect ?? new List<int>();
            commandBar.Permissions = CommentPermissions.Export;
            commandBar.ResetClicked += ClearButtonClick;

            // In the designer the form stops here, so no services are resolved and no data is
            // loaded.
            if (DesignMode)
            {
                return;
            }

            IsReadOnly = isReadOnly;

            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            // The form needs the transaction service before InitializeComponentsAndEvents runs,
            // because data binding queries it. Moving this below that call would make the binding
            // read a null service.
            transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>();

            // These fields are assigned before the grid is initialized because
            // InitializeDataBinding reads filterExpression when it builds the column query.
            filterExpression = filter;
            this.ignoreRowFilter = ignoreRowFilter;
            this.skipDefaultFilter = skipDefaultFilter;
            this.importMode = importMode;

            InitializeComponentsAndEvents();
            InitializeSendingStatusFilter();

            if (initialize)
            {
                // Overrides the index of 2 set by InitializeSendingStatusFilter. A
                // default-initialized form therefore starts with the item whose value is 1
                // (NotSent), while initialize = false leaves it at 2.
                reportGrid.StatusFilterIndex = 1;
            }
        }

        private void InitializeSendingStatusFilter()
        {
            // Item values are what ApplySendingStatusFilter switches on: 2 clears the column
            // filter, 0 filters to Sent, and 1 filters to NotSent.
            var items = new List<EnumItem>
            {
                new EnumItem(ResourceStrings.GetString2(6093), 2),
                new EnumItem(EnumHelper.ValueToString<BillingSendingStatus>(BillingSendingStatus.NotSent, false), 1),
                new EnumItem(EnumHelper.ValueToString<BillingSendingStatus>(BillingSendingStatus.Sent, false), 0)
            };
            reportGrid.FillRadioGroup(items, 0);
            reportGrid.SelectionChanged3 += ApplySendingStatusFilter;
            // The handler is subscribed before the index is set, so setting the index can already
            // go through ApplySendingStatusFilter.
            reportGrid.StatusFilterIndex = 2;
        }

        private void ApplySendingStatusFilter(object sender, SelectedValueEventArgs e)
        {
            GridView view = reportGrid.MainGridView;
            // The column is found by the property path of InvoiceSendingStatus, so the grid column
            // name has to match that path.
            string fieldName = ExpressionHelper.GetExpressionPath<TransactionSearchDTO, BillingSendingStatus?>(x => x.InvoiceSendingStatus);
            GridColumn column = view.Columns[fieldName];
            int selected = (int)e.SelectedValue;
            if (selected == 2)
            {
                column.ClearFilter();
                return;
            }

            // Every value other than 0 and 2 maps to NotSent, so any unexpected value filters as
            // NotSent rather than failing.
            BillingSendingStatus status = selected == 0 ? BillingSendingStatus.Sent : BillingSendingStatus.NotSent;
            // The criteria text is a resource format string filled with the field name, the enum's
            // full type name and the status value, and it is set directly as the column's filter.
            string criteria = string.Format(ResourceStrings.GetString2(146263), fieldName, typeof(BillingSendingStatus).FullName, status);
            column.FilterInfo = new ColumnFilterInfo(criteria);
        }

        private void InitializeComponentsAndEvents()
        {
            InitializeDataBinding();
            LoadTransactionTypes();
            LoadBillTypes();
            LoadPayers();
            LoadProviders();
            LoadPatients();
            LoadRemarkCodes();
            LoadAdjustmentCodes();
        }

        private void InitializeDataBinding()
        {
            // The TransactionQuery starts from GetAllVwValid, and the caller's expression, when
            // present, is added as a Where on top of it.
            var columnBuilder = new ColumnBuilder
            {
                Owner = this,
                TransactionQuery = filterExpression != null
                    ? transactionService.GetAllVwValid().Where(filterExpression)
                    : transactionService.GetAllVwValid()
            };

            // BillingSendingStatus is registered here, before the grid is loaded.
            EnumProcessingHelper.RegisterEnum(typeof(BillingSendingStatus));

            // The identity query from DelegateCache leaves the sequence unchanged, so the extra
            // filtering comes from the column builder's filters.
            Func<IQueryable<vwTransactions>, IQueryable<vwTransactions>> query = DelegateCache.Instance.IdentityFilter;
            LoadGrid<vwTransactions, TransactionSearchDTO>(query, columnBuilder.BuildFilters, null, true, true);
            RefreshReport();

            reportGrid.LayoutReset += OnFormLoad;
            reportGrid.CellClicked += GridView_RowCellClick;
            reportGrid.CellStyling += OnRowCellStyle;
            reportGrid.PrintRequested += OnCodesChanged;
            reportGrid.AddDataChangedCallback(PrintTransactionReports);
            commandBar.SearchClickCompleted += OnRefreshRequested;

            ValidateSelectedTransactions();
            reportGrid.ShowFilterRow = true;

            // The indicator hook is only attached when there are ids to highlight, so ordinary
            // opens skip the custom drawing.
            if (highlightedRows.Any())
            {
                reportGrid.MainGridView.CustomDrawRowIndicator += DrawRowIndicator;
            }
        }

        private void DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // The painter is created before the guards, so it is built even for calls that return
            // early.
            var painter = new RowIndicatorPainter { View = this, Args = e };
            // Only real row-indicator cells with non-negative row handles get painted. Negative
            // handles belong to rows that are not data rows, so they are skipped.
            if (!e.Info.IsRowIndicator) return;
            if (e.RowHandle < 0) return;
            GridView view = sender as GridView;
            // EnsureRowLoaded receives PaintIndicator as a callback for this row handle. When the
            // sender is not a GridView, nothing is painted.
            view?.EnsureRowLoaded(e.RowHandle, painter.PaintIndicator);
        }

        private string GetResponsibilityText(TransactionSearchDTO transaction)
        {
            // Picks one of two resource strings depending on the PatientResponsability flag.
            if (!transaction.PatientResponsability)
            {
                return ResourceStrings.GetString2(192423);
            }
            return ResourceStrings.GetString2(192428);
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            // After each completed search the saved grid layout is restored.
            reportGrid.RestoreLayout();
        }

        private Expression<Func<vwTransactions, bool>> DefaultTransactionFilter
        {
            get
            {
                // Match-all default: outside import mode no rows are excluded, including for any
                // FormKinds value other than On.
                Expression<Func<vwTransactions, bool>> filter = x => true;
                if (importMode != FormKinds.On)
                {
                    return filter;
                }
                return transactionService.GetTransactionImportModeFilter();
            }
        }

        private void RefreshSendingStatusFilter()
        {
            // Re-applies the current selection through the same handler, so code can refresh the
            // filter without a radio change. The form itself is passed as the sender.
            ApplySendingStatusFilter(this, new SelectedValueEventArgs(reportGrid.StatusFilterIndex));
        }

        private Expression<Func<vwTransactions, bool>> BuildRemarkCodeFilter()
        {
            // Stays null unless the panel's current object is a RemarkCodeDTO, so callers must
            // treat a null result as "no remark-code filter".
            Expression<Func<vwTransactions, bool>> filter = null;
            if (leftFilterPanel.CurrentDataObject is RemarkCodeDTO remarkCode)
            {
                filter = transactionService.GetTransactionRemarkCodeFilter(remarkCode.Id);
            }
            return filter;
        }

        private Expression<Func<vwTransactions, bool>> BuildAdjustmentCodeFilter()
        {
            // Same contract as BuildRemarkCodeFilter: the result is null unless an
            // AdjusmentCodeDTO is selected, and in that case the service filters by its Id.
            Expression<Func<vwTransactions, bool>> filter = null;
            if (adjustmentCodeBus.CurrentDataObject is AdjusmentCodeDTO adjustmentCode)
            {
                filter = transactionService.GetTransactionAdjusmentCodeFilter(adjustmentCode.Id);
            }
            return filter;
        }
    }
}
