using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
namespace App.Billing
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.XtraEditors;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
	using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
    using MIVITIX.Core.DataTransferObjects.Billing.Rules;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
    using LIS.Express.Controls.ButtonComments;
    using LIS.Express.Controls.Button;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
    using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
    using MIVITIX.LIS.Environment;
    using System.Collections.Generic;
    using MIVITIX.Core.Shared.Enums.MasterFiles;

    /// <summary>
    /// Class modifier rule
    /// </summary>
    [Area(typeof(LocaleEntry35))]
    internal partial class ColumnSortConfigurator : GridForm
    {
        #region Declare variable
        /// <summary>
        /// field to save whether there are pending changes
        /// </summary>
        private bool hasPendingChanges;

        /// <summary>
        /// field to save the pending count
        /// </summary>
        private int pendingCount;

        /// <summary>
        /// field to save the selected rule count
        /// </summary>
        private int selectedRuleCount;

        /// <summary>
        /// field to save the selected bill type count
        /// </summary>
        private int selectedBillTypeCount;

        /// <summary>
        /// field to save the selected payer count
        /// </summary>
        private int selectedPayerCount;

        /// <summary>
        /// field to save the selected charge count
        /// </summary>
        private int selectedChargeCount;

        /// <summary>
        /// field to save the default quantity
        /// </summary>
        private int defaultQuantity;

        /// <summary>
        /// modifier rules service
        /// </summary>
        private IModifierRuleService modifierRuleService;

        /// <summary>
        /// procedure service
        /// </summary>
        private IBasicOperationService<ProcedureDTO> procedureService;

        /// <summary>
        /// organism service
        /// </summary>
        private IBasicOperationService<OrganismDTO> organismService;

        /// <summary>
        /// test service
        /// </summary>
        private ITestService testService;

		/// <summary>
		/// Field cpt code service.
		/// </summary>
		private ICptCodeServices cptCodeService;

        private IContainer components;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit notesEdit;
        private LabeledStatusBox payerSelector;
        private RelationSelector loadingOverlay;
        private LookupPanel chargeList;
        private LookupPanel payerList;
        private LookupPanel billTypeList;
        private CheckEdit testCheck;
        private CheckEdit includeInactiveCheck;
        private LabeledStatusBox procedureSelector;
        private CheckEdit onlyActiveCheck;
        private LabeledStatusBox organismSelector;
        private DateEdit effectiveDateEdit;
        private ComboBoxEdit chargeComboBox;
        private LabeledStatusBox billTypeSelector;
        private LabeledStatusBox chargeSelector;
        private SearchLookUpEditor cacheWriter;
        private ExpressQuantityButton firstQuantityButton;
        private ExpressQuantityButton organismsButton;
        private ExpressQuantityButton thirdQuantityButton;
        private ExpressQuantityButton fourthQuantityButton;
        private ExpressQuantityButton additionalFeesButton;
        private ExpressQuantityButton sixthQuantityButton;
        private PanelControl actionPanel;
        private LabelControl totalLabel;
        private SpinEdit countSpinEdit;
        private LookupPanel modifierLoader;
        private LabelControl countLabel;
        private SimpleButton clearButton;
        private GroupControl detailsGroup;
        private CommentButton commentPopup;
        private SimpleButton resetButton;
        private SimpleButton closeButton;
        private MultiSelectLookUp cptCodeCacheWriter;
        private CheckEdit overrideCheck;

        /// <summary>
        /// selected procedure ids
        /// </summary>
        private List<int> selectedProcedureIds = new List<int>();

        /// <summary>
        /// selected organism ids
        /// </summary>
        private List<int> selectedOrganismIds = new List<int>();

        /// <summary>
        /// selected test ids
        /// </summary>
        private List<int> selectedTestIds = new List<int>();

        /// <summary>
        /// selected bill type ids
        /// </summary>
        private List<int> selectedBillTypeIds = new List<int>();

        /// <summary>
        /// selected payer ids
        /// </summary>
        private List<int> selectedPayerIds = new List<int>();

        /// <summary>
        /// selected charge ids
        /// </summary>
        private List<int> selectedChargeIds = new List<int>();
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnSortConfigurator"/> class.
        /// </summary>
        public ColumnSortConfigurator()
        {
            // The controls must exist before services are created and rules bound, because binding
            // sets properties and handlers on them.
            this.InitializeComponent();
            // Services are created before binding because UpdateTotalCounts, called from
            // BindRules, uses the test, procedure and organism services.
            this.CreateServices();
            this.LoadModifierRules(null);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnSortConfigurator"/> class.
        /// constructor modifier rule with list id
        /// </summary>
        /// <param name="ids">the list id</param>
        public ColumnSortConfigurator(IEnumerable<int> ids)
        {
            this.InitializeComponent();
            this.CreateServices();
            this.LoadModifierRules(ids);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnSortConfigurator"/> class.
        /// constructor modifier rule with for edit
        /// </summary>
        /// <param name="cptCode">the bill rule</param>
        public ColumnSortConfigurator(IQueryable<BillingModifierRule> cptCode)
        {
            this.InitializeComponent();
            this.CreateServices();
            // This path does not set modifierRuleService, so that field stays null unless other
            // code assigns it.
            this.BindRules(cptCode);
        }
        #endregion

        #region Refresh
        /// <summary>
        /// the refresh for work services
        /// </summary>
        /// <param name="ids">the list ids modifier rule</param>
        private void LoadModifierRules(IEnumerable<int> ids = null)
        {
            // A new rule service is created on each load and kept in the field, replacing the one
            // set by any earlier load.
            this.modifierRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>();
			IQueryable<BillingModifierRule> modifierRule;
			// A null ids list loads every rule; a non-null list, even an empty one, filters by it,
			// so an empty list shows no rules.
			if (ids != null)
			{
				var itemsCPTCode = this.modifierRuleService.GetAllEntities();
				// The filter is applied to the query before binding, so only the matching rules
				// are read, and an id with no rule is simply left out.
				modifierRule = itemsCPTCode.Where(x => ids.Contains(x.Id));
			}
			else
			{
				modifierRule = this.modifierRuleService.GetAllEntities();
			}
			this.BindRules(modifierRule);
        }

        /// <summary>
        /// the base initialize for settings services
        /// </summary>
        private void CreateServices()
        {
            this.testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>();
            this.procedureService = GlobalConfiguration.Current.Services.Get<IProviderService>().CreateBasicOperationService<ProcedureDTO>();
            this.organismService = GlobalConfiguration.Current.Services.Get<IProviderService>().CreateBasicOperationService<OrganismDTO>();
        }

        /// <summary>
        /// populate for rule
        /// </summary>
        /// <param name="itemsModifier">the modifier rule</param>
        private void BindRules(IQueryable<BillingModifierRule> itemsModifier)
        {
			#region configurations de la data
			// Only the rule lookup is enabled at first; the search editor and action panel stay
			// disabled until later code enables them.
			this.modifierLoader.Enabled = true;
			this.cacheWriter.Enabled = false;
			this.actionPanel.Enabled = false;
			this.payerList.ExcludeInactive = true;
			this.payerList.ShowSelectColumn = false;
			this.billTypeList.ShowSelectColumn = false;
			this.loadingOverlay.ShowLoadingForm = false;
			this.chargeList.ShowSelectColumn = false;
			this.modifierLoader.ShowSelectColumn = false;
			// Handlers are added each time BindRules runs, so calling it again on the same form
			// would raise each event more than once.
			this.commandBar.AdvancedClicked += this.OnTestCheckClicked;
			this.commandBar.PartialStarted += this.OnTestCheckedChanged;
			this.cacheWriter.ActionPerformed += (sender, args) => this.RevealEditedFields();
			// The grid is bound before the lookups are loaded, so the lookups are built after the
			// rule grid is in place.
			this.BindRuleDtos(itemsModifier);
			this.UpdateTotalCounts();
			this.LoadBillingCharges();
			this.LoadBillTypes();
			this.LoadPayers();
			this.LoadModifierClients();
			this.LoadModifierPatients();
			this.LoadModifiers();
			this.LoadCptCodeMappings();
			// The payer list is disabled only after LoadPayers has bound it, so the binding runs
			// while the list is still enabled.
			this.payerList.Enabled = false;
			this.payerList.ShowRequiredMark = false;
			this.billTypeList.ShowRequiredMark = false;
			this.loadingOverlay.WarningVisible = false;
			this.chargeList.ShowRequiredMark = false;
			this.modifierLoader.ShowRequiredMark = true;
			this.modifierLoader.ShowCheckPanel = false;
			// At most four modifiers can be selected in the modifier lookup.
			this.modifierLoader.MaxSelectionCount = 4;
			this.closeButton.ToolTip = LIS.Properties.Resources.NoEditedFieldAlert;
			this.resetButton.ToolTip = LIS.Properties.Resources.NoEditedFieldAlert;
			// The override handler is added last, so setting the check earlier in binding does not
			// run ApplyOverrideState.
			this.overrideCheck.CheckedChanged += new EventHandler(this.OnOverrideCheckChanged);
			#endregion
		}

		/// <summary>
		/// Event for override check changed
		/// </summary>
		/// <param name="sender">param sender</param>
		/// <param name="e">param e</param>
		private void OnOverrideCheckChanged(object sender, EventArgs e)
		{
			this.ApplyOverrideState();
		}

		/// <summary>
		/// Set enable controls when override is checked
		/// </summary>
		private void ApplyOverrideState()
		{
			// Both editors are disabled while override is checked and enabled again when it is
			// cleared.
			this.cptCodeCacheWriter.Enabled = !this.overrideCheck.Checked;
			this.cacheWriter.Enabled = !this.overrideCheck.Checked;
			if (this.overrideCheck.Checked)
			{
				// Turning override on discards any edit in progress and clears the CPT code
				// selection; turning it off restores neither.
				this.cacheWriter.CancelEditing();
				this.cptCodeCacheWriter.ResetSelection();
			}
		}

        /// <summary>
        /// populate LookUp
        /// </summary>
        private void UpdateTotalCounts()
        {
			// Each total counts every record the service returns, with no filter, so inactive
			// records are included when the service returns them.
			this.sixthQuantityButton.TotalAmount = this.testService.GetAllTestBasicInfo().Count();
			// The fee and sensitivity services are created here for a single count and are not
			// kept in fields.
			this.additionalFeesButton.TotalAmount = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.AditionalFeeService>().GetAll().Count();
			this.fourthQuantityButton.TotalAmount = this.procedureService.GetAll().Count();
			this.thirdQuantityButton.TotalAmount = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService>().GetAll().Count();
            this.organismsButton.TotalAmount = this.organismService.GetAll().Count();
            this.firstQuantityButton.TotalAmount = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.SensitivityService>().GetAll().Count();
        }

        /// <summary>
        /// bind the modifier rules to the grid
        /// </summary>
        /// <param name="itemsModifier">the modifier rule</param>
        private void BindRuleDtos(IQueryable<BillingModifierRule> itemsModifier)
        {
            // The filter keeps the form as owner and the query, so the grid projects rules to DTOs
            // through the cached delegate.
            var ruleFilter = new ModifierRuleFilter
            {
                Owner = this,
                RuleQuery = itemsModifier,
                Projection = DelegateCache.Instance.ProjectModifierRules,
            };
            // The grid maps BillingModifierRule entities to ModifierRuleDTO rows.
            this.LoadGrid<BillingModifierRule, ModifierRuleDTO>(DelegateCache.Instance.FilterModifierRules, ruleFilter.ConfigureBindings, null, false, true);
            this.commentPopup.WithTypeComment(TypeComment.Comment);
        }

        /// <summary>
        /// fill billing charges
        /// </summary>
        private void LoadBillingCharges()
        {
            // Every BillingCharge value is offered except PromptPay.
            var getAllBillCharge = Enum.GetValues(typeof(BillingCharge)).Cast<BillingCharge>()
            .Except(new[] { BillingCharge.PromptPay });
            var allBillCharge = getAllBillCharge.Select<BillingCharge, EnumItem>(DelegateCache.Instance.ToEnumItem).ToList();

            // Items are added to the ones already in the combo box, so calling this twice would
            // list each charge twice.
            this.chargeComboBox.Properties.Items.AddRange(allBillCharge);
        }
        #endregion
        #region choose relation

        /// <summary>
        /// populate bill types
        /// </summary>
        private void LoadBillTypes()
        {
            var billTypeIds = new List<int>();
            var relation = new BillTypeDbRelation();
            // With no selected rule the relation keeps an empty id list and no Id, so no bill
            // types start out linked.
            if (this.SelectedId.HasValue)
            {
                // The selected rule is read again through a new service, so its bill types reflect
                // the stored data, not unsaved edits.
                billTypeIds = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>().GetById(this.SelectedId.Value).BillTypes.ToList();
                relation.Id = this.SelectedId.Value;
            }

            relation.ListIds = billTypeIds;
            this.billTypeList.SetSource<BillTypeDTO, BillTypeEditor>(relation, ResourceStrings.GetString2(17694), DelegateCache.Instance.ApplyBillTypeSort).Configure<BillTypeDTO>(DelegateCache.Instance.BuildBillTypeLookup);
            // The layout is refreshed after binding so the list shows the new loader's columns.
            this.billTypeList.RefreshLayout();
        }
        #endregion

        #region relation payer

        /// <summary>
        /// Populate the filter by payer.
        /// </summary>
        private void LoadPayers()
        {
            // Payers always start with an empty id list, so no payer starts out linked, even when
            // a rule is selected.
            var relation = new PayerRelation
            {
                ListIds = new List<int>(),
            };
            this.payerList.SetSource<PayerDTO, PayerEditorBinder>(relation, ResourceStrings.GetString2(18067), DelegateCache.Instance.ApplyPayerSort).Configure<PayerDTO>(DelegateCache.Instance.BuildPayerLookup);
            this.payerList.RefreshLayout();
        }
        #endregion

        private sealed partial class DelegateCache
        {
            internal IQueryable<BillingModifierRule> FilterModifierRules(IQueryable<BillingModifierRule> rules) => rules;

            // Modifier rules reach the grid as the mapper projects them (002's ModifierRuleServices does the same).
            internal IQueryable<ModifierRuleDTO> ProjectModifierRules(IQueryable<BillingModifierRule> rules) => AutoMapper.QueryableExtensions.Extensions.ProjectTo<ModifierRuleDTO>(rules, MIVITIX.Core.Projections.DataAccessMapper.Instance.ConfigurationProvider);

            // Item and status captions: the ids the modifier rule audit grids give the same columns.
            internal void ConfigureItemColumn(GridColumnBuilder2<ModifierRuleDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(350060));

            internal void ConfigureStatusColumn(GridColumnBuilder2<ModifierRuleDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(13842));

            // Bill types: a descending sort over the two column sets of ColumnSortConfigurator.BillTypePayerLookups, as ApplyPayerSort does for payers.
            internal void ApplyBillTypeSort(IDtoQuery2<BillTypeDTO> query)
            {
                query
                    .SortBy(Instance.ApplyBillTypeCodeFilter, DevExpress.Data.ColumnSortOrder.Descending)
                    .ThenSortBy(Instance.ApplyBillTypeCodeNameFilter, DevExpress.Data.ColumnSortOrder.Descending);
            }

            internal EnumItem ToEnumItem(BillingCharge charge) => new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<BillingCharge>(charge, true), charge);
        }
    }
}
