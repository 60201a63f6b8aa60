/*
 * Shows transactions on hold in a grid whose rows come from the transaction service's on-hold
 * query, narrowed by an optional expression passed to the constructor. The constructor wires the
 * command bar and then, outside design mode, stores the provider service and filter before calling
 * InitializeAll. InitializeAll builds the grid, sets command bar item visibility and loads the
 * lookup lists. The Build*Filter methods turn the current selections into expressions over
 * vwTransactions and return null when nothing is selected. ApplyCellStyle colours certain grid
 * cells.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

#endregion

namespace App.Billing
{
    /// <summary>
    /// Queue of sending Transactions on Hold
    /// </summary>    
    [Area(typeof(LocaleEntry63))]
    internal partial class TransactionActions : GridForm
    {
        #region Consts

        private readonly IProviderService providerService;
        
        /// <summary>
        /// Optional extra condition supplied by the caller; when null the grid shows the full
        /// on-hold query.
        /// </summary>
        private readonly Expression<Func<vwTransactions, bool>> filter;
        private readonly bool includeAll;
        /// <summary>
        /// Created in InitializeTransactionGrid, so the remark and adjustment code filter builders
        /// need that method to have run first.
        /// </summary>
        private ITransactionService transactionService;

        private IRemarkCodeService remarkCodeService;
        private IAdjusmentCodeService adjustmentCodeService;

        /// <summary>
        /// Names of command bar items; in this code only ResumePaymentItemName is used, by
        /// ApplyBarVisibility.
        /// </summary>
        private const string EditItemName = "barButtonItemEdit";
        private const string MoreOptionsItemName = "barSubItemMoreOptions";
        private const string DocumentsItemName = "barItemDocuments";
        private const string CasesItemName = "barItemCases";
        private const string EditClientItemName = "barItemEditClient";
        private const string EditPatientItemName = "barItemEditPatient";
        private const string EditOrderItemName = "barButtonItemEditOrder";
        private const string RemoveItemName = "barButtonItemRemove";
        private const string ResumePaymentItemName = "barButtonItemResumePayment";
        #endregion

        #region Controls

        private IContainer components;
        private OpenFileDialog openFileDialog;
        private LabelControl filterLabel;
        private TextEdit searchEdit;
        private LabelControl clientLabel;
        private CheckedComboBoxEdit statusComboBox;
        private LookupPanel billingTypeFilter;
        private RelationSelector dateFilter;
        private LookupPanel amountFilter;
        private LookupPanel adjustmentLookup;
        private DateRangeSelector transactionGrid;
        private RadioGroup statusRadioGroup;
        private SearchLookUpControl adjustmentCodeBox;
        private LabelControl remarkCodeLabel;
        private SearchLookUpControl remarkCodeBox;
        private LabelControl adjustmentCodeLabel;

        #endregion

        #region Life Cycle

        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionActions"/> class.
        /// </summary>
        /// <param name="expressionFilter">The expression filter.</param>
        public TransactionActions(bool loadDataImmediately = true, Expression<Func<vwTransactions, bool>> expressionFilter = null, bool isActiveOrderSyncEnabled = false)
        {            
            InitializeComponent();

            commandBar.Permissions = CommentPermissions.Export;
            commandBar.ResetClicked += new CloseHandler(ClearFilters);

            // In the designer no services are resolved and no data is loaded.
            if (DesignMode)
                return;

            // The provider service and filter must be assigned before InitializeAll, because
            // InitializeTransactionGrid reads both.
            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();                
            this.filter = expressionFilter;
            this.includeAll = isActiveOrderSyncEnabled;
            InitializeAll();            
        }        
        #endregion

        #region Methods
        private void InitializeAll()
        {
            // The grid is set up first; TransactionService is created there before any later step
            // or filter builder uses it.
            this.InitializeTransactionGrid();
            this.ApplyBarVisibility();
            this.PopulateTransactionTypes();
            this.LoadBillTypes();
            this.LoadPayers();
            this.LoadProcedures();
            this.LoadPatients();
            this.LoadRemarkCodes();
            this.LoadAdjustmentCodes();
        }

        private void ApplyBarVisibility()
        {
            // The resume payment item is shown only when the billing setting
            // removeTransactionOnHold is true and is hidden otherwise.
            var visibility = SettingsStore.GetBillingSetting().removeTransactionOnHold ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.Grid.ApplyItemVisibility(visibility, new string[] { ResumePaymentItemName });
        }

        private void InitializeTransactionGrid()
        {
            var context = new FilterContext { Report = this };
            transactionService = this.providerService.Create<TransactionService>();

            // The caller's filter is added with Where on the IQueryable, so it joins the query
            // instead of being applied to rows already loaded.
            IQueryable<vwTransactions> source = this.filter == null ? this.transactionService.GetAllVwInvoiceOnHold()
                : transactionService.GetAllVwInvoiceOnHold().Where(this.filter);
            context.Transactions = source;
            
            EnumProcessingHelper.RegisterEnum(typeof(BillingSendingStatus));
            this.LoadGrid<vwTransactions, TransactionSearchDTO>(DelegateCache.Instance.PassThroughTransactions, context.BuildFilters, null, true, true);

            this.reportGrid.CellClicked += new RowCellClickEventHandler(this.OnRowCellClick);
            this.reportGrid.CellStyling += ApplyCellStyle;
            this.reportGrid.AutoRefresh = false;
            this.reportGrid.PrintRequested += OnRefreshRequested;
                       
            // SelectedIndex is zero-based, so this selects the third option in the radio group.
            this.statusRadioGroup.SelectedIndex = 2;
            
            this.ValidateSelection();

        }

        private void LoadRemarkCodes()
        {
            // The closure holds the active remark codes and supplies SortRemarkCodes as the list
            // source for the lookup box.
            var closure = new RemarkCodeClosure();
            this.remarkCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RemarkCodeService>();

            closure.RemarkCodes = remarkCodeService.GetActives();

            this.remarkCodeBox.SetFormType(typeof(RemarkCodeForm)).BindList<RemarkCodeDTO>(closure.SortRemarkCodes);
            this.remarkCodeBox.Delete();
        }
        private void LoadAdjustmentCodes()
        {
            // Works the same way as LoadRemarkCodes, but uses the active adjustment codes and the
            // adjustment code form.
            var closure = new AdjustmentCodeClosure();
            this.adjustmentCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AdjusmentCodeService>();

            closure.AdjustmentCodes = adjustmentCodeService.GetActives();

            this.adjustmentCodeBox.SetFormType(typeof(AdjustmentCodeForm)).BindList<AdjusmentCodeDTO>(closure.SortAdjustmentCodes);
            this.adjustmentCodeBox.Delete();
        }
        /// <summary>
        /// Returns null when no RemarkCodeDTO is selected, so callers can skip this condition;
        /// otherwise the service builds the condition from the code's Id.
        /// </summary>
        private Expression<Func<vwTransactions, bool>> BuildRemarkCodeFilter()
        {
            Expression<Func<vwTransactions, bool>> filter = null;
            if (remarkCodeBox.CurrentDataObject is RemarkCodeDTO remarkCode)
            {
                filter = transactionService.GetTransactionOnHoldRemarkCodeFilter(remarkCode.Id);
            }

            return filter;
        }
        private Expression<Func<vwTransactions, bool>> BuildAdjustmentCodeFilter()
        {
            Expression<Func<vwTransactions, bool>> filter = null;
            if (adjustmentCodeBox.CurrentDataObject is AdjusmentCodeDTO adjustmentCode)
            {
                filter = transactionService.GetTransactionOnHoldAdjusmentCodeFilter(adjustmentCode.Id);
            }

            return filter;
        }
        /// <summary>
        /// Takes its patient ids from dateFilter's checked ids. An empty selection gives null,
        /// meaning no patient condition.
        /// </summary>
        private Expression<Func<vwTransactions, bool>> BuildPatientFilter()
        {
            List<int> patientIds = this.dateFilter.CheckedIds.ToList();

            if (!patientIds.Any())
                return null;


            var r = Expression.Parameter(typeof(vwTransactions), "r");
            var o = Expression.Parameter(typeof(vwInvoiceOrder), "o");
            // The condition uses the transaction's own PatientId when it has one and checks orders
            // only when it is null. With ids [5, 9], PatientId 5 matches and PatientId 7 does not,
            // even if an order has patient 5. A null PatientId matches when any order has patient
            // 5 or 9.
            Expression filter = Expression.Condition(Expression.Property(Expression.Property(r, "PatientId"), "HasValue"), 
                Expression.Call(Expression.Constant(patientIds), typeof(List<int>).GetMethod("Contains", new Type[] { typeof(int) }), Expression.Property(Expression.Property(r, "PatientId"), "Value")), 
                Expression.Call(typeof(Enumerable).GetMethods().Single(m => m.Name == "Any"
                                          && m.IsGenericMethodDefinition
                                          && m.IsStatic
                                          && m.GetGenericArguments().Length == 1
                                          && m.GetParameters().Length == 2
                                          && m.ReturnType == typeof(bool)
                                          && m.GetParameters().Select(p => p.ParameterType)
                                              .SequenceEqual(new Type[]
                                              {
                                                  typeof (IEnumerable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                                  typeof (Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))
                                              }))
                    .MakeGenericMethod(typeof(vwInvoiceOrder)),

                     Expression.Property(r, "Orders"),
                     Expression.Lambda<Func<vwInvoiceOrder, bool>>(
                            Expression.Call(Expression.Constant(patientIds), typeof(List<int>).GetMethod("Contains", new Type[] { typeof(int) }),
                        Expression.Property(o, "PatientId")),
                        o)));

            // The patient id list is embedded as a constant, so later changes to the checked ids
            // do not affect an expression already built.
            return Expression.Lambda<Func<vwTransactions, bool>>(filter, r);
        }
        /// <summary>
        /// Takes its client ids from amountFilter's SelectedIdsView. An empty selection gives null,
        /// meaning no client condition.
        /// </summary>
        private Expression<Func<vwTransactions, bool>> BuildClientFilter()
        {
            List<int> clientIds = this.amountFilter.SelectedIdsView.ToList();

            if (!clientIds.Any())
                return null;

            var e = Expression.Parameter(typeof(vwTransactions), "e");

            // Rows with a null ClientId never match. AndAlso short-circuits, so ClientId.Value is
            // read only after the null check passes. For example, with ids [3], ClientId 3 matches
            // while 4 and null do not.
            return Expression.Lambda<Func<vwTransactions, bool>>(Expression.AndAlso(Expression.NotEqual(Expression.Property(e, nameof(vwTransactions.ClientId)), Expression.Constant(null, typeof(int?))),
                Expression.Call(Expression.Constant(clientIds), typeof(List<int>).GetMethod("Contains", new Type[] { typeof(int) }),
                    Expression.Property(Expression.Property(e, nameof(vwTransactions.ClientId)), "Value"))), e);
        }

        #endregion

        #region Events

        /// <summary>
        /// Only the column's field name decides which cells get the blue foreground; all other
        /// columns keep the grid's default appearance.
        /// </summary>
        private void ApplyCellStyle(object sender, RowCellStyleEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                // Payment method cells are always coloured, whatever their value.
                case nameof(TransactionSearchDTO.PaymentMethod):
                    e.Appearance.ForeColor = Color.DeepSkyBlue;
                    break;

                case nameof(TransactionSearchDTO.PatientFirstName):
                case nameof(TransactionSearchDTO.PatientLastName):
                case nameof(TransactionSearchDTO.Order):
                    // The name and order columns are coloured only when their text equals one of
                    // the two empty-field placeholder resources. Null, empty or non-string values
                    // fail the first check, so Equals is never called on null.
                    if (!string.IsNullOrEmpty(e.CellValue as string))
                        if ((e.CellValue as string).Equals(LIS.Properties.Resources.EmptyInvoiceFieldText) || (e.CellValue as string).Equals(LIS.Properties.Resources.EmptyPaymentFieldText))
                            e.Appearance.ForeColor = Color.DeepSkyBlue;                            
                    break;
            }
        }
        
        #endregion
    } 
}
