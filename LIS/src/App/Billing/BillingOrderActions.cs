/*
 * Builds a DevExpress grid form for searching billing orders, with check boxes, checked combos,
 * date range selectors and lookup panels that filter BillingOrderSearchDTO rows. Either
 * constructor creates the designer controls, obtains the billing-order search service from the
 * global service registry, then sets up the grid and the initial search. The parameterized
 * constructor also applies a billing-type check and a date range, and stores a permission mode and
 * a pending-responsibility flag. CreateAsync wraps that constructor for callers that await a form.
 * Column property names map to functions that supply each column's value list.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Forms.Orders;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Search;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Cryptography;
using MIVITIX.LIS.Drive;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry46))]
    internal partial class BillingOrderActions : GridEditForm
    {
        #region variables
        /// <summary>
        /// Bar item names kept as string constants; MoreOptionsItem and TravelFeeItem name
        /// sub-menus, while PrintLabelItem, ForceResetItem and ResetBackgroundTaskItem name
        /// buttons, so a renamed designer item needs its constant changed to match.
        /// </summary>
        private const string PrintLabelItem = "barButtonItemPrintLabel";
        private const string EditItem = "barButtonItemEdit";
        private const string MoreOptionsItem = "barSubItemMoreOptions";
        private const string TransactionsItem = "BarItemTransactions";
        private const string AddAdditionalFeeItem = "barItemAddAdditionalFee";
        private const string EditAdditionalFeeItem = "barItemEditAdditionalFee";
        private const string TravelFeeItem = "barSubItemTravelFee";
        private const string AddTravelFeeItem = "barItemAddTravelFee";
        private const string EditTravelFeeItem = "barItemEditTravelFee";
        private const string CreateInvoiceItem = "barItemCreateInvoice";
        private const string PatientAccountItem = "barItemPatientAccount";
        private const string ClientAccountItem = "barItemClientAccount";
        private const string ChargeItem = "barItemCharge";
        private const string NoChargeItem = "barItemNoCharge";
        private const string CancelNoChargeItem = "barItemCancelNoCharge";
        private const string UpdateBillingInfoItem = "barItemUpdateBillingInfo";
        private const string CommentsItem = "barItemComments";
        private const string ExportExcelItem = "barItemExportExcel";
        private const string CancelExportBillingItem = "barItemCancelExportBilling";
        private const string EditPatientItem = "barItemEditPatient";
        private const string BlockPatientItem = "barItemBlockPatient";
        private const string ResultInquiryItem = "barItemResultInquiry";
        private const string StandingOrdersItem = "barItemStandingOrders";
        private const string DocumentsItem = "barItemDocuments";
        private const string CasesItem = "barItemCases";
        private const string TagsItem = "barItemTags";
        private const string AuditItem = "barItemAudit";
        private const string UpdatePrimaryPhysicianItem = "barUpdatePrimaryPhysician";
        private const string DoneItem = "barItemDone";
        private const string NewSearchItem = "barItemNewSearch";
        private const string CheckEligibilityItem = "barCheckEligibility";
        private const string ExportResultTestItem = "barItemExportResultTest";
        private const string ExportBillingTestItem = "barItemExportBillingTest";
        private const string ReExportBillingTestItem = "barItemReExportBillingTest";
        private const string ForceResetItem = "barButtonForceReset";
        private const string ResetBackgroundTaskItem = "barButtonResetBackgroundtask";
        /// <summary>
        /// Readonly and assigned in both constructors from IProviderService.Create, except when the
        /// parameterized constructor returns early in design mode.
        /// </summary>
        private readonly IBillingOrderSearchServices billingOrderSearchServices;
        /// <summary>
        /// Not readonly and starts null; each constructor creates it before InitializeGrid runs.
        /// </summary>
        private Dictionary<string, string> columnTitles;

        private IDtoProvider<BillingOrderSearchDTO> orderSearchSource;
        /// <summary>
        /// Set only by the parameterized constructor, so a form built with the parameterless
        /// constructor always has false here.
        /// </summary>
        private readonly bool includePendingResponsibility;

        private IContainer components;
        private LabelControl orderStatusLabel;
        private CheckedComboBoxEdit ClinicFilter;
        private LabelControl billingStatusLabel;
        private CheckedComboBoxEdit PhysicianFilter;
        private LabelControl requisitionStatusLabel;
        private CheckedComboBoxEdit ProcedureFilter;
        private LabelControl eligibilityLabel;
        private CheckedComboBoxEdit ServiceFilter;
        private GroupControl filterGroup;
        private CheckEdit OnlyActiveCheck;
        private CheckEdit ShowDeletedCheck;
        private CheckEdit IncludeArchivedCheck;
        private GroupControl optionsGroup;
        private CheckEdit OnlyPendingCheck;
        private CheckEdit OnlyUrgentCheck;
        private DateRangeSelector DateRangeFilter;
        private DateRangeSelector StatusFilter;
        private DateRangeSelector SearchTextFilter;
        private LookupPanel PayerGrid;
        private LookupPanel BillTypeGrid;
        /// <summary>
        /// These five selectors are protected rather than private, so derived forms can reach them
        /// directly.
        /// </summary>
        protected RelationSelector FilterOne;
        protected RelationSelector ClientGrid;
        protected RelationSelector FilterThree;
        protected RelationSelector FilterFour;
        protected RelationSelector FilterFive;
        #endregion

        #region constructors
        /// <summary>
        /// Parameterless path: no filter expression, all order and billing statuses, no
        /// billing-type checks or date configuration, and scope keeps its FullAccess initializer.
        /// </summary>
        public BillingOrderActions()
        {
            InitializeComponent();
            billingOrderSearchServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderSearchServices>();
            columnTitles = new Dictionary<string, string>();
            // Passing null means the grid gets no extra search filter expression.
            this.InitializeGrid(null);
            this.InitializeSearch(OrderStatus.All, BillingStatus.All);
        }

        /// <summary>
        /// The inline FullAccess value is what the parameterless constructor keeps; the
        /// parameterized constructor replaces it with its mode argument, which a readonly field
        /// allows only inside a constructor.
        /// </summary>
        private readonly PermissionFlags2 scope = PermissionFlags2.FullAccess;
        public BillingOrderActions(OrderStatus status = OrderStatus.All, BillingStatus billingStatus = BillingStatus.All, BillingType FilterBillingType = BillingType.Uninsured, DateTimeArgs dateRange = null, Expression<Func<BillingOrderSearchDTO, bool>> searchFilterExp = null, PermissionFlags2 mode = PermissionFlags2.FullAccess, bool includePendingResponsibility = false)
        {
            InitializeComponent();                        
            // In design mode the constructor stops right after the controls exist, so the search
            // service and columnTitles stay null and nothing below runs.
            if (DesignMode) return;
            columnTitles = new Dictionary<string, string>();
            billingOrderSearchServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderSearchServices>();
            this.scope = mode;
            this.includePendingResponsibility = includePendingResponsibility;
            // Grid setup comes before search setup, and the billing-type checks and date range are
            // applied last, on top of the state InitializeSearch leaves.
            this.InitializeGrid(searchFilterExp);
            this.InitializeSearch(status, billingStatus);
            this.SetBillingTypeChecks(FilterBillingType);
            this.ApplyDateConfigurations(dateRange);
        }
        #endregion

        #region public \\ protected methods
        /// <summary>
        /// Contains no await, so the constructor runs on the calling thread and the form already
        /// exists when the task is returned. Its defaults match the parameterized constructor, so
        /// CreateAsync() with no arguments still runs SetBillingTypeChecks(Uninsured) and
        /// ApplyDateConfigurations(null), unlike the parameterless constructor.
        /// </summary>
        public static async Task<BillingOrderActions> CreateAsync( OrderStatus status = OrderStatus.All, 
                                                    BillingStatus billingStatus = BillingStatus.All, 
                                                    BillingType FilterBillingType = BillingType.Uninsured, 
                                                    DateTimeArgs dateRange = null, 
                                                    Expression<Func<BillingOrderSearchDTO, bool>> searchFilterExp = null, 
                                                    PermissionFlags2 mode = PermissionFlags2.FullAccess, 
                                                    bool includePendingResponsibility = false)
        {
            BillingOrderActions instance = new BillingOrderActions(status, billingStatus, FilterBillingType, dateRange, searchFilterExp, mode, includePendingResponsibility);
            return instance;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Created by a field initializer, which runs before either constructor body, so the
        /// dictionary exists even on the design-mode early return; keys are BillingOrderSearchDTO
        /// property names and values return a column's candidate values.
        /// </summary>
        private Dictionary<string, Func<object[]>> columnGetters = new Dictionary<string, Func<object[]>>();

        /// <summary>
        /// Entries are set through the indexer, so a second call replaces the same keys instead of
        /// throwing on duplicates.
        /// </summary>
        private void RegisterColumnGetters()
        {
            // The enum-backed columns take their values from the enum lists in DelegateCache, built
            // on every call, so each caller gets a new array.
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, BillingType>((x) => x.OrderBillTo)] = DelegateCache.Instance.GetBillingTypes;
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, BillingStatus>((x) => x.OrderBillingStatus)] = DelegateCache.Instance.GetBillingStatuses;
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, OrderRequisitionStatus>((x) => x.OrderStatusJob)] = DelegateCache.Instance.GetOrderRequisitionStatuses;
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, OrderStatus>((x) => x.OrderStatus)] = DelegateCache.Instance.GetOrderStatuses;
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, string>((x) => x.PatientGender)] = DelegateCache.Instance.GetGenderLabels;            
            // Client, BillType and the three payer columns bind to this form's instance methods
            // rather than the DelegateCache singleton, so their lists come from this form's lookup
            // methods.
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, string>((x) => x.Client)] = GetClientLookup;
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, string>((x) => x.BillType)] = GetBillTypeLookup;
            // Payer, Payer2 and Payer3 share one getter, so all three payer columns offer the same
            // list.
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, string>((x) => x.Payer)] = GetPayerLookup;
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, string>((x) => x.Payer2)] = GetPayerLookup;
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, string>((x) => x.Payer3)] = GetPayerLookup;
            // The nullable type argument only types the lambda; the key is still the plain
            // property name, as for the other columns.
            columnGetters[TypeUtils.GetPropertyName<BillingOrderSearchDTO, EligibilityProcessingStatus?>((x) => x.EligibilityCheckStatus)] = DelegateCache.Instance.GetEligibilityProcessingStatuses;

        }
        #endregion
    }
}
