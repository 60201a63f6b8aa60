/*
 * Lists billing transaction view rows from the transaction service in a grid, shown as
 * TransactionSearchDTO rows, and narrows them with a caller-supplied expression, a sending-status
 * radio choice, remark and adjustment code lookups and a CSV list of codes. At run time the
 * constructor resolves the services, stores the caller's options, loads the grid and lookup data,
 * builds the sending-status choices and then picks the starting status. Sending status and CSV
 * codes become DevExpress column filter criteria on the grid. Remark and adjustment code choices
 * become expressions built by the transaction service.
 */
using LIS.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataTransferObjects = MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    /// <summary>
    /// User control to show and edit Transactions
    /// </summary>
    [Area(typeof(LocaleEntry63))]
    internal partial class TransactionFilters : GridForm
    {
        #region BarItem Names

        /// <summary>
        /// Bar item names identify command bar entries by name; each value must match the name the
        /// item carries in the designer-built bar.
        /// </summary>
        private const string EditItemName = "barButtonItemEdit";

        private const string MoreOptionsItemName = "barSubItemMoreOptions";
        private const string BillingTrailItemName = "barItemBillingTrail";
        private const string OrderTransactionsItemName = "barItemOrderTransactions";
        private const string RebillItemName = "barItemRebill";
        private const string TransactionSummaryItemName = "barItemTransactionSummary";
        private const string MarkSentItemName = "barItemMarkSent";
        private const string MarkUnsentItemName = "barItemMarkUnsent";
        private const string AccountManagementItemName = "barItemAccountManagement";
        private const string BlockAccountItemName = "barItemBlockAccount";
        private const string SendNowItemName = "barItemSendNow";
        private const string PaymentPostingItemName = "barItemPaymentPosting";
        private const string VoidInvoicesItemName = "barItemVoidInvoices";
        private const string DocumentsItemName = "barItemDocuments";
        private const string CommentsItemName = "barItemComents";
        private const string CasesItemName = "barItemCases";
        private const string QuickEditItemName = "barItemQuickEdit";
        private const string ExportEdiItemName = "barItemExportEDI";
        private const string EditClientItemName = "barItemEditClient";
        private const string EditPatientItemName = "barItemEditPatient";
        private const string EditOrderItemName = "barButtonItemEditOrder";
        private const string Cms100ItemName = "barcms100";

        /// <summary>
        /// Field keys for searching invoice comments and internal comments separately.
        /// </summary>
        private const string InvoiceCommentSearchField = "TransactionSearchInvoiceComment";
        private const string InternalCommentSearchField = "TransactionSearchInternalComment";



        private const string CsvImportItemName = "barButtonCvsImport";

        #endregion BarItem Names

        #region Properties

        /// <summary>
        /// Current service.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<vwTransactions, bool>> filterExpression;
        /// <summary>
        /// Layout and edit options passed to the constructor; readonly, so they are fixed for the
        /// life of the control.
        /// </summary>
        private readonly bool isCompact;
        private readonly bool isEditable;
        private FilterMode viewMode;

        /// <summary>
        /// Interface to the Transaction Service.
        /// </summary>
        private MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.ITransactionService transactionService;
        private MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.IRemarkCodeService remarkCodeService;
        private MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.IAdjusmentCodeService adjustmentCodeService;

        private System.Action<TransactionFilters> afterInitialize;
        private IContainer components;
        private SearchLookUpControl customerFilter;
        private DevExpress.XtraEditors.LabelControl remarkCodeLabel;
        private SearchLookUpControl adjustmentCodeLookup;
        private DevExpress.XtraEditors.LabelControl adjustmentCodeLabel;
        private DevExpress.XtraEditors.RadioGroup paymentTypeRadio;
        private DateRangeSelector dateFilter;
        private LookupPanel invoiceDateEdit;
        private RelationSelector patientGrid;
        private LookupPanel amountFilter;
        private LookupPanel accountFilter;
        private DevExpress.XtraEditors.LabelControl codeLabel;
        private DevExpress.XtraEditors.TextEdit searchText;
        private DevExpress.XtraEditors.LabelControl commentLabel;
        private DevExpress.XtraEditors.CheckedComboBoxEdit billingTypeCombo;
        private DevExpress.XtraEditors.RadioGroup billingTypeRadio;

        #endregion Properties

        /// <summary>
        /// With the defaults, the grid opens on unsent transactions with no extra filter, in
        /// full-size, read-only form and in FilterMode.All.
        /// </summary>
        public TransactionFilters(bool selectNotSent = true, System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions, bool>> filter = null, bool compact = false, bool editable = false, FilterMode mode = FilterMode.All)
        {
            this.InitializeComponent();
            this.commandBar.Permissions = CommentPermissions.Export;
            this.commandBar.ResetClicked += new CloseHandler(OnResetClicked);
            // In the designer, construction stops after InitializeComponent, so no service is
            // looked up and no data is loaded at design time.
            if (base.DesignMode)
            {
                return;
            }
            providerService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>();
            // The transaction service is created through the provider service rather than fetched
            // directly from the global service list.
            this.transactionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.TransactionService>();
            this.filterExpression = filter;
            this.isCompact = compact;
            this.isEditable = editable;
            viewMode = mode;
            // Controls are loaded before the status choices are built, so the grid and its columns
            // already exist when InitializeSendingStatusFilter attaches its handler.
            InitializeControls();
            InitializeSendingStatusFilter();
            // This runs after InitializeSendingStatusFilter, so it overrides the default value 2
            // set there.
            if (selectNotSent)
            {
                // 1 is the value paired with NotSent in the status list, so the grid opens on
                // transactions not yet sent.
                this.reportGrid.StatusFilterIndex = 1;
            }
        }

        /// <summary>
        /// Initializes the sending status filter
        /// </summary>
        private void InitializeSendingStatusFilter()
        {
            // Each item pairs a label with the int that ApplySendingStatusFilter reads: 2 clears
            // the filter, 1 means NotSent and 0 means Sent.
            List<EnumItem> statusItems = new List<EnumItem>
            {
                new EnumItem(ResourceStrings.GetString2(6093), 2),
                new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(BillingSendingStatus.NotSent, false), 1),
                new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(BillingSendingStatus.Sent, false), 0)
            };
            this.reportGrid.FillRadioGroup(statusItems, 0);
            this.reportGrid.SelectionChanged3 += new BillingSummaryPanel.DataEventHandler(ApplySendingStatusFilter);
            // 2 is the value that ApplySendingStatusFilter treats as "no status filter".
            this.reportGrid.StatusFilterIndex = 2;
        }

        private void ApplySendingStatusFilter(object sender, SelectedValueEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView grid = this.reportGrid.MainGridView;
            System.Linq.Expressions.ParameterExpression searchParameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO), ResourceStrings.GetString2(6503));
            // Builds the lambda d => d.InvoiceSendingStatus by hand from the property getter and
            // turns it into its property path string, which serves as the key of the grid column
            // to filter.
            var propertyName = ExpressionHelper.GetExpressionPath<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, BillingSendingStatus?>(System.Linq.Expressions.Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, BillingSendingStatus?>>(System.Linq.Expressions.Expression.Property(searchParameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO).GetMethod("get_InvoiceSendingStatus", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null)), searchParameter));
            DevExpress.XtraGrid.Columns.GridColumn columns = grid.Columns[propertyName];
            int value = (int)e.SelectedValue;
            // Value 2 removes only this column's filter; filters on other columns stay in place.
            if (value == 2)
            {
                columns.ClearFilter();
                return;
            }
            // Any value other than 0 maps to NotSent. For example, choosing the NotSent item gives
            // 1, so the criteria names NotSent.
            BillingSendingStatus sendingStatus = ((value == 0) ? BillingSendingStatus.Sent : BillingSendingStatus.NotSent);
            // The resource template is filled with the column path, the enum's full type name and
            // the chosen status, then applied as the column's filter criteria.
            string filterString = string.Format(ResourceStrings.GetString2(146263), propertyName, typeof(MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus).FullName, sendingStatus);
            columns.FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(filterString);
        }

        /// <summary>
        /// Initialize the Grid
        /// </summary>
        private void InitializeControls()
        {
            this.InitializeGridData();
            this.LoadBillingTypes();
            this.ReloadBillTypes();
            this.ReloadPayers();
            this.ReloadItems();
            this.LoadPatients();
            this.LoadRemarkCodes();
            this.LoadAdjustmentCodes();
        }

        /// <summary>
        /// Main Gris Configuration.
        /// </summary>
        private void InitializeGridData()
        {
            FilterBuilder builder = new FilterBuilder();
            builder.Owner = this;
            IQueryable<vwTransactions> iQueryable;
            if (this.filterExpression != null)
            {
                // The caller's expression is added to the valid-transactions query before anything
                // is enumerated, so both conditions are part of one query.
                iQueryable = Queryable.Where(this.transactionService.GetAllVwValid(), this.filterExpression);
            }
            else
            {
                iQueryable = this.transactionService.GetAllVwValid();
            }
            builder.Rows = iQueryable;

            //register enum constat to render it to see the value text in the cvs fil
            DevExpress.Data.Filtering.EnumProcessingHelper.RegisterEnum(typeof(MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus));
            this.LoadGrid<vwTransactions, TransactionSearchDTO>(DelegateCache.Instance.PassThroughQuery, builder.BuildFilters, null, true, true);
            this.RefreshReport();
            // After a layout reset, the status filter is applied again from the panel's current
            // StatusFilterIndex, so the column filter matches the radio selection.
            this.reportGrid.LayoutReset += (sender, e) => this.RefreshSendingStatusFilter();
            this.reportGrid.CellClicked += (sender, e) => this.OnTransactionRowCellClick(e);
            this.reportGrid.CellStyling += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.ColorRowCells);
            // Print requests and partial cancels both restore the saved grid layout through
            // OnRefreshRequested.
            this.reportGrid.PrintRequested += new BillingSummaryPanel.GridEventHandler(this.OnRefreshRequested);
            this.reportGrid.AddDataChangedCallback(new System.Action<Dictionary<string, object>>(this.ExportTransactions));
            this.commandBar.PartialCancelRequested += new ActionCompletedHandler(this.OnRefreshRequested);
            this.ValidateSelection();
            this.reportGrid.ShowFilterRow = true;
        }

        /// <summary>
        /// Picks one of two resource strings depending on whether the patient is responsible for
        /// the transaction.
        /// </summary>
        private string GetResponsibilityText(TransactionSearchDTO transaction)
        {
            if (!transaction.PatientResponsability)
            {
                return ResourceStrings.GetString2(192423);
            }
            return ResourceStrings.GetString2(192428);
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            this.reportGrid.RestoreLayout();
        }


        #region Filters

        /// <summary>
        /// Builds t =&gt; (int)t.Type == 0 &amp;&amp; (int)t.BillTo == 0 by hand. Each property is
        /// read through its getter and converted to int before it is compared with the constant 0.
        /// </summary>
        private System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions, System.Boolean>> DefaultTransactionFilter
        {
            get
            {
                var viewParameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions), "t");
                return System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions, System.Boolean>>(System.Linq.Expressions.Expression.AndAlso(System.Linq.Expressions.Expression.Equal(System.Linq.Expressions.Expression.Convert(System.Linq.Expressions.Expression.Property(viewParameter, typeof(MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions).GetMethod("get_Type", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)), typeof(int)), System.Linq.Expressions.Expression.Constant(0, typeof(int))), System.Linq.Expressions.Expression.Equal(System.Linq.Expressions.Expression.Convert(System.Linq.Expressions.Expression.Property(viewParameter, typeof(MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions).GetMethod("get_BillTo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)), typeof(int)), System.Linq.Expressions.Expression.Constant(0, typeof(int)))), new System.Linq.Expressions.ParameterExpression[] { viewParameter });
            }
        }

        #endregion Filters



        private void RefreshSendingStatusFilter()
        {
            // Passes StatusFilterIndex as the selected value, so the handler applies the same
            // 2/1/0 meaning to it.
            this.ApplySendingStatusFilter(this, new SelectedValueEventArgs(reportGrid.StatusFilterIndex));
        }

        private System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions, System.Boolean>> GetRemarkCodeFilter()
        {
            System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions, bool>> remarkCodeFilter = null;
            // Reads the selected item from customerFilter. If that item is not a RemarkCodeDTO,
            // which includes having nothing selected, the method returns null and no remark filter
            // is built.
            if (this.customerFilter.CurrentDataObject is MIVITIX.Core.DataTransferObjects.Billing.RemarkCodeDTO remarkCode)
            {
                remarkCodeFilter = transactionService.GetTransactionRemarkCodeFilter(remarkCode.Id);
            }
            return remarkCodeFilter;
        }

        private System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions, System.Boolean>> GetAdjustmentCodeFilter()
        {
            System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions, bool>> adjustmentCodeFilter = null;
            // As with remark codes, this returns null unless the lookup holds an AdjusmentCodeDTO.
            // Otherwise the service builds the expression from the code's Id.
            if (this.adjustmentCodeLookup.CurrentDataObject is MIVITIX.Core.DataTransferObjects.Billing.AdjusmentCodeDTO adjustmentCode)
            {
                adjustmentCodeFilter = transactionService.GetTransactionAdjusmentCodeFilter(adjustmentCode.Id);
            }
            return adjustmentCodeFilter;
        }


        private void ApplyCsvCodeFilter(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var message = new FormattedMessage();
            var codes = LIS.Utils.CsvUtils.GetCsvCodes();
            // If the CSV source returns null or no codes, the Code column's existing filter is
            // left unchanged.
            if (codes != null && codes.Any())
            {
                var searchParameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO), ResourceStrings.GetString2(6503));
                // Label is set to the path of the Code property, so each call to message.Format
                // makes a fragment for the Code column, and the same path picks the column below.
                message.Label = ExpressionHelper.GetExpressionPath<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string>(System.Linq.Expressions.Expression.Lambda<Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string>>(System.Linq.Expressions.Expression.Property(searchParameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO).GetMethod("get_Code", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)), searchParameter));
                // One fragment is made for each code, and the fragments are joined with a resource
                // separator. For example, codes A and B give two fragments joined into one
                // criteria string.
                var filterString = string.Join(ResourceStrings.GetString2(169607), codes.Select(message.Format));
                var columns = this.reportGrid.MainGridView.Columns;
                // The joined text is parsed into a CriteriaOperator, which replaces any earlier
                // filter on the Code column.
                var filterInfo = DevExpress.Data.Filtering.CriteriaOperator.Parse(filterString);
                columns[message.Label].FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(filterInfo);
            }
        }
    }
}
