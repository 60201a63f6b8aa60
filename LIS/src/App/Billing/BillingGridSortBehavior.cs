/*
 * Shows panel billing rules in a grid and edits one rule's bill-to targets (insurance, client,
 * patient), bill types, payers, clients, patients, panels, name, effective date and comments. Each
 * constructor first creates the rule and test services, then hands a rule query (all rules, a
 * given query, or a filtered one) to LoadRules. LoadRules builds the controls, binds the grid
 * through a PanelBillingRuleScope, fills the lookups and wires comment and activation events.
 * ValidateForm marks missing required fields, ResetForm clears the editors, and SaveRule turns the
 * selections into a DTO, stores it and may flag orders for recalculation.
 */
using DevExpress.XtraEditors;
using LIS.Automapper;
using LIS.Enums;
using LIS.Express.Controls;
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry37))]
    internal partial class BillingGridSortBehavior : GridForm
    {
        #region Private Members

        private bool isInitialized;
        /// <summary>
        /// Set by InitializeServices; the constructors read it right away, so InitializeServices
        /// must run before any rule query is built.
        /// </summary>
        private PanelBillingRuleService panelBillingRules;
        private ITestService testService;
        private IContainer components;
        private LabeledStatusBox insuranceSelection;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit nameEdit;
        private CheckEdit billToInsuranceCheck;
        private LabeledStatusBox patientSelection;
        private GroupControl optionsGroup;
        private RelationSelector groupCheck;
        private LookupPanel clientList;
        private LookupPanel payerGrid;
        private LookupPanel billTypeGrid;
        private CheckEdit billToClientCheck;
        private CheckEdit billToPatientCheck;
        private LabeledStatusBox clientSelection;
        private SearchLookUpEditor panelLookup;
        private DateEdit effectiveDateEdit;
        private SearchLookUpControl sourceSelector;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit noteEdit;
        private ExpressCommentPanel commentPanel;
        private LabeledStatusBox testSelection;
        private LookupPanel panelGrid;
        private CommentButton comments;
        private SimpleButton helpButton;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Loads every panel billing rule the service returns.
        /// </summary>
        public BillingGridSortBehavior()
        {
            InitializeServices();

            var entities = panelBillingRules.GetAllEntities();

            LoadRules(entities);
        }

        /// <summary>
        /// Uses the caller's query as it stands, with no further filtering.
        /// </summary>
        public BillingGridSortBehavior(IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.PanelBillingRule> entities)
        {
            InitializeServices();

            LoadRules(entities);
        }

        public BillingGridSortBehavior(System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.PanelBillingRule, bool>> where)
        {
            InitializeServices();

            // The predicate is mapped to the same expression type before use, and Where on the
            // IQueryable adds it to the query instead of filtering rows here.
            var filterWhere = LISMapper.Instance.Mapper.Map<System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.PanelBillingRule, bool>>>(where);

            var entities = panelBillingRules.GetAllEntities().Where(filterWhere);

            LoadRules(entities);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each call asks the provider service for new service instances and replaces whatever the
        /// fields held before.
        /// </summary>
        private void InitializeServices()
        {
            panelBillingRules = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PanelBillingRuleService>();
            testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>();
        }

        /// <summary>
        /// Turns off required marks and select columns on the three lookup panels, and hides the
        /// warning and loading form on the relation selector; LoadRules calls it right after
        /// InitializeComponent.
        /// </summary>
        private void ResetLoadingFlags()
        {
            billTypeGrid.ShowRequiredMark = false;
            billTypeGrid.ShowSelectColumn = false;
            payerGrid.ShowRequiredMark = false;
            payerGrid.ShowSelectColumn = false;
            clientList.ShowRequiredMark = false;
            clientList.ShowSelectColumn = false;
            groupCheck.WarningVisible = false;
            groupCheck.ShowLoadingForm = false;
        }

        private void LoadRules(IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.PanelBillingRule> entities)
        {
            // Controls are built here rather than in the constructors, so every constructor gets
            // them through this method.
            InitializeComponent();
            ResetLoadingFlags();

            // Maps each entity to a PanelBillingRuleDTO inside the query; the scope gets both the
            // raw rules and this projection.
            Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.PanelBillingRule>, IQueryable<PanelBillingRuleDTO>> projectRules =
                rules => rules.Select(entity => new PanelBillingRuleDTO(entity));

            // The first lambda passes the rule query through unchanged; the second binds the
            // editor's fields through a scope that holds this form and the rule query.
            LoadGrid<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.PanelBillingRule, PanelBillingRuleDTO>(
                rules => rules,
                editor => new PanelBillingRuleScope { Owner = this, Rules = entities, ProjectRules = projectRules }.BindPanelBillingRuleFields(editor),
                null,
                false,
                true);

            // Inactive payers and panels are left out of those lookups.
            payerGrid.ExcludeInactive = true;
            panelGrid.ExcludeInactive = true;
            payerGrid.ShowSelectColumn = false;
            billTypeGrid.ShowSelectColumn = false;
            groupCheck.ShowLoadingForm = false;
            clientList.ShowSelectColumn = false;
            // The panel grid's select column is turned off only here, not in ResetLoadingFlags.
            panelGrid.ShowSelectColumn = false;

            // The lookups are filled only after their display flags above are set.
            InitBillTypes();
            InitPayers();
            InitClients();
            LoadPatients();
            InitTests();
            LoadTests();

            comments.WithTypeComment(ButtonComments.TypeComment.Comment);
            // The comment button starts disabled; saving a comment raises SaveComment.
            comments.Enabled = false;
            comments.AfterSave += new CommentButton.AfterSaveEventHandler(SaveComment);
            // The comment adorner is shown only while the form is the active window.
            Activated += OnActivated;
            Deactivate += OnDeactivated;
            helpButton.ToolTip = Resources.NoEditedFieldAlert;
        }

        private void SaveComment(object sender, EventArgs e)
        {
            // With no rule selected there is nothing to attach the comment to, so nothing is
            // stored.
            if (!SelectedId.HasValue)
                return;

            var comment = comments.GetSelectionKey();

            var providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            // A new service instance is created for this update instead of using the
            // panelBillingRules field.
            var panelBillingRuleService = providerService.Create<PanelBillingRuleService>();
            panelBillingRuleService.UpdateComment(SelectedId.Value, comment);
        }

        private void OnActivated(object sender, EventArgs e)
        {
            comments.SetAdornerVisible(true);
        }

        private void OnDeactivated(object sender, EventArgs e)
        {
            comments.SetAdornerVisible(false);
        }

        private void SetPanelEnabled(bool enabled)
        {
            optionsGroup.Enabled = true;
            UpdateEnabledStates();
        }

        /// <summary>
        /// Runs every check instead of stopping at the first failure, so all missing fields are
        /// marked at once; it only ever sets HasErrors to true and never clears it.
        /// </summary>
        private void ValidateForm(ValidationState e)
        {
            if (string.IsNullOrEmpty(nameEdit.Text))
            {
                SetFieldError(nameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            // At least one bill-to target is required; when none is checked, all three boxes are
            // marked.
            if (!billToInsuranceCheck.Checked && !billToClientCheck.Checked)
            {
                if (!billToPatientCheck.Checked)
                {
                    SetFieldError(billToInsuranceCheck, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    SetFieldError(billToClientCheck, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    SetFieldError(billToPatientCheck, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }
            }

            // Bill types are required only when billing insurance, and "select all" counts as a
            // choice.
            if (billToInsuranceCheck.Checked && !billTypeGrid.SelectAll)
            {
                if (billTypeGrid.SelectedIdsView.Count() == 0)
                {
                    SetFieldError(billTypeGrid.requiredLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }
            }

            // The payer check depends on whether the grid is enabled, not on the insurance box.
            if (payerGrid.Enabled)
            {
                if (!payerGrid.SelectAll)
                {
                    if (payerGrid.SelectedIdsView.Count() == 0)
                    {
                        SetFieldError(payerGrid.requiredLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        e.HasErrors = true;
                    }
                }
            }

            // Example: insurance is checked, the client list is not on "select all" and has no
            // selected ids, so its required label is marked.
            if (billToInsuranceCheck.Checked || billToClientCheck.Checked || billToPatientCheck.Checked)
            {
                if (!clientList.SelectAll)
                {
                    if (clientList.SelectedIdsView.Count() == 0)
                    {
                        SetFieldError(clientList.requiredLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        e.HasErrors = true;
                    }
                }
            }

            if (billToInsuranceCheck.Checked || billToClientCheck.Checked || billToPatientCheck.Checked)
            {
                // Patient selection uses the relation selector's IsChecked flag and CheckedIds in
                // place of SelectAll and SelectedIdsView.
                if (!groupCheck.IsChecked)
                {
                    if (groupCheck.CheckedIds.Count() == 0)
                    {
                        SetFieldError(groupCheck.warningLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        e.HasErrors = true;
                    }
                }
            }

            if (panelGrid.Enabled)
            {
                if (!panelGrid.SelectAll)
                {
                    if (panelGrid.SelectedIdsView.Count() == 0)
                    {
                        SetFieldError(panelGrid.requiredLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        e.HasErrors = true;
                    }
                }
            }

            // A panel must always be picked, whatever the bill-to choice.
            if (!panelLookup.SelectedRowId.HasValue)
            {
                SetFieldError(panelLookup, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (effectiveDateEdit.EditValue == null)
            {
                SetFieldError(effectiveDateEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        /// <summary>
        /// Reloads the lookup selections before resetting the check states below.
        /// </summary>
        private void ResetForm(object sender, EventArgs e)
        {
            nameEdit.Clear();
            billTypeGrid.ReloadSelection();
            payerGrid.ReloadSelection();
            clientList.ReloadSelection();
            groupCheck.CommitSelection();
            panelGrid.ReloadSelection();

            // With Delete permission the boxes are set to Indeterminate; otherwise they are
            // unchecked and "select all" is switched off.
            if (commandBar.Permissions == CommentPermissions.Delete)
            {
                billToInsuranceCheck.CheckState = CheckState.Indeterminate;
                billToClientCheck.CheckState = CheckState.Indeterminate;
                billToPatientCheck.CheckState = CheckState.Indeterminate;

                billTypeGrid.selectAllCheck.CheckState = CheckState.Indeterminate;
                payerGrid.selectAllCheck.CheckState = CheckState.Indeterminate;
                clientList.selectAllCheck.CheckState = CheckState.Indeterminate;
                groupCheck.selectAllCheck.CheckState = CheckState.Indeterminate;
            }
            else
            {
                billToInsuranceCheck.Checked = false;
                billToClientCheck.Checked = false;
                billToPatientCheck.Checked = false;
                billTypeGrid.SelectAll = false;
                payerGrid.SelectAll = false;
                clientList.SelectAll = false;
                groupCheck.IsChecked = false;
            }

            // These steps run in both branches above.
            panelGrid.SelectAll = false;
            panelLookup.CancelEditing();
            effectiveDateEdit.EditValue = null;
            comments.ClearComments();
        }

        private void SaveRule(MIVITIX.Core.Domain.Data.Entities.Billing.Rules.PanelBillingRule rule)
        {
            var dto = new PanelBillingRuleDTO(rule);

            // An empty list is stored both for "select all" and when insurance is not billed.
            // Example: BillToInsurance is true, SelectAll is off and ids {3, 7} are selected, so
            // BillTypes is [3, 7]; with SelectAll on it is empty.
            dto.BillTypes = rule.BillToInsurance && !billTypeGrid.SelectAll
                ? billTypeGrid.SelectedIdsView.ToList()
                : new List<int>();

            // Payers also need at least one selected id; otherwise the list is empty.
            dto.Payers = rule.BillToInsurance && !payerGrid.SelectAll && payerGrid.SelectedIdsView.Count() > 0
                ? payerGrid.SelectedIdsView.ToList()
                : new List<int>();

            // Client and patient lists do not depend on the bill-to flags, only on their own
            // "select all" state.
            dto.Clients = !clientList.SelectAll ? clientList.SelectedIdsView.ToList() : new List<int>();
            dto.Patients = !groupCheck.IsChecked ? groupCheck.CheckedIds.ToList() : new List<int>();

            // Tests are kept only when the rule has a PanelId, SelectAll is off and at least one
            // panel is selected.
            dto.Tests = rule.PanelId.HasValue && !panelGrid.SelectAll && panelGrid.SelectedIdsView.Count() > 0
                ? panelGrid.SelectedIdsView.ToList()
                : new List<int>();

            // The DTO carries the entity's own fields plus the lists built above.
            GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PanelBillingRuleService>().Update(dto);

            // Orders are flagged for recalculation only when the license has the Billing module
            // (as the twin BillingRuleEditForm and the other rule and code forms do; this program
            // has no data-loader availability to check). A missing license setting skips the step
            // without error.
            {
                var licenseSetting = SettingsStore.LoadSetting<LicenseSetting>();
                if (licenseSetting != null && licenseSetting.IsFeatureEnabled(LicenseModule.Billing))
                {
                    using (var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                    {
                        // Orders are flagged by the rule's id after the update has been sent, and
                        // the charge service is disposed when the using block ends.
                        chargeService.MarkOrderRecalculateByPanelBillingRule(rule.Id);
                    }
                }
            }
        }

        /// <summary>
        /// A save is vetoed when CanSaveRule rejects the rule.
        /// </summary>
        private void OnRuleSaving(EntityVetoEventArgs<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.PanelBillingRule> e)
        {
            // A DTO built from the entity is checked; Cancel is only ever set to true here, so a
            // veto already set by another handler stays in place.
            if (!CanSaveRule(new PanelBillingRuleDTO(e.Entity)))
                e.Cancel = true;
        }

        /// <summary>
        /// A delete is vetoed by the same CanSaveRule check as a save.
        /// </summary>
        private void OnRuleDeleting(EntityCancelRequestEventArgs<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.PanelBillingRule> e)
        {
            // The same DTO check as for saving; a rule that passes does not reset an existing
            // cancel.
            if (!CanSaveRule(new PanelBillingRuleDTO(e.Entity)))
                e.Cancel = true;
        }

        #endregion
    }
}
