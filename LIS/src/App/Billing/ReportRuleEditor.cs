/*
 * Sets up a form that edits the report rules of one client, built on GridForm. The constructor
 * hides several optional controls, stores the client id and the list of reports, then LoadAllData
 * fills the rule grid and the RelationSelector editors. Each selector follows the same sequence:
 * bind a loader with no preselected ids, initialize its columns, then toggle customization, enable
 * it and hide its warning and check panel. Event handlers then react to changes: picking tests
 * enables the scope choice, changing unit selection opens a unit dialog, and a single-row grid
 * selection sets the configure button.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        private const string ResultsTitle = "RESULTS";
        private const string RequisitionsTitle = "REQUISITIONS";
        private const string CustomReportTitle = "CUSTOM REPORT";
        private readonly MIVITIX.Core.BusinessLogic.Interfaces.IProviderService providerService;
        private MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.IReportRuleService
            reportRuleService;

        /// <summary>
        /// Standard reports kept by the GetReportRules predicate; filled in the constructor before
        /// LoadIncludedReports runs.
        /// </summary>
        private List<ReportDefinition> includedReports;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl topPanel2;
        private DevExpress.XtraEditors.TextEdit codeEdit;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.SimpleButton printButton;
        private DevExpress.XtraEditors.TextEdit nameEdit;
        private LabeledStatusBox clientEdit;
        private LabeledStatusBox unitEdit;
        private LabeledStatusBox physicianEdit;
        private LabeledStatusBox orderEdit;
        private DevExpress.XtraEditors.TextEdit noteEdit;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.PanelControl infoPanel;
        private DevExpress.XtraEditors.LabelControl hintLabel;

        protected RelationSelector RecipientEditor;

        protected RelationSelector OutputEditor;

        protected RelationSelector FilterEditor;

        protected RelationSelector LayoutEditor;

        private DevExpress.XtraEditors.RadioGroup pendingRadio;
        private System.Windows.Forms.CheckedListBox columnList;
        private DevExpress.XtraEditors.RadioGroup reportScopeGroup;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup rootGroup;
        private DevExpress.XtraLayout.LayoutControlItem physicianItem;
        private DevExpress.XtraLayout.LayoutControlItem unitItem;
        private DevExpress.XtraLayout.LayoutControlItem testItem;
        private DevExpress.XtraLayout.LayoutControlItem sampleItem;
        private DevExpress.XtraEditors.ImageComboBoxEdit reportTypeCombo;
        private DevExpress.XtraEditors.ComboBoxEdit categoryEdit;
        private DevExpress.XtraLayout.LayoutControlItem formatItem;
        private DevExpress.XtraEditors.SpinEdit daysEdit;
        private DevExpress.XtraEditors.LabelControl daysLabel;
        private DevExpress.XtraEditors.SimpleButton configureButton;
        private ExpressCommentPanel commentPanel;
        private DevExpress.XtraEditors.SimpleButton exportButton;
        private DevExpress.XtraEditors.CheckEdit confirmCheck;

        /// <summary>
        /// The client id is stored before LoadAllData because LoadReportRules filters rules by it.
        /// These controls start hidden or disabled; reportScopeGroup is only turned on later by
        /// UpdateSampleTypeState.
        /// </summary>
        public ReportRuleEditor(int clientId)
        {
            InitializeComponent();
            FormHelpSection = ErrorCode.Code124;
            providerService = GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>();
            includedReports = ReportDefinition.GetStandardReports()
                .Where(DelegateCache.Instance.GetReportRules).ToList();
            columnList.Visible = false;
            confirmCheck.Visible = false;
            reportScopeGroup.Enabled = false;
            daysEdit.Visible = daysLabel.Visible = false;
            exportButton.Visible = false;
            this.clientId = clientId;
            LoadIncludedReports();
            LoadAllData();
        }


        /// <summary>
        /// LoadReportRules runs first, so reportRuleService is assigned before the later loaders,
        /// the test-type wiring and the category list are set up.
        /// </summary>
        public void LoadAllData()
        {
            LoadReportRules();
            LoadPhysicians();
            LoadUnits();
            LoadTests();
            LoadDestinations();
            WireTestTypeChanged();
            PopulateCategories();
        }

        private void LoadReportRules()
        {
            // A new service instance is created on every call and kept in the field for later use.
            reportRuleService = providerService
                .Create<MIVITIX.Core.BusinessLogic.Services.Rules.ReportRuleService>();
            // The client filter is a deferred LINQ query, so it runs when the binding state
            // enumerates ReportRules, not at this line.
            var reportRules = reportRuleService.GetAllEntities().Where(x => x.ClientId == clientId);
            LoadGrid<MIVITIX.Core.Domain.Data.Entities.Rules.ReportRule, MIVITIX.Core.DataTransferObjects.Rules.ReportRuleDTO>(
                DelegateCache.Instance.PassThroughRules,
                editor => new BindingState { Owner = this, ReportRules = reportRules }.BindEditors(editor),
                null,
                false,
                true);
            // Every call adds this handler again.
            reportGrid.PrintRequested += OnReportRuleSelectionChanged;
        }

        /// <summary>
        /// Only a selection of exactly one row lets the rule's ReportType decide the configure
        /// button; zero or two or more rows disable it.
        /// </summary>
        private void OnReportRuleSelectionChanged(object sender,
            SelectedRowsEventArgs e)
        {
            if (e.SelectedRows == 1)
            {
                var rule = GetSelectedRules().FirstOrDefault();
                UpdateConfigureButton(rule.ReportType);
            }
            else
            {
                configureButton.Enabled = false;
            }
        }

        private void LoadTests()
        {
            FilterEditor.BindLoader<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.
                    TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(18281),
                    DelegateCache.Instance.SortTestsWithoutRelations)
                .InitializeData<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.
                        TestWithoutRelationsDTO, TestSummary>(
                    DelegateCache.Instance.BindTestColumns);
            FilterEditor.ToggleCustomization();
            FilterEditor.Enabled = true;
            FilterEditor.WarningVisible = false;
            FilterEditor.CheckPanelVisible = false;
            FilterEditor.SelectionChanged +=
                UpdateSampleTypeState;
        }

        /// <summary>
        /// The scope group follows the test filter: with no tests checked it is disabled and its
        /// selection cleared to -1. The group's previous Enabled state is read before it is
        /// overwritten, so a default is chosen only on the first switch from disabled to enabled.
        /// Example: group disabled, one test checked, so it becomes enabled with index 1; a second
        /// test checked leaves the user's current choice unchanged.
        /// </summary>
        private void UpdateSampleTypeState(object sender,
            CollectionChangedEventArgs e)
        {
            var isRequisitionsSelected = FilterEditor.CheckedIds.Any();
            var isReportTypeComboSelected = reportScopeGroup.Enabled;

            reportScopeGroup.Enabled = isRequisitionsSelected;
            if (!isRequisitionsSelected)
            {
                // An index of -1 leaves no option selected while the group is disabled.
                reportScopeGroup.SelectedIndex = -1;
                return;
            }
            if (!isReportTypeComboSelected)
            {
                reportScopeGroup.SelectedIndex = 1;
            }
        }

        private void LoadUnits()
        {
            OutputEditor.SelectedIdsChanged +=
                OnOrdersSelected;
            // ApplyClientFilter is passed where the other selectors pass a sort delegate.
            OutputEditor.BindLoader<MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.UnitDTO, LIS.Express.ViewModels.UnitGlassDTO, UnitEditForm>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(162451),
                    ApplyClientFilter)
                .InitializeData<MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.UnitDTO,
                        LIS.Express.ViewModels.UnitGlassDTO>(DelegateCache.Instance.BindUnitColumns);
            OutputEditor.ToggleCustomization();
            OutputEditor.Enabled = true;
            OutputEditor.WarningVisible = false;
            OutputEditor.CheckPanelVisible = false;
        }

        /// <summary>
        /// Opens a modal UnitEditForm for this client each time the output selector's ids change,
        /// with a splash shown while the form is built.
        /// </summary>
        private void OnOrdersSelected(object sender,
            IEnumerable<int> selectedIds)
        {
            // Uses the active form as the owner when there is one, so the splash and dialog sit
            // over the window in front.
            Form parent = Form.ActiveForm ?? this;
            SplashHelper.ShowSplashForm(parent, true, true,
                ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var unitForm =
                new UnitEditForm(clientId))
            {
                // With an empty selection the dialog opens with nothing preselected.
                if (selectedIds.Any())
                {
                    unitForm.Content
                        .SetSelectedIds(selectedIds.ToList());
                }

                // The splash closes before the modal dialog opens so it does not cover the dialog;
                // the using block disposes the form once the dialog returns.
                SplashHelper.CloseSplash(true);
                unitForm.ShowDialogTracked(parent);
            }
        }

        private void LoadPhysicians()
        {
            // Same selector setup as tests and units, here for physicians, with a contact filter
            // builder as the third type argument.
            RecipientEditor.BindLoader<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, ContactFilterBuilder>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(150042),
                    DelegateCache.Instance.SortPhysicians)
                .InitializeData<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, LIS.Express.ViewModels.Physicians.PhysicianGlassDTO>(
                    DelegateCache.Instance.ApplyPhysicianDtoSort);
            RecipientEditor.ToggleCustomization();
            RecipientEditor.Enabled = true;
            RecipientEditor.WarningVisible = false;
            RecipientEditor.CheckPanelVisible = false;
        }
    }
}
