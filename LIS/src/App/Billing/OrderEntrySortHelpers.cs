/*
 * Lists standing orders in a report grid and sets up lookup panels for clients, physicians, units,
 * procedure codes and patients, plus a checked box of frequency names. The constructor stores an
 * optional predicate, builds the controls and wires the command bar. Outside design mode it then
 * resolves the provider service and runs SetupForm, which loads the grid before filling the
 * frequency box and the lookups. The edit button opens an audit view for the ids of the selected
 * orders. Print requests from the grid and partial-cancel requests from the command bar both
 * re-run ValidateSelection.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Express.AccessDbRelation.Physicians;
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
namespace App.Billing
{
    [Area(typeof(ResourceEntry18))]
    internal partial class OrderEntrySortHelpers : GridForm
    {
        /// <summary>
        /// Month/day/year patterns; the first adds a 12-hour clock hour, minutes and an AM/PM
        /// designator.
        /// </summary>
        private const string DateTimeFormat = "MM/dd/yyyy hh:mm tt";
        private const string DateFormat = "MM/dd/yyyy";

        /// <summary>
        /// Assigned only when the form is not in design mode, and LoadStandingOrders dereferences
        /// it, so SetupForm must run after this is set.
        /// </summary>
        private readonly IProviderService providerService;
        private readonly Expression<Func<StandingOrder, bool>> filter;
        private readonly bool showAllOrders;

        /// <summary>
        /// Recreated through providerService every time LoadStandingOrders runs.
        /// </summary>
        private StandingOrderService standingOrderService;
        private SelectPatientForm bindingHelper;

        /// <summary>
        /// Bar item names kept as string constants.
        /// </summary>
        private const string EditItemName = "barButtonItemEdit";
        private const string FrequencyItemName = "barButtonItemFrequency";
        private const string MoreOptionsItemName = "barSubItemMoreOptions";
        private const string DocumentsItemName = "barItemDocuments";
        private const string CasesItemName = "barItemCases";
        private const string DoneItemName = "barItemDone";
        private const string NewSearchItemName = "barItemNewSearch";
        private const string AuditsItemName = "barItemAudits";

        private System.ComponentModel.IContainer components;
        private OpenFileDialog openFileDialog;
        private LabelControl label;
        private CheckedComboBoxEdit checkedFrequencyBox;
        private DateRangeSelector filterPanel;
        private RadioGroup frequencyRadioGroup;
        private LayoutControl layoutControl;
        protected LookupPanel deliveryFilter;
        protected LookupPanel customerFilter;
        protected LookupPanel procedureCodesList;
        protected LookupPanel accountFilter;
        protected RelationSelector dateFilter;
        private LayoutControlGroup rootGroup;
        private LayoutControlItem editItem;
        private LayoutControlItem frequencyItem;
        private LayoutControlItem documentsItem;
        private LayoutControlItem casesItem;
        private LayoutControlItem auditsItem;
        private EmptySpaceItem spacerItem;
        private PanelControl buttonPanel;

        /// <summary>
        /// Three resource strings, added to checkedFrequencyBox in this order by
        /// PopulateFrequencyItems, so list position follows this order.
        /// </summary>
        private readonly List<string> frequencyNames = new List<string>() {
            ResourceStrings.GetString2(167854), ResourceStrings.GetString2(167865), ResourceStrings.GetString2(167878)
        };

        #region Constructor

        /// <summary>
        /// Chains with a null predicate and false, so a form built this way lists every standing
        /// order.
        /// </summary>
        public OrderEntrySortHelpers() : this(null, false)
        {
        }

        /// <summary>
        /// Assigns filter and showAllOrders before SetupForm and LoadStandingOrders execute, so the
        /// first load applies the predicate; a null predicate lists every standing order.
        /// </summary>
        public OrderEntrySortHelpers(Expression<Func<StandingOrder, bool>> predicate = null, bool isShowing = false)
        {
            filter = predicate;
            showAllOrders = isShowing;

            InitializeComponent();

            // Export permission and the reset handler are set before any data is loaded, so they
            // also apply in the designer.
            commandBar.Permissions = CommentPermissions.Export;
            commandBar.ResetClicked += new CloseHandler(ClearFilters);
            filterPanel.Caption = ResourceStrings.GetString2(185823);
            // Automatic refresh is off, and LoadStandingOrders reloads the content explicitly with
            // Content.Reload.
            reportGrid.AutoRefresh = false;

            // The designer stops here, so providerService stays null and no data or lookups are
            // loaded.
            if (DesignMode) return;

            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();

            SetupForm();
        }

        /// <summary>
        /// The grid loads first, then the frequency items, then each lookup panel; none of the
        /// shown loaders reads another's result.
        /// </summary>
        private void SetupForm()
        {
            LoadStandingOrders();
            PopulateFrequencyItems();
            LoadInsurances();
            LoadPhysicians();
            LoadUnits();
            LoadProcedureCodes();
            LoadPatients();
        }

        private void PopulateFrequencyItems()
        {
            // Upper casing applies to text typed into the editor, not to the item captions added
            // below.
            checkedFrequencyBox.Properties.CharacterCasing = CharacterCasing.Upper;

            frequencyNames.ForEach(s => checkedFrequencyBox.Properties.Items.Add(new CheckedListBoxItem(s)));
        }


        /// <summary>
        /// Opens the audit view for the selected orders behind a splash screen that locks the
        /// parent form.
        /// </summary>
        private void OnEditItemClick(object sender, ItemClickEventArgs e)
        {
            // The selection is materialized once, so Any and the id projection below do not each
            // enumerate GetSelectedOrders.
            var standingOrders = GetSelectedOrders().ToList();

            // With nothing selected the method returns before any splash is shown.
            if (!standingOrders.Any()) return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var dialog = new StandingOrderAuditView(standingOrders.Select(stO => stO.Id).ToList()))
            {
                // The splash covers only the construction of the audit view and is closed before
                // the modal dialog appears; the using block disposes the dialog once it is closed.
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }
        }

        /// <summary>
        /// Maps the radio group position to a status, e.g. index 1 gives Discontinued; any index
        /// outside 0 to 2, including -1 when no item is selected, gives None.
        /// </summary>
        private StandingOrderStatus GetSelectedStatus(RadioGroup rgSelectStatus)
        {
            switch (rgSelectStatus.SelectedIndex)
            {
                case 0:
                    return StandingOrderStatus.Active;
                case 1:
                    return StandingOrderStatus.Discontinued;
                case 2:
                    return StandingOrderStatus.Completed;
                default:
                    return StandingOrderStatus.None;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Builds the service, narrows its entities by the constructor predicate when one was
        /// given, and hands them to the grid through a FilterClosure.
        /// </summary>
        private void LoadStandingOrders()
        {
            standingOrderService = providerService.Create<StandingOrderService>();

            var standingOrders = (this.filter == null)
            ?
               standingOrderService.GetAllEntities()
            :
               standingOrderService.GetAllEntities().Where(this.filter);

            // The closure holds the form and the possibly filtered set, and its ApplyFilters is
            // passed to LoadGrid as the filtering callback.
            var filterClosure = new FilterClosure { Owner = this, StandingOrders = standingOrders };
            this.LoadGrid<StandingOrder, StandingOrderDTO>(SortDelegates.Instance.PassThroughOrders, filterClosure.ApplyFilters, null, false, true);

            Content.Reload();
            // Passes two resource-string item names to ApplyItemAvailability with the flag true,
            // and turns on the grid's filter row.
            reportGrid.ApplyItemAvailability(true, new[] { ResourceStrings.GetString2(162462), ResourceStrings.GetString2(162485) });
            reportGrid.ShowFilterRow = true;
            reportGrid.HideToolbarItems();
            // Print requests and partial-cancel requests are both routed back to
            // ValidateSelection.
            reportGrid.PrintRequested += OnDataChanged;

            commandBar.PartialCancelRequested += OnRefreshRequested;

            // Runs once after the handlers are attached, so the initial selection state is checked
            // before any event fires.
            ValidateSelection();
        }

        private void LoadProcedureCodes()
        {
            // Each SetSource-based lookup starts from a relation whose ListIds is an empty list.
            var relation = new ActiveOrderEntryQuery { ListIds = new List<int>() };

            // SetSource receives the relation, a caption and a sort delegate, and Configure is
            // called on its return value with a second delegate.
            procedureCodesList.SetSource<TestItem, TestDetailsForm>(relation, ResourceStrings.GetString2(18281), SortDelegates.Instance.ApplyAscendingSort)
                .Configure<TestItem>(SortDelegates.Instance.ChainCodeThenName);

            procedureCodesList.RefreshLayout();
            procedureCodesList.Enabled = true;
            // The required mark and check panel are hidden on every lookup panel set up in this
            // form.
            procedureCodesList.ShowRequiredMark = false;
            procedureCodesList.ShowCheckPanel = false;
        }

        private void LoadInsurances()
        {
            var relation = new ClientRelation { ListIds = new List<int>() };

            accountFilter.SetSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), SortDelegates.Instance.ApplyOrderItemSort)
                .Configure<ClientSummary>(SortDelegates.Instance.ChainOrderItemCodeThenName);

            accountFilter.RefreshLayout();
            accountFilter.ShowCheckPanel = false;
            accountFilter.ShowRequiredMark = false;
        }

        private void LoadPatients()
        {
            // Patients are bound through BindLoader with an empty id sequence instead of a
            // relation object, then initialized with an ordering delegate.
            dateFilter.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), SortDelegates.Instance.ApplyPatientSort)
                .InitializeData<PatientDTO, PatientModel2>(SortDelegates.Instance.BuildPatientOrdering);

            // ToggleCustomization is called once here, and the panel's check box and warning are
            // hidden.
            dateFilter.ToggleCustomization();
            dateFilter.CheckPanelVisible = false;
            dateFilter.WarningVisible = false;
        }

        private void LoadUnits()
        {
            var relation = new UnitRelation { ListIds = new List<int>() };

            customerFilter.SetSource<UnitDTO, UnitEditForm>(relation, ResourceStrings.GetString2(162451), SortDelegates.Instance.SortUnitsByCode)
                .Configure<UnitDTO>(SortDelegates.Instance.ApplyUnitCodeSort);

            customerFilter.RefreshLayout();
            customerFilter.Enabled = true;
            customerFilter.ShowRequiredMark = false;
            customerFilter.ShowCheckPanel = false;
        }

        private void LoadPhysicians()
        {
            // Physicians come from a relation type in the Access-database namespace and are paired
            // with ContactFilterBuilder as the form type.
            var relation = new PhysicianAccessDbRelation { ListIds = new List<int>() };

            deliveryFilter.SetSource<PhysicianDTO, ContactFilterBuilder>(relation, ResourceStrings.GetString2(150042), SortDelegates.Instance.ApplyPhysicianSort)
                .Configure<PhysicianDTO>(SortDelegates.Instance.BuildPhysicianNameFilter);

            deliveryFilter.RefreshLayout();
            deliveryFilter.Enabled = true;
            deliveryFilter.ShowRequiredMark = false;
            deliveryFilter.ShowCheckPanel = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Resets the report and revalidates the selection before the viewer is shown and then
        /// hidden, both with a null argument.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            reportGrid.ResetReport();
            ValidateSelection();
            reportGrid.ShowViewer(null);
            reportGrid.HideViewer(null);
        }

        /// <summary>
        /// Ignores the selected-rows arguments and only revalidates the selection.
        /// </summary>
        private void OnDataChanged(object sender, SelectedRowsEventArgs e) => ValidateSelection();
        #endregion
    }
}
