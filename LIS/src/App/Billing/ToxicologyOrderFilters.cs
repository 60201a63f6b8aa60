/*
 * Builds a billing search form for toxicology orders. The constructor creates the order search
 * service and wires it into a virtual grid data source. That source sits behind a GridFilter, and
 * the form's search and reset events are hooked up. The lookup lists for the filter controls are
 * then loaded, and a dictionary of per-column value providers is filled. When the data source
 * raises FilterFieldRequested for a column, OnFilterFieldValueNeeded finds the column's provider
 * by property name and supplies the candidate values. The handler is subscribed in
 * InitializeSearch before InitializeFilters fills the dictionary, so a request raised in between
 * gets no values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity.DataSources;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.Search;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry46))]
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        /// <summary>
        /// String names of the form's toolbar bar items.
        /// </summary>
        private const string PrintLabelItemName = "barButtonItemPrintLabel";
        private const string EditItemName = "barButtonItemEdit";
        private const string MoreOptionsSubItemName = "barSubItemMoreOptions";
        private const string TransactionsItemName = "BarItemTransactions";
        private const string AddAdditionalFeeItemName = "barItemAddAdditionalFee";
        private const string EditAdditionalFeeItemName = "barItemEditAdditionalFee";
        private const string TravelFeeSubItemName = "barSubItemTravelFee";
        private const string AddTravelFeeItemName = "barItemAddTravelFee";
        private const string EditTravelFeeItemName = "barItemEditTravelFee";
        private const string CreateInvoiceItemName = "barItemCreateInvoice";
        private const string PatientAccountItemName = "barItemPatientAccount";
        private const string ClientAccountItemName = "barItemClientAccount";
        private const string ChargeItemName = "barItemCharge";
        private const string NoChargeItemName = "barItemNoCharge";
        private const string CancelNoChargeItemName = "barItemCancelNoCharge";
        private const string UpdateBillingInfoItemName = "barItemUpdateBillingInfo";
        private const string CommentsItemName = "barItemComments";
        private const string ExportExcelItemName = "barItemExportExcel";
        private const string ExportBillingItemName = "barItemExportBilling";
        private const string ReExportBillingItemName = "barItemReExportBilling";
        private const string CancelExportBillingItemName = "barItemCancelExportBilling";
        private const string ExportResultItemName = "barItemExportResult";
        private const string EditPatientItemName = "barItemEditPatient";
        private const string BlockPatientItemName = "barItemBlockPatient";
        private const string ResultInquiryItemName = "barItemResultInquiry";
        private const string StandingOrdersItemName = "barItemStandingOrders";
        private const string DocumentsItemName = "barItemDocuments";
        private const string CasesItemName = "barItemCases";
        private const string TagsItemName = "barItemTags";
        private const string AuditItemName = "barItemAudit";
        private const string UpdatePrimaryPhysicianItemName = "barUpdatePrimaryPhysician";
        private const string DoneItemName = "barItemDone";
        private const string NewSearchItemName = "barItemNewSearch";
        private const string ExportResultTestItemName = "barItemExportResultTest";
        private const string ExportBillingTestItemName = "barItemExportBillingTest";
        private const string ReExportBillingTestItemName = "barItemReExportBillingTest";
        /// <summary>
        /// Assigned only in the constructors; the designer path of the parameterized constructor
        /// returns before this is set, leaving it null.
        /// </summary>
        private readonly IToxicologyOrderSearchServices searchServices;
        /// <summary>
        /// Holds the GridFilter built in InitializeSearch, kept through its IDtoProvider interface.
        /// </summary>
        private IDtoProvider<ToxicologyOrderDTO> toxicologyOrders;

        private IContainer components;
        private LabelControl orderStatusLabel;
        private CheckedComboBoxEdit clientFilter;
        private LabelControl billingStatusLabel;
        private CheckedComboBoxEdit billingStatusCombo;
        private LabelControl billTypeLabel;
        private CheckedComboBoxEdit billTypeCombo;
        private GroupControl orderGroup;
        private CheckEdit BillingTypeZeroCheck;
        private CheckEdit BillingTypeOneCheck;
        private CheckEdit BillingTypeTwoCheck;
        private GroupControl dateGroup;
        private CheckEdit FilterCheckFour;
        private CheckEdit FilterCheckFive;
        private DateRangeSelector ClientSearchFilter;
        private DateRangeSelector PhysicianSearchFilter;
        private DateRangeSelector UnitSearchFilter;
        protected RelationSelector FilterOne;
        protected RelationSelector FilterTwo;
        protected RelationSelector FilterThree;
        protected RelationSelector ClientGrid;
        protected RelationSelector DocumentGrid;
        protected RelationSelector FilterSix;
        protected RelationSelector FilterSeven;
        protected RelationSelector FilterEight;
        private LabelControl billingTypeLabel;
        private CheckedComboBoxEdit billingTypeCombo;
        private LabelControl clientLabel;
        private CheckedComboBoxEdit StatusFilter;
        private CheckEdit cancelledOrdersCheck;
        private LabelControl patientLabel;
        private LabelControl physicianLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit codeFromTextBox;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit clientSearchEdit;

        /// <summary>
        /// Maps a ToxicologyOrderDTO property name to a function that produces the values offered
        /// in that column's filter. Dictionary.Add throws on a duplicate key, so
        /// RegisterFilterValueProviders can run only once per instance.
        /// </summary>
        private readonly Dictionary<string, Func<object[]>> filterValueProviders = new Dictionary<string, Func<object[]>>();

        /// <summary>
        /// Unlike the parameterized constructor, this one has no DesignMode check and never calls
        /// SetBillingTypeChecks; it searches with no predicate and all order and billing statuses.
        /// </summary>
        public ToxicologyOrderFilters()
        {
            InitializeComponent();
            this.searchServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ToxicologyOrderSearchServices>();

            this.InitializeSearch(null);
            this.InitializeFilters(OrderStatus.All, BillingStatus.All);
        }

        public ToxicologyOrderFilters(OrderStatus orderStatus = OrderStatus.All, BillingStatus billingStatus = BillingStatus.All,
            BillingType billingType = BillingType.All,
            Expression<Func<ToxicologyOrderDTO, bool>> orderSearchPredicate = null)
        {
            InitializeComponent();
            // Returning right after InitializeComponent keeps the designer from creating services
            // or loading data.
            if (this.DesignMode)
            {
                return;
            }

            this.searchServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ToxicologyOrderSearchServices>();

            // Search wiring comes first so the filter event handler is attached before the filter
            // lists are loaded.
            this.InitializeSearch(orderSearchPredicate);
            this.InitializeFilters(orderStatus, billingStatus);
            // Runs last, after InitializeFilters has loaded the filter controls.
            this.SetBillingTypeChecks(billingType);
        }
        /// <summary>
        /// Fills every lookup control, then registers the column value providers before the status
        /// lists are loaded with the requested initial selections.
        /// </summary>
        private void InitializeFilters(OrderStatus orderStatus = OrderStatus.All, BillingStatus billingStatus = BillingStatus.All)
        {
            this.LoadClients();
            this.LoadPhysicianGrid();
            this.LoadUnitGrid();
            this.LoadTests();
            this.LoadPatients();
            this.LoadEmployees();
            this.LoadEmployeeLookup();
            this.LoadWorksheets();
            this.RegisterFilterValueProviders();
            this.LoadOrderStatuses(orderStatus);
            this.LoadBillingStatuses(billingStatus);
            this.LoadResultFlags();
            this.LoadOrderPriorities();
            this.LoadInstruments();

            // Captions are assigned by control: UnitSearchFilter shows order date,
            // PhysicianSearchFilter collection date and ClientSearchFilter received date.
            this.UnitSearchFilter.Caption = LIS.Properties.Resources.OrderDate;
            this.PhysicianSearchFilter.Caption = LIS.Properties.Resources.CollectionDate;
            this.ClientSearchFilter.Caption = LIS.Properties.Resources.ReceivedDate;

        }
        /// <summary>
        /// Creates the paged grid source, applies the optional caller predicate through
        /// FilterClosure and resets the filter to its initial state. It then hooks up printing, row
        /// selection and the form's search and reset requests.
        /// </summary>
        private void InitializeSearch(Expression<Func<ToxicologyOrderDTO, bool>> orderSearchPredicate = null)
        {
            // The source pulls ToxicologyOrderDTO rows from searchServices, which must already be
            // assigned when this runs.
            var query = new VirtualGridDataSource<ToxicologyOrderDTO>(searchServices, null);
            query.FilterFieldRequested += this.OnFilterFieldValueNeeded;
            var orderFilter = new GridFilter<ToxicologyOrderDTO>(this, this.searchButton, this.resetButton);
            // A null predicate is passed through unchanged to FilterClosure along with the form
            // and query.
            new FilterClosure { Owner = this, Query = query, Predicate = orderSearchPredicate }.ApplyFilters(orderFilter);
            // Reset runs after the filters are applied, so the grid starts from its reset state.
            orderFilter.Reset();
            this.toxicologyOrders = orderFilter;

            // Printing from the grid editor opens the order report.
            this.gridEditor.OnPrintClick(this.ShowOrderReport);
            this.gridEditor.RowSelected += this.OnRowSelected;

            // The form's search and reset requests open the order search and clear the filters
            // respectively.
            this.SearchRequested += this.OpenOrderSearch;
            this.ResetRequested += this.ClearFilters;
        }

        private void OnFilterFieldValueNeeded(object sender, FilterFieldEventArgs e)
        {
            // A field with no registered provider leaves e.Values as it was, so only the six
            // registered columns get value lists from here.
            if (this.filterValueProviders.ContainsKey(e.FieldName))
            {
                e.Values = this.filterValueProviders[e.FieldName]();
            }
        }

        private void RegisterFilterValueProviders()
        {
            // Keys come from property lambdas rather than literals, so they follow the DTO's
            // property names. Client and bill-type names are queried from services on each
            // request; the other four lists come from DelegateCache.
            this.filterValueProviders.Add(TypeUtils.GetPropertyName<ToxicologyOrderDTO, BillingType>(x => x.BillTo), this.GetBillTypeNames);
            this.filterValueProviders.Add(TypeUtils.GetPropertyName<ToxicologyOrderDTO, BillingStatus>(x => x.OrderBillingStatus), DelegateCache.Instance.GetBillingStatuses);
            this.filterValueProviders.Add(TypeUtils.GetPropertyName<ToxicologyOrderDTO, OrderRequisitionStatus>(x => x.OrderStatusJob), DelegateCache.Instance.GetOrderRequisitionStatuses);
            this.filterValueProviders.Add(TypeUtils.GetPropertyName<ToxicologyOrderDTO, OrderStatus>(x => x.Status), DelegateCache.Instance.GetOrderStatuses);
            this.filterValueProviders.Add(TypeUtils.GetPropertyName<ToxicologyOrderDTO, string>(x => x.PatientGender), DelegateCache.Instance.GetGenders);
            this.filterValueProviders.Add(TypeUtils.GetPropertyName<ToxicologyOrderDTO, string>(x => x.Client), this.GetClientNames);
        }

        /// <summary>
        /// Opens a ClientServices instance for each call and disposes it on return. All client
        /// names are sorted with the default string comparer and boxed to objects. For clients
        /// "Beta" and "Alpha" the result is ["Alpha", "Beta"]; duplicate names are kept.
        /// </summary>
        private object[] GetClientNames()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientServices>())
            {
                return service.GetAll().Select(item => item.Name).OrderBy(item => item).ToList().Cast<object>().ToArray();
            }
        }

        /// <summary>
        /// Returns a leading null followed by the sorted bill type names. With bill types "Self"
        /// and "Insurance" the result is [null, "Insurance", "Self"]; with none it is [null].
        /// </summary>
        private object[] GetBillTypeNames()
        {
            using (var billingTypeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            {
                // The null is added before the sorted names, so it always stays first regardless
                // of the sort.
                var filterValues = new List<object> {null};
                filterValues.AddRange(billingTypeService.GetAll().Select(item => item.Name).OrderBy(item => item).ToList().Cast<object>());
                return filterValues.ToArray();
            }
        }
    }
}
