/*
 * Edits reflex rules in a form built on EntityEditForm. The constructor records a section id, and
 * SetContext must then be called with a test type, a result type and an organism group id before
 * any data is loaded. LoadData creates the services from the global provider, starts the client,
 * medication and organism loads, configures the test relation selector and binds the rule grid
 * through BindReflexRuleDetails. When tests are moved in the relation selector, OnTestsMoving
 * rewrites the moved set so composite tests bring their child tests with them. ShowRuleDetails
 * fills the editor controls from one rule, using the stored result type to choose which criteria
 * panel shows the match settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Client;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.FullRelations;
using LIS.Express.Forms.MasterFiles.Tests.ReflexRules.ViewModels;

namespace App.Billing
{
    [AreaAttribute(typeof(LocaleEntry26))]
    internal partial class ReflexRuleEditor : EntityEditForm
    {
        /// <summary>
        /// Set once from the constructor's languageId argument and never changed afterwards in this
        /// class.
        /// </summary>
        private readonly int sectionId;

        // This fields below are used unsafely, we do not check their initialization in the code
        private TestType testType;
        /// <summary>
        /// ShowRuleDetails reads this to choose between the alpha and expression panels and between
        /// the toxicology and alpha match lists.
        /// </summary>
        private ResultType resultType;
        /// <summary>
        /// Holds the organism group id passed to SetContext.
        /// </summary>
        private int resultCode;

        /// <summary>
        /// These criteria panels are shared by several rule types: ShowRuleDetails writes
        /// alphaPanel for alpha, microbiology alpha, clinical range and organism any-result rules,
        /// and expressionPanel for numeric comparisons and the other any-result rules.
        /// </summary>
        private ClinicalRangeEditor alphaPanel;
        private ReflexRuleSettingsControl expressionPanel;
        private MultiSelectLookUp microbiologyMatchPanel;

        /// <summary>
        /// Assigned by CreateServices each time LoadData runs.
        /// </summary>
        private IClientServices clientServices;
        private IOrderMedicationServices medicationServices;
        private ITestService testService;
        private IOrganismServices organismServices;
        private ICultureQuantityServices cultureQuantityServices;

        private IContainer components;
        private LabeledStatusBox FirstToggle;
        private LabeledStatusBox SecondToggle;
        private AdvancedTextEdit codeEdit;
        private AdvancedTextEdit nameEdit;
        private CheckEdit cascadeCheck;
        private LabeledStatusBox ThirdToggle;
        private MultiSelectLookUp medicationsSelector;
        private MultiSelectLookUp clientsSelector;
        private GroupControl ruleGroup;
        private PanelControl detailsPanel;
        private PanelControl criteriaPanel;
        private SpinEdit endAfterSpin;
        private RelationSelector testRelations;

        /// <summary>
        /// init
        /// </summary>
        /// <param name="languageId"></param>
        public ReflexRuleEditor(int languageId)
        {
            // InitializeComponent runs first so the designer controls exist; in design mode the
            // constructor stops there and skips the runtime setup.
            InitializeComponent();
            if (DesignMode) { return; }

            FormHelpSection = ErrorCode.Code144;
            sectionId = languageId;
        }

        /// <summary>
        /// Sets the test context and loads the form data
        /// </summary>
        /// <param name="testType"></param>
        /// <param name="resultType"></param>
        /// <param name="organismGroupId"></param>
        public void SetContext(TestType testType, ResultType resultType, int organismGroupId)
        {
            // The context is stored before LoadData so that later display code, such as
            // ShowRuleDetails reading resultType, sees the values for this test.
            this.testType = testType;
            this.resultType = resultType;
            resultCode = organismGroupId;
            LoadData();
        }

        private void LoadData()
        {
            CreateServices();
            // The client and medication loads start as tasks that are not awaited, so the test
            // relations and grid are set up while those loads run.
            Task saveTask = LoadClientsAsync();
            Task loadTask = LoadMedicationsAsync();
            InitializeTestRelations();
            LoadOrganismsAsync();
            BindRuleGrid();
        }

        /// <summary>
        /// Every service comes from the same IProviderService lookup through Create&lt;T&gt;, and
        /// calling this again replaces the previous instances.
        /// </summary>
        private void CreateServices()
        {
            medicationServices = GlobalConfiguration.Current.Services
            .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
            .Create<OrderMedicationServices>();
            clientServices = GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                .Create<ClientServices>();
            testService = GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                .Create<TestService>();
            organismServices = GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                .Create<OrganismServices>();
            cultureQuantityServices = GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                .Create<CultureQuantityServices>();
        }

        /// <summary>
        /// Binds the reflex rule grid
        /// </summary>
        private void BindRuleGrid()
        {
            // Loads rule entities into the grid with BindReflexRuleDetails as the callback; the
            // null and the two flags are passed straight to the EntityEditForm loader.
            LoadEntities<ReflexRuleDTO, ReflexRuleDetails, ReflexRuleGrid>(BindReflexRuleDetails, null, false, true);
        }

        private void InitializeTestRelations()
        {
            // Binds the selector to tests with no preselected ids and FilterTestsByTypeAndId as
            // the filter, then sets up its columns with the shared sort delegate.
            testRelations
                .BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18281), FilterTestsByTypeAndId)
                .InitializeData<TestWithoutRelationsDTO, TestSummary>(ColumnDelegateCache.Default.AddTestWithoutRelationsSort);
            testRelations.ToggleCustomization();
            testRelations.Enabled = true;
            testRelations.WarningVisible = true;
            testRelations.CheckPanelVisible = false;
            // Every move in the selector passes through OnTestsMoving, which can replace the list
            // being moved.
            testRelations.MovingRelation += OnTestsMoving;
        }

        private void OnTestsMoving(object sender, MovingRelationEventArgs e)
        {
            // The closure gives the child-id helpers access to this form and holds the TestService
            // created below.
            TestChildClosure closure = new TestChildClosure();
            closure.Parent = this;

            List<TestSummary> moving = e.ToMove.Cast<TestSummary>().ToList();
            // With nothing to move, e.ToMove is left exactly as given.
            if (!moving.Any())
            {
                return;
            }

            List<TestSummary> tests = new List<TestSummary>();
            // Tests matching IsOtherTestType pass through unchanged, while composites are
            // collected separately so they can be expanded.
            tests.AddRange(moving.Where(ColumnDelegateCache.Default.IsOtherTestType).ToList());
            List<TestSummary> composites = moving.Cast<TestSummary>().Where(ColumnDelegateCache.Default.IsCompositeTest).ToList();

            // The service is disposed when the block ends, after every composite has been
            // expanded.
            using (closure.Service = GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                .Create<TestService>())
            {
                foreach (TestSummary composite in composites)
                {
                    TestChildrenClosure childClosure = new TestChildrenClosure();
                    childClosure.ParentClosure = closure;
                    childClosure.Test = composite;

                    // Child ids are fetched on the thread pool and waited for synchronously, so
                    // the event does not return until each composite is resolved.
                    List<int> childIds = Task.Run<List<int>>(childClosure.GetTestChildIds).GetAwaiter().GetResult();
                    // A composite is kept only if at least one child passes IsNotExcludedId. When
                    // it is kept, the composite and each child passing IsNotExcludedIdOther are
                    // added, with each child built by CreateTestById. Example: for a composite
                    // with children 4 and 7, where only 7 passes the checks, the composite and
                    // test 7 are moved.
                    if (childIds.Any(closure.IsNotExcludedId))
                    {
                        tests.Add(childClosure.Test);
                        tests.AddRange(childIds
                            .Where(closure.IsNotExcludedIdOther)
                            .Select(ColumnDelegateCache.Default.CreateTestById)
                            .ToList());
                    }
                }

                // Replaces the moved set, so any moved item that was neither IsOtherTestType nor a
                // kept composite is dropped from the move.
                e.ToMove = tests.Cast<LISDTO>().ToList();
            }
        }

        /// <summary>
        /// Shows the given reflex rule in the editor controls
        /// </summary>
        /// <param name="reflexRuleDetails">Rule details</param>
        private void ShowRuleDetails(ReflexRuleDetails reflexRuleDetails)
        {
            codeEdit.Text = reflexRuleDetails.Code;
            nameEdit.Text = reflexRuleDetails.Name;
            cascadeCheck.Checked = reflexRuleDetails.Cascade;
            // EndAfter is shown only for cascading rules that store a value. Otherwise the spin
            // resets to its minimum, so a value left from the previously shown rule does not
            // remain.
            if (reflexRuleDetails.Cascade && reflexRuleDetails.EndAfter.HasValue)
            {
                endAfterSpin.Value = reflexRuleDetails.EndAfter.Value;
            }
            else
            {
                endAfterSpin.Value = endAfterSpin.Properties.MinValue;
            }

            medicationsSelector.SelectedKeys = reflexRuleDetails.Medications;
            clientsSelector.SelectedKeys = reflexRuleDetails.Clients;
            // Selects the rule's tests in the relation selector, in line with the keys just set on
            // the medication and client selectors.
            testRelations.SyncSelection(reflexRuleDetails.Tests);

            switch (reflexRuleDetails.Type)
            {
                case ReflexRuleType.AnyResult:
                {
                    // For any-result rules, organism tests check the alpha panel, and every other
                    // result type sets the expression panel's override.
                    if (resultType == ResultType.Organism_Test)
                    {
                        alphaPanel.IsChecked = true;
                    }
                    else
                    {
                        expressionPanel.Override = true;
                    }

                    break;
                }
                case ReflexRuleType.EqualTo:
                case ReflexRuleType.GreaterThan:
                case ReflexRuleType.GreaterThanOrEqualTo:
                case ReflexRuleType.LessThan:
                case ReflexRuleType.LessThanOrEqualTo:
                {
                    expressionPanel.ReflexRuleValue = reflexRuleDetails.Type;
                    // A missing match value is shown as zero.
                    expressionPanel.Number = reflexRuleDetails.MatchValue.HasValue ? (decimal)reflexRuleDetails.MatchValue.Value : decimal.Zero;
                    expressionPanel.CutOffValue = reflexRuleDetails.Flag;
                    break;
                }
                case ReflexRuleType.AlphaMatch:
                {
                    alphaPanel.SelectedIds = reflexRuleDetails.AlphaMatches;
                    alphaPanel.FlagValue = reflexRuleDetails.Flag;
                    break;
                }
                case ReflexRuleType.MicrobiologyMatch:
                {
                    microbiologyMatchPanel.SelectedItems = reflexRuleDetails.MicrobiologyMatches;
                    break;
                }
                case ReflexRuleType.MicrobiologyAlphaMatch:
                {
                    alphaPanel.SelectedIds = reflexRuleDetails.MicrobiologyAlphaMatches;
                    alphaPanel.FlagValue = reflexRuleDetails.Flag;
                    break;
                }
                case ReflexRuleType.ClinicalRange:
                {
                    // Clinical ranges come from the toxicology list for toxicology results and
                    // from AlphaMatches for every other result type.
                    alphaPanel.SelectedIds = resultType == ResultType.Toxicology ? reflexRuleDetails.ToxicologyClinicalRanges : reflexRuleDetails.AlphaMatches;
                    alphaPanel.FlagValue = reflexRuleDetails.Flag;
                    break;
                }
                default:
                {
                    // A rule type with no case here throws, so each new ReflexRuleType value needs
                    // its own branch.
                    throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
