/*
 * Provides a WinForms grid form for searching billing orders read from vwBillingOrders, with
 * filter controls for dates, physicians, clients, statuses and billing types. Each constructor
 * builds the controls, stops early in design mode, stores an optional extra filter expression and
 * access mode, then calls InitializeSearch. InitializeSearch creates the billing order service,
 * binds the grid through BindBillingOrderGrid and fills the lookup panels and status combos.
 * BindBillingOrderGrid reads the stored filter, so the constructors must set it before calling
 * InitializeSearch. Helpers format the patient date-of-birth column for Excel export, clean text
 * with a regular expression, collect checked billing types and build a test-based order filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Export.Xl;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	[AreaAttribute(typeof(ResourceEntry46))]
	internal partial class BillingOrderExporter : GridForm
	{
		/// <summary>
		/// Twelve-hour clock with an AM/PM designator, so 14:05 renders as "02:05 PM" after the
		/// date part.
		/// </summary>
		private const string DateTimeFormat = "MM/dd/yyyy hh:mm tt";
		private const string DateFormat = "MM/dd/yyyy";

		/// <summary>
		/// Null until InitializeSearch assigns it, and every grid query goes through it.
		/// </summary>
		private BillingOrderService billingOrderService;
		/// <summary>
		/// Readonly, so only a constructor can set it; null means the grid shows the service's
		/// search query unfiltered.
		/// </summary>
		private readonly Expression<Func<vwBillingOrders, bool>> orderFilter;
		/// <summary>
		/// Only the parameterless constructor creates this dictionary; the other constructors leave
		/// it null.
		/// </summary>
		private Dictionary<string, string> diagnosisDescriptions;

		/// <summary>
		/// Names of command bar items, kept as constants so items can be looked up by name.
		/// </summary>
		private const string BarButtonPrintLabel = "barButtonItemPrintLabel";
		private const string BarButtonEdit = "barButtonItemEdit";
		private const string BarSubItemMoreOptions = "barSubItemMoreOptions";
		private const string BarItemTransactions = "BarItemTransactions";
		private const string BarSubItemAdditionalFee = "barSubItemAdditionalFee";
		private const string BarItemAddAdditionalFee = "barItemAddAdditionalFee";
		private const string BarItemEditAdditionalFee = "barItemEditAdditionalFee";
		private const string BarSubItemTravelFee = "barSubItemTravelFee";
		private const string BarItemAddTravelFee = "barItemAddTravelFee";
		private const string BarItemEditTravelFee = "barItemEditTravelFee";
		private const string BarItemCreateInvoice = "barItemCreateInvoice";
		private const string BarItemPatientAccount = "barItemPatientAccount";
		private const string BarItemClientAccount = "barItemClientAccount";
		private const string BarItemCharge = "barItemCharge";
		private const string BarItemNoCharge = "barItemNoCharge";
		private const string BarItemCancelNoCharge = "barItemCancelNoCharge";
		private const string BarItemUpdateBillingInfo = "barItemUpdateBillingInfo";
		private const string BarItemComments = "barItemComments";
		private const string BarItemExportExcel = "barItemExportExcel";
		private const string BarItemCancelExportBilling = "barItemCancelExportBilling";
		private const string BarItemEditPatient = "barItemEditPatient";
		private const string BarItemBlockPatient = "barItemBlockPatient";
		private const string BarItemResultInquiry = "barItemResultInquiry";
		private const string BarItemStandingOrders = "barItemStandingOrders";
		private const string BarItemDocuments = "barItemDocuments";
		private const string BarItemCases = "barItemCases";
		private const string BarItemTags = "barItemTags";
		private const string BarItemAudit = "barItemAudit";
		private const string BarUpdatePrimaryPhysician = "barUpdatePrimaryPhysician";
		private const string BarItemDone = "barItemDone";
		private const string BarItemNewSearch = "barItemNewSearch";
		private const string BarItemExportResultTest = "barItemExportResultTest";
		private const string BarItemExportBillingTest = "barItemExportBillingTest";
		private const string BarItemReExportBillingTest = "barItemReExportBillingTest";
		private const string BarCheckEligibility = "barCheckEligibility";
		private const string BarButtonForceReset = "barButtonForceReset";
		private const string BarButtonResetBackgroundTask = "barButtonResetBackgroundtask";

		private IContainer components;
		private OpenFileDialog openFileDialog;
		private DateRangeSelector orderDateEdit;
		private LayoutControl layoutControl;
		protected LookupPanel PhysicianSource;
		protected RelationSelector BillingGrid;
		protected LookupPanel DateFilter;
		protected LookupPanel ClientSource;
		protected RelationSelector LocationFilter;
		private LayoutControlGroup layoutGroup;
		private PanelControl filterPanel;
		private DateRangeSelector providerLookup;
		private DateRangeSelector collectionDateEdit;
		private LabelControl labelBillingStatus;
		private CheckedComboBoxEdit billingStatusBox;
		private LabelControl labelTestType;
		private CheckedComboBoxEdit orderStatusBox;
		private LabelControl labelBillingType;
		private CheckedComboBoxEdit billingStatusCombo;
		private CheckedComboBoxEdit resultFlagsBox;
		private CheckEdit filterToggle1;
		private CheckEdit chargeCheck;
		private CheckEdit billingTypeThirdCheck;
		private CheckEdit billingTypeSecondCheck;
		private CheckEdit billingTypeFirstCheck;
		private LabelControl labelDateRange;
		private GroupControl searchGroup;
		private GroupControl resultsGroup;
		private LookupPanel billTypeSource;
		private LayoutControlItem searchItem;
		private LookupPanel notesFilter;
		private LayoutControlItem gridItem;
		private LayoutControlItem filterItem;
		private LayoutControlItem dateRangeItem;
		private LayoutControlItem statusItem;
		/// <summary>
		/// Stays FullAccess unless the constructor that takes an access mode overwrites it.
		/// </summary>
		private readonly PermissionFlags2 accessFlags = PermissionFlags2.FullAccess;

		public BillingOrderExporter()
		{
			InitializeComponent();
			// In design mode, construction stops after the controls exist, so no services or data
			// are loaded.
			if (DesignMode) return;
			diagnosisDescriptions = new Dictionary<string, string>();
			InitializeSearch(OrderStatus.All, BillingStatus.All);
		}

		public BillingOrderExporter(Expression<Func<vwBillingOrders, bool>> expression = null)
		{
			InitializeComponent();
			if (DesignMode) return;
			// Must be set before InitializeSearch, because BindBillingOrderGrid reads it to build
			// the grid query.
			orderFilter = expression;
			InitializeSearch(OrderStatus.All, BillingStatus.All);
		}

		public BillingOrderExporter(
			OrderStatus defaultOrderStatus = OrderStatus.All,
			BillingStatus defaultBillingStatus = BillingStatus.All,
			BillingType billingType = BillingType.All,
			Expression<Func<vwBillingOrders, bool>> expression = null,
			PermissionFlags2 accessMode = PermissionFlags2.FullAccess)
		{
			InitializeComponent();
			if (DesignMode) return;
			// Both fields are assigned before InitializeSearch runs, so the grid binding sees
			// them.
			accessFlags = accessMode;
			orderFilter = expression;
			InitializeSearch(defaultOrderStatus, defaultBillingStatus);
			// Runs after InitializeSearch, so the checkboxes are set on controls that have already
			// been loaded.
			SetBillingTypeChecks(billingType);
		}

		#region Initialize Dependencies

		/// <summary>
		/// Populates and configures dependent GUI elements
		/// </summary>
		private void InitializeSearch(OrderStatus colStatusSelectedValue = OrderStatus.All,
		                              BillingStatus colBillingStatus = BillingStatus.All)
		{
			// Has to come first, because BindBillingOrderGrid and the lookup loaders below call
			// into this service.
			billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
			reportGrid.ShowFilterRow = true;
			BindBillingOrderGrid();
			SetupClientLoading();
			LoadPhysicians();
			LoadUnits();
			RefreshOrderList();
			LoadPatients();
			LoadBillTypes();
			LoadPayers();
			// The constructor's default statuses become the initial selections in the order and
			// billing status combos.
			FillOrderStatusItems(colStatusSelectedValue);
			FillBillingStatusItems(colBillingStatus);
			FillResultFlagItems();
			FillTestTypeItems(TestType.All);
			commandBar.Permissions = CommentPermissions.Export;
			// Resetting from the command bar clears the search filters through ClearFilters.
			commandBar.ResetClicked += ClearFilters;

			// Text
			orderDateEdit.Caption = LIS.Properties.Resources.OrderDate;
			collectionDateEdit.Caption = LIS.Properties.Resources.CollectionDate;
			providerLookup.Caption = LIS.Properties.Resources.ReceivedDate;
		}

		private void BindBillingOrderGrid()
		{
			var configurator = new ColumnConfigurator();
			configurator.Owner = this;

			IQueryable<vwBillingOrders> billingOrdersQuery;
			// Where on the IQueryable composes the constructor's expression into the query rather
			// than filtering loaded rows.
			if (orderFilter == null)
			{
				billingOrdersQuery = billingOrderService.GetBillingOrderSearch();
			}
			else
			{
				billingOrdersQuery = billingOrderService.GetBillingOrderSearch().Where(orderFilter);
			}
			configurator.Query = billingOrdersQuery;

			// Loads the grid with vwBillingOrders rows shown as BillingOrderSearchDTO, using the
			// configurator's query and editor setup.
			LoadGrid<vwBillingOrders, BillingOrderSearchDTO>(DelegateCache.Instance.IdentityQuery,
			                                                 configurator.ConfigureEditor,
			                                                 null,
			                                                 false,
			                                                 true);
			Content.Reload();
			// Automatic refresh is turned off; the grid instead reports data changes to
			// GenerateOrderReport and print requests to OnSearchRefreshed.
			reportGrid.AutoRefresh = false;
			reportGrid.AddDataChangedCallback(new Action<Dictionary<string, object>>(GenerateOrderReport));
			reportGrid.PrintRequested += OnSearchRefreshed;
			reportGrid.MainGridView.CustomDrawRowIndicator += DrawRowIndicator;
			// Events are suppressed after the handlers are attached, and toolbar items are hidden.
			reportGrid.SuppressEvents = true;
			reportGrid.HideToolbarItems();
			commandBar.PartialCancelRequested += ShowOrderSearch;
			ValidateSelectedOrders();
		}

		#endregion

		/// <summary>
		/// Compares the column path against the PatientDoB property path; any other column gets
		/// null, and only the date-of-birth column gets a left-aligned, wrapping MM/dd/yyyy date
		/// format.
		/// </summary>
		private static XlCellFormatting CreatePatientDobFormat(string value)
		{
			if (ExpressionHelper.GetExpressionPath<BillingOrderSearchDTO, DateTime?>(order => order.PatientDoB) != value) return null;
			return new XlCellFormatting
			{
				Font = new XlFont {Name = "Calibri", SchemeStyle = XlFontSchemeStyles.None},
				Alignment = new XlCellAlignment {HorizontalAlignment = XlHorizontalAlignment.Left, WrapText = true},
				IsDateTimeFormatString = true,
				NetFormatString = "MM/dd/yyyy"
			};
		}

		/// <summary>
		/// Null or empty input yields string.Empty rather than null; other text has every match of
		/// a resource-stored pattern replaced with a resource-stored replacement.
		/// </summary>
		private string CleanText(string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				return Regex.Replace(value, ResourceStrings.GetString2(275423), ResourceStrings.GetString2(275480));
			}
			return string.Empty;
		}

		/// <summary>
		/// Reads the three checkboxes in a fixed order, so with the first and third checked the
		/// result is Client, Insurance; with none checked it is an empty list.
		/// </summary>
		private IEnumerable<BillingType> GetSelectedBillingTypes(CheckEdit checkEdit)
		{
			var billingTypes = new List<BillingType>();
			if (billingTypeFirstCheck.Checked)
			{
				billingTypes.Add(BillingType.Client);
			}
			if (billingTypeSecondCheck.Checked)
			{
				billingTypes.Add(BillingType.Patient);
			}
			if (billingTypeThirdCheck.Checked)
			{
				billingTypes.Add(BillingType.Insurance);
			}
			return billingTypes;
		}

		/// <summary>
		/// Returns null when no tests are selected, so callers apply no test filter.
		/// </summary>
		private Expression<Func<vwBillingOrders, bool>> BuildTestFilterExpression()
		{
			if (!DateFilter.SelectedIdsView.Any())
			{
				return null;
			}

			// Maps each selected test record's id to its test status, and the service turns that
			// map into a query of matching order ids.
			var testStatuses = DateFilter.SelectedRecords
			                             .Cast<TestItem>()
			                             .ToDictionary(DelegateCache.Instance.GetRecordId, DelegateCache.Instance.GetTestStatus);
			var orderIdQuery = billingOrderService.GetOrderTestToFilter(testStatuses);
			// The order id query is captured in the closure, so it is only evaluated when the
			// returned expression is applied to an order query.
			return order => orderIdQuery.Contains(order.Id);
		}
	}
}
