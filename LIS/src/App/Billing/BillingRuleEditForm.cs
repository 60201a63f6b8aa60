/*
 * Edits billing rules in a grid form. Each constructor narrows the billing rule service's full
 * rule set to a query and passes it to BindRules, which builds the controls, loads the grid and
 * fills the lookups. Saving wraps the entity in a DTO that carries the selected tests and CPT code
 * links, writes it through the service, and marks orders for charge recalculation when a license
 * with the Billing module loads. Before an insert or update, the rule is checked for conflicts.
 * The user can then open the conflicting rules in a nested instance of this same form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules.BillingRules;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(AccountMenuItem))]
    internal partial class BillingRuleEditForm : GridForm
    {
        private bool isInitialized;
        private IContainer components;
        private LabeledStatusBox ruleCodeLabel;
        private MaskedTextEditor ruleBindingSource;
        private GroupControl editGroup;
        private LabeledStatusBox testLabel;
        private SearchLookUpControl patientBinding;
        private SearchLookUpControl cancelButton;
        private SearchLookUpControl deleteButton;
        private SearchLookUpControl billTypeInput;
        private LabeledStatusBox billingSection;
        private LabeledStatusBox descriptionLabel;
        private LabeledStatusBox feeLabel;
        private LabeledStatusBox effectiveDateLabel;
        private LookupPanel relationEditor;
        private MultiSelectLookUp cptCodeQuery;
        private CheckEdit detailsCheck;
        private LabeledStatusBox priorityLabel;
        private AdvancedTextEdit codeTextEdit;
        private LabeledStatusBox typeLabel;
        private AdvancedTextEdit descriptionTextEdit;
        private LabeledStatusBox statusLabel;
        private PanelControl manualEntryPanel;
        private PanelControl detailsPanel;
        private PanelControl bottomPanel;
        private GroupControl payerGroup;
        private CheckedComboBoxEdit payerCombo;
        private LabeledStatusBox ageLabel;
        private LabeledStatusBox genderLabel;
        private AdvancedTextEdit amountTextEdit;
        private LabeledStatusBox modifierLabel;
        private AdvancedTextEdit maxUnitsTextEdit;
        private ComboBoxEdit billingTypeComboBox;
        private LabeledStatusBox diagnosisLabel;
        private SearchLookUpControl addButton;
        private RadioGroup payerModeGroup;
        private SearchLookUpControl removeButton;
        private RadioGroup ruleModeGroup;
        private CheckedComboBoxEdit payersCheckedCombo;
        private CheckedComboBoxEdit codesCheckedCombo;
        private AdvancedTextEdit ruleNameTextEdit;
        private AdvancedTextEdit noteTextEdit;

        /// <summary>
        /// Created once per form instance during construction, so every constructor path has it
        /// before BindRules runs.
        /// </summary>
        readonly PatientService patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();

        /// <summary>
        /// The cast is needed because a bare null would match both the ids overload and the
        /// IQueryable overload. Passing null means no id filter, so every rule is listed.
        /// </summary>
        public BillingRuleEditForm() : this((IEnumerable<int>)null)
        {
        }

        public BillingRuleEditForm(IEnumerable<int> ids = null)
        {
            var filteredRules = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingRuleService>()
                .GetAllEntities();

            // A null test only: null ids keeps every rule, while an empty collection matches
            // nothing and leaves the grid empty. For example, ids {3, 7} keeps the rules whose Id
            // is 3 or 7.
            if (ids is { })
                filteredRules = filteredRules.Where(x => ids.Contains(x.Id));


            BindRules(filteredRules);
        }

        /// <summary>
        /// Constructor for existing entity.
        /// </summary>
        public BillingRuleEditForm(int id)
        {
            // When no rule has this id, the grid opens with no rows.
            var filteredRules = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingRuleService>()
                .GetAllEntities().Where(x => x.Id == id);

            BindRules(filteredRules);
        }

        public BillingRuleEditForm(IQueryable<BBillingRule> query)
        {
            BindRules(query);
        }

        /// <summary>
        /// All constructors end here, so the load order below is the same for every entry point.
        /// The grid's owner and items are set before InitializeComponent, and the lookups are
        /// filled only after the controls and grid exist.
        /// </summary>
        private void BindRules(IQueryable<BBillingRule> query)
        {
            var grid = new BillingRuleGridClosure();
            grid.Owner = this;
            grid.Items = query;

            InitializeComponent();

            grid.ProjectRules = DelegateCache.Instance.BuildRuleDtoSelector;

            LoadGrid<BBillingRule, BillingRuleDTO>(DelegateCache.Instance.PassThroughRules, grid.ConfigureMappings, null, false, true);

            relationEditor.ShowSelectColumn = false;

            LoadBillTypes();
            // Payers start from an empty list rather than null.
            LoadPayers(new List<PayerDTO>());
            LoadRules();
            LoadPatient();
            SubmitTestRequisition();
            LoadCptCodes();
            PopulateRemainingTypes();

            // A new form starts in the Accession mode until the user picks another.
            ruleModeGroup.EditValue = BillingRuleType.Accession.ToString();// Default
        }

        /// <summary>
        /// A null value falls back to ByFinancialClass. Any other value is cast to string and
        /// converted by enum name, so a value that is not a string throws at the cast.
        /// </summary>
        private BillingType ParseBillingType(object value)
        {
            if (value == null)
            {
                return BillingType.ByFinancialClass;
            }

            return EnumHelper.StringToValue<BillingType>((string)value);
        }

        private void EnableEditGroup(bool value)
        {
            editGroup.Enabled = true;
        }

        /// <summary>
        /// Builds the DTO, attaches the test and CPT selections, and inserts the CPT links as new
        /// rows. SaveExistingRule differs only in updating the links.
        /// </summary>
        private void SaveNewRule(BBillingRule rule)
        {
            var testsSelect = new BillingRuleDTO(rule);

            // Tests are stored only when the editor is not in select-all mode and has at least one
            // id. For example, ids {4, 9} with SelectAll false gives [4, 9], while select-all or
            // no selection both store an empty list.
            testsSelect.Tests = !relationEditor.SelectAll && relationEditor.SelectedIdsView.Count() > 0
                ? relationEditor.SelectedIdsView.ToList()
                : new List<int>();

            // The cast requires SelectedItems to be a List of these DTOs; any other type throws
            // InvalidCastException here.
            var @lCptCodeSelects = (List<M2MBillingRuleCptCodeDTO>)cptCodeQuery.SelectedItems;

            // Each link is stamped with the Id the entity holds at this point, so the inserted
            // links point to this rule.
            @lCptCodeSelects.ForEach(x => x.BillingRuleId = rule.Id);

            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingRuleService>();

            var result = service.Update(testsSelect);

            //If new ruleByCptCode selected.
            service.InsertM2MBillingRuleCptCode(@lCptCodeSelects);

            // Orders are marked for charge recalculation only with a loaded license that enables
            // the Billing module (as the other rule and code forms do; this program has no cloud
            // session to check); otherwise existing charges are left untouched.
            {
                var license = SettingsStore.LoadSetting<LIS.Services.Setting.LicenseSetting>();

                if (license is { })
                {
                    if (license.IsFeatureEnabled(LIS.Enums.LicenseModule.Billing))
                    {
                        // The using declaration disposes the charge service when the inner block
                        // ends.
                        using var sampleRegistrationService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                .Create<ChargeService>();
                        sampleRegistrationService.MarkOrderRecalculateByBillingRule(rule.Id);
                    }
                        
                }
            }


        }

        /// <summary>
        /// Same steps as SaveNewRule, except the CPT links go through UpdateM2MBillingRuleCptCode
        /// instead of being inserted.
        /// </summary>
        private void SaveExistingRule(BBillingRule rule)
        {
            var testsSelect = new BillingRuleDTO(rule);

            testsSelect.Tests = !relationEditor.SelectAll && relationEditor.SelectedIdsView.Count() > 0
                ? relationEditor.SelectedIdsView.ToList()
                : new List<int>();
            // Same cast rule as in SaveNewRule: SelectedItems must be a List of these DTOs.
            var @lCptCodeSelects = (List<M2MBillingRuleCptCodeDTO>)cptCodeQuery.SelectedItems;

            @lCptCodeSelects.ForEach(x => x.BillingRuleId = rule.Id);

            var billingRulesService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingRuleService>();

            var result = billingRulesService.Update(testsSelect);

            //If ruleByCptCode selected.
            billingRulesService.UpdateM2MBillingRuleCptCode(@lCptCodeSelects);

            // Gated only by the license's Billing module, as in SaveNewRule.
            {
                var license = SettingsStore.LoadSetting<LIS.Services.Setting.LicenseSetting>();

                if (license is { })
                {
                    if (license.IsFeatureEnabled(LIS.Enums.LicenseModule.Billing))
                    {
                        // Disposed at the end of the inner block, as in SaveNewRule.
                        using var sampleRegistrationService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                .Create<ChargeService>();
                        sampleRegistrationService.MarkOrderRecalculateByBillingRule(rule.Id);
                    }
                        
                }
            }
        }

        /// <summary>
        /// Setting Cancel vetoes the insert whenever the conflict check does not allow the save.
        /// </summary>
        private void ValidateOnInsert(EntityVetoEventArgs<BBillingRule> e)
        {
            if (!ConfirmRuleConflicts(new BillingRuleDTO(e.Entity)))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Update counterpart of ValidateOnInsert, using the same conflict check.
        /// </summary>
        private void ValidateOnUpdate(EntityCancelRequestEventArgs<BBillingRule> e)
        {
            if (!ConfirmRuleConflicts(new BillingRuleDTO(e.Entity)))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns true at once when the service reports no conflict. Otherwise the user's button
        /// choice decides: Abort opens the conflicting rules and refuses the save, Retry allows it,
        /// and any other result refuses it.
        /// </summary>
        private bool ConfirmRuleConflicts(BillingRuleDTO dto)
        {
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingRuleService>();
            if (!service.CanInsertOrUpdate(dto))
            {
                var resultMessage = MessageDialogs.ShowMessage(
                "CANNOTOVERLAPINGFULLYCPTCODE",
                "Information",
                "Show conflicts",
                "Save anyway",
                ReviewStage.Approved,
                MessageBoxButtons.AbortRetryIgnore,
                "",
                this,
                SwitchState.Off);

                switch (resultMessage)
                {
                    case DialogResult.Abort:
                        // RulesConflict is read from the same service instance that ran
                        // CanInsertOrUpdate, so the ids belong to this check.
                        var conflicts = service.RulesConflict.Select(x => x.Id).ToList();
                        ShowConflictingRules(conflicts);

                        return false;
                    case DialogResult.Retry:
                        return true;
                    default:
                        return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The splash form is shown before the nested form is constructed, since its constructor
        /// loads rules through the service. The using block disposes the nested form after the
        /// dialog call returns.
        /// </summary>
        private void ShowConflictingRules(IEnumerable<int> ids)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Loading...", false, false, ParentFormState.Unlocked);

            // Uses the id-list constructor, so only the conflicting rules appear in the nested
            // grid.
            using (var form = new BillingRuleEditForm(ids))
            {
                WinFormsHelpers.ShowDialogTracked(form, this);
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
