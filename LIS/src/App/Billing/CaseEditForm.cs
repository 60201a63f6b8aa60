/*
 * Sets up a window that lists cases in a grid and lets the user edit them. When not in the
 * designer, it creates the case, client, employee and category services and wires the toolbar
 * buttons. It then loads the valid cases for the current user id into the grid, narrowed by an
 * optional predicate from the constructor, and fills the status, priority and filter choices. Tabs
 * follow window activation. A filter routine turns the chosen radio option into a filter string on
 * the grid's Status column. A nested helper supplies delegates that are built on first use and
 * then cached.
 */
namespace App.Billing {
    using DevExpress.Data.Filtering;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraTab;
    using LIS.Express.Controls;
    using LIS.Express.Controls.AdvancedTextEdit;
    using LIS.Express.Controls.Button;
    using LIS.Express.Forms.CustomerServices.Cases.Enums;
    using LIS.Express.Forms.CustomerServices.Cases.Tabs;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Common.Cases;
    using MIVITIX.Core.BusinessLogic.Services.LabManagement;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
    using MIVITIX.Core.DataTransferObjects.Common.Cases;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.Shared.Constants;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class CaseEditForm : GridForm {
        /// <summary>
        /// Optional predicate added to the query in LoadCases; null leaves the service result
        /// unfiltered.
        /// </summary>
        private Expression<Func<Case, bool>> caseFilter;
        /// <summary>
        /// The four services are created in InitializeServices and must exist before LoadCases and
        /// the Load* calls read them.
        /// </summary>
        private CaseService caseService;
        private ClientService clientService;
        private EmployeeService employeeService;
        private CaseCategoryService caseCategoryService;
        private CaseDTO caseDto;
        private List<InternalCommentDTO> internalComments;
        private CaseDTO editedCase;
        private CasesAdditionalInfoTab additionalInfoTab;
        private CaseCommentsTab commentsTab;
        private System.ComponentModel.IContainer components;
        private XtraTabControl tabControl;
        private XtraTabPage additionalInfoPage;
        private XtraTabPage commentsPage;
        private XtraTabPage additionalInfoPage2;
        private LookUpEdit clientLookup;
        private AdvancedTextEdit codeTextEdit;
        private SearchLookUpControl clientLookup2;
        private LabeledStatusBox valueLabelOne;
        private SearchLookUpControl categoryLookup;
        private LabeledStatusBox valueLabelTwo;
        private SearchLookUpControl assigneeLookup;
        private LabeledStatusBox valueLabelThree;
        private AdvancedTextEdit detailEditOne;
        private LabeledStatusBox detailLabelOne;
        private ComboBoxEdit priorityCombo;
        private LabeledStatusBox priorityLabel;
        private ComboBoxEdit primaryComboBox;
        private LabeledStatusBox statusLabel;
        private AdvancedTextEdit detailEditTwo;
        private LabeledStatusBox detailLabelTwo;
        private LabeledStatusBox detailLabelThree;
        private AdvancedTextEdit detailEditThree;
        private LabeledStatusBox detailLabelFour;
        private AdvancedTextEdit detailEditFour;
        private CheckEdit holdResultCheck;
        private CheckEdit holdBillingCheck;
        private LabeledStatusBox detailLabelFive;
        private LabeledStatusBox detailLabelSix;
        private LabeledStatusBox detailLabelSeven;
        private PanelControl buttonPanel;
        private ExpressQuantityButton patientButton;
        private ExpressQuantityButton lotButton;
        private ExpressQuantityButton controlsButton;
        private ExpressQuantityButton attachmentButton;
        private ExpressQuantityButton findEditButton;
        private ExpressQuantityButton quantityButton06;
        private ExpressQuantityButton quantityButton07;
        private ExpressQuantityButton quantityButton08;
        private ExpressQuantityButton findEditOrderButton;
        private ExpressQuantityButton quantityButton10;
        private ExpressQuantityButton destinationButton;
        private ExpressQuantityButton quantityButton12;
        private ExpressQuantityButton physicianButton;
        /// <summary>
        /// Its selected index picks the branch in ApplyStatusFilter; its items are filled from
        /// CaseFilterEnum.
        /// </summary>
        private RadioGroup filterGroup;
        private SimpleButton closeButton;
        private ExpressCommentPanel commentPanel;

        /// <summary>
        /// The DesignMode check returns right after the controls are built, so the designer never
        /// creates services or queries cases.
        /// </summary>
        public CaseEditForm() {
            InitializeComponent();
            if (DesignMode) {
                return;
            }
            Initialize();
        }

        /// <summary>
        /// Works like the parameterless constructor but passes the predicate on; passing null gives
        /// the same result as the parameterless constructor.
        /// </summary>
        public CaseEditForm(Expression<Func<Case, bool>> filter) {
            InitializeComponent();
            if (DesignMode) {
                return;
            }
            Initialize(filter);
        }

        /// <summary>
        /// Order matters here: caseFilter is stored and the services are created before LoadCases
        /// reads them.
        /// </summary>
        private void Initialize(Expression<Func<Case, bool>> filter = null) {
            caseFilter = filter;
            InitializeServices();
            ConfigureButtons();
            LoadCases();
            InitializeStatusItems();
            InitializePriorityItems();
            InitializeFilterOptions();
            LoadClients();
            LoadEmployees();
            LoadCaseCategories();
            // Tab availability follows window focus: EnableTabs runs when the window is activated
            // and DisableTabs when it is deactivated; page switches go to OnTabPageChanged.
            Activated += EnableTabs;
            Deactivate += DisableTabs;
            tabControl.SelectedPageChanged += OnTabPageChanged;
        }

        /// <summary>
        /// Each of the thirteen quantity buttons gets an icon in the first block and a click action
        /// in the second.
        /// </summary>
        private void ConfigureButtons() {
            patientButton.ButtonImage = LIS.Properties.Resources.Patient_img16;
            destinationButton.ButtonImage = LIS.Properties.Resources.Destination_img16;
            findEditOrderButton.ButtonImage = LIS.Properties.Resources.findEditOrder_img91;
            quantityButton06.ButtonImage = LIS.Properties.Resources.TransactionsImg;
            attachmentButton.ButtonImage = LIS.Properties.Resources.Attachment;
            quantityButton10.ButtonImage = LIS.Properties.Resources.Test_img16;
            quantityButton08.ButtonImage = LIS.Properties.Resources.New_Standing_Order_16;
            quantityButton07.ButtonImage = LIS.Properties.Resources.New_Requisition_16;
            physicianButton.ButtonImage = LIS.Properties.Resources.Physician_icon_16;
            quantityButton12.ButtonImage = LIS.Properties.Resources.Sales_person_16;
            controlsButton.ButtonImage = LIS.Properties.Resources.Controls_16;
            lotButton.ButtonImage = LIS.Properties.Resources.Lot_16;
            findEditButton.ButtonImage = LIS.Properties.Resources.Find_and_Edit;
            // The anonymous delegates ignore the event arguments and call a parameterless action;
            // because no reference to them is kept, they cannot be detached later.
            findEditOrderButton._buttonClickedEvent += delegate { AddAllOrderSimilarPatients(); };
            quantityButton07._buttonClickedEvent += delegate { InvokeTransferSelected(); };
            patientButton._buttonClickedEvent += delegate { PickPatients(); };
            quantityButton08._buttonClickedEvent += delegate { InvokeOutboxLog(); };
            attachmentButton._buttonClickedEvent += delegate { AddAllPatientSamples(); };
            quantityButton06._buttonClickedEvent += delegate { UpdateHoldUnselectedCount(); };
            findEditButton._buttonClickedEvent += delegate { UpdateHoldSelectedCount(); };
            physicianButton._buttonClickedEvent += delegate { PickPhysiciansForQCLot(); };
            quantityButton12._buttonClickedEvent += delegate { InvokeSalesmanPicker(); };
            destinationButton._buttonClickedEvent += delegate { AddAllDestinationsToOrders(); };
            quantityButton10._buttonClickedEvent += delegate { TestsUpdate(); };
            controlsButton._buttonClickedEvent += delegate { PickQCControlsForQCLot(); };
            lotButton._buttonClickedEvent += delegate { PickQCLotsForQCControl(); };
        }

        /// <summary>
        /// All four services come from the same provider service registered in the global
        /// configuration.
        /// </summary>
        private void InitializeServices() {
            caseService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CaseService>();
            clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();
            employeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeService>();
            caseCategoryService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CaseCategoryService>();
        }

        /// <summary>
        /// Builds the case query and hands it to the grid: the closure carries the form and the
        /// query into ConfigureCaseBindings, which is passed to LoadGrid as the
        /// editor-configuration callback.
        /// </summary>
        private void LoadCases() {
            var closure = new BindingClosure();
            closure.Owner = this;
            var userId = UserAuthenticator.CurrentUserId;
            // Where takes an Expression, so it composes onto the service's IQueryable: the
            // predicate becomes part of the query as an expression tree instead of running
            // afterwards on loaded objects.
            closure.cases = caseFilter == null ? 
                caseService.GetAllValidEntities(userId) : caseService.GetAllValidEntities(userId)
                .Where(caseFilter);
            EnumProcessingHelper.RegisterEnum(typeof(CaseStatus));
            // The sort argument is the identity function, so the grid keeps the query's own order.
            // The delegate is created on the first load and kept in a static field of
            // SortDelegateCache for later loads.
            this.LoadGrid<Case, MIVITIX.Core.DataTransferObjects.Common.Cases.CaseDTO>(
                SortDelegateCache.CaseQueryPassthrough ?? 
                (SortDelegateCache.CaseQueryPassthrough = new Func<IQueryable<Case>, IQueryable<Case>>(
                    SortDelegateCache.Instance.IdentityCases)),
                new Action<EntityEditor<Case, MIVITIX.Core.DataTransferObjects.Common.Cases.CaseDTO>>(
                    closure.ConfigureCaseBindings),
                null, false, true);
            // Resets the filter choice to the first option once the grid is loaded.
            filterGroup.SelectedIndex = 0;
            reportGrid.ShowFooter = false;
            // A grid refresh request is forwarded to OnRefreshRequested with the grid as sender
            // and empty event args.
            reportGrid.RefreshRequested += () => OnRefreshRequested(reportGrid, EventArgs.Empty);
            // Registers PrintCaseReport to run when the grid's data changes.
            reportGrid.AddDataChangedCallback(PrintCaseReport);
        }

        private void InitializeFilterOptions() {
            // One radio item is added per CaseFilterEnum value, labelled through
            // EnumToDisplayString. The converter is cached the same way as the sort delegate.
            filterGroup
                .Properties.AddEnum(typeof(CaseFilterEnum), SortDelegateCache.ObjectToStringConverter ?? (SortDelegateCache.ObjectToStringConverter = new Converter<object, string>(SortDelegateCache.Instance.EnumToDisplayString)));
            filterGroup.SelectedIndex = 0;
        }

        /// <summary>
        /// Turns the selected radio option into a filter string for the Status column. The column
        /// is located by the property path of CaseDTO.Status, so renaming that property keeps the
        /// lookup in step.
        /// </summary>
        private void ApplyStatusFilter(object sender, EventArgs e) {
            var grid = reportGrid.MainGridView;
            var statusPath = ExpressionHelper
                .GetExpressionPath<CaseDTO, CaseStatus>(c => c.Status);
            var column = grid.Columns[
                statusPath];
            var userId = UserAuthenticator.CurrentUserId;
            string filter;
            // Index 0 and index 1 share one format template and differ only in the status value.
            // For example, index 1 formats with the status path, the CaseStatus full type name and
            // Closed. Index 2 uses only the user id. Index 3 combines Open with the user id.
            switch (filterGroup.SelectedIndex) {
            case 0:
                filter = string.Format(
                    ResourceStrings.GetString2(146263),
                    statusPath, typeof(CaseStatus).FullName, CaseStatus.Open);
                break;
            case 1:
                filter = string.Format(
                    ResourceStrings.GetString2(146263), statusPath,
                    typeof(CaseStatus).FullName, CaseStatus.Closed);
                break;
            case 2:
                filter = string.Format(
                    ResourceStrings.GetString2(146310), userId);
                break;
            case 3:
                filter = string.Format(
                    ResourceStrings.GetString2(146347),
                    statusPath, typeof(CaseStatus).FullName, CaseStatus.Open, userId);
                break;
            // Any index outside 0 to 3 removes the column's filter and returns without building a
            // string.
            default:
                column.ClearFilter();
                return;
            }

            // The result is always stored on the Status column, including index 2's user-id
            // filter, so clearing that column's filter removes it as well.
            column.FilterInfo = new ColumnFilterInfo(filter);
        }

        /// <summary>
        /// Adds one EnumItem per CaseStatus value in the order Enum.GetValues returns them, which
        /// is sorted by underlying value. It then selects the first of these.
        /// </summary>
        private void InitializeStatusItems() {
            var statuses = Enum.GetValues(
                typeof(CaseStatus)).Cast<CaseStatus>();
            primaryComboBox.Properties.Items.AddRange(
                statuses.Select(
                    SortDelegateCache.CaseStatusItemFactory ?? (SortDelegateCache.CaseStatusItemFactory = new Func<CaseStatus, EnumItem>(SortDelegateCache.Instance.CreateCaseStatusItem))).ToList());
            primaryComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the priority combo the same way as the status combo, but selects index 1, which is
        /// the second CasePriority value in underlying-value order.
        /// </summary>
        private void InitializePriorityItems() {
            var priorities = Enum.GetValues(
                typeof(CasePriority)).Cast<CasePriority>();
            priorityCombo.Properties.Items.AddRange(
                priorities.Select(
                    SortDelegateCache.CasePriorityItemFactory ?? (SortDelegateCache.CasePriorityItemFactory = new Func<CasePriority, EnumItem>(SortDelegateCache.Instance.CreatePriorityItem))).ToList());
            priorityCombo.SelectedIndex = 1;
        }

        private sealed partial class SortDelegateCache
        {
            /// <summary>
            /// Returns the query unchanged; serving as the grid's sort step, it adds no ordering.
            /// </summary>
            internal IQueryable<Case> IdentityCases(IQueryable<Case> cases) => cases;

            /// <summary>
            /// Produces the display text used for the filter radio group labels.
            /// </summary>
            internal string EnumToDisplayString(object value) => MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(value, true);

            /// <summary>
            /// Pairs a status's display text with the status value itself, so the combo shows text
            /// while each item still holds the enum value.
            /// </summary>
            internal EnumItem CreateCaseStatusItem(CaseStatus status) => new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<CaseStatus>(status, true), status);

            internal EnumItem CreatePriorityItem(CasePriority priority) => new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<CasePriority>(priority, true), priority);
        }
    }
}
