using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    /// <summary>
    /// Class PriceRuleEditor
    /// </summary>
    [Area(typeof(LocaleEntry60))]
    internal partial class PriceRuleEditor : GridForm
    {
        private bool isInitializing;

        private bool isLoading;

        private IContainer components;

        private LabeledStatusBox ruleLayoutItem;

        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit commentTextEdit;

        private CheckEdit billToInsuranceCheck;

        private LabeledStatusBox feeLayoutItem;

        private GroupControl ruleGroup;

        private RelationSelector patientsSelector;

        private LookupPanel clientsSelector;

        private LookupPanel payersSelector;

        private LookupPanel billTypesSelector;

        private CheckEdit billToClientCheck;

        private CheckEdit billToPatientCheck;

        private ComboBoxEdit chargeComboBox;

        private LabeledStatusBox ageLayoutItem;

        private LabeledStatusBox rangeLayoutItem;

        private LabelControl statusLabel;

        private SearchLookUpEditor percentEdit;

        private DateEdit effectiveDate;

        private SearchLookUpControl ruleEditor;

        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit notesTextEdit;

        private ExpressCommentPanel commentPanel;

        private LabeledStatusBox sensitivityLayoutItem;

        private CommentButton commentButtons;

        private SimpleButton acceptButton;

        private SimpleButton cancelButton;

        private MultiSelectLookUp billingSummary;

        /// <summary>
        /// The price rule service.
        /// </summary>
        private readonly IPriceRuleService priceRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>();

        /// <summary>
        /// The aditional fee service.
        /// </summary>
        private readonly IAditionalFeeService additionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>();

        /// <summary>
        /// The CPT code service.
        /// </summary>
        private readonly CptCodeServiceHandle cptCodeService = new CptCodeServiceHandle();

        /// <summary>
        /// The procedure service.
        /// </summary>
        private readonly ProcedureQueryService procedureService = new ProcedureQueryService();

        /// <summary>
        /// The query provider.
        /// </summary>
        private readonly OrganismLookup queryProvider = new OrganismLookup();

        /// <summary>
        /// The travel fee service
        /// </summary>
        private readonly TravelFeeService travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();

        /// <summary>
        /// The sensitvity service.
        /// </summary>
        private readonly ISensitivityService sensitivityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SensitivityService>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PriceRuleEditor"/> class.
        /// </summary>
        /// <param name="ids">The ids of the rules to show, or null for all rules.</param>
        public PriceRuleEditor(IEnumerable<int> ids = null)
        {
            // A null ids list shows every rule; a non-null but empty list shows no rules at all,
            // since no Id can be contained in it.
            var rules = ids != null
                ? this.priceRuleService.GetAllEntities().Where(x => ids.Contains(x.Id))
                : this.priceRuleService.GetAllEntities();

            this.LoadRules(rules);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PriceRuleEditor"/> class.
        /// </summary>
        /// <param name="rules">The rules.</param>
        private PriceRuleEditor(IQueryable<BillingPriceRule> rules)
        {
            this.LoadRules(rules);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PriceRuleEditor"/> class.
        /// </summary>
        /// <param name="summaryResults">The summary results ids.</param>
        public PriceRuleEditor(Dictionary<int, SummaryResult> summaryResults)
        {
            // Only rules whose Id is a key of summaryResults are listed, so an empty dictionary
            // yields an empty grid.
            var rules = this.priceRuleService.GetAllEntities().Where(x => summaryResults.Keys.Contains(x.Id));
            this.LoadRules(rules);
            // Runs after LoadRules because the grid is created and bound there; the summary values
            // are then attached to the rows already loaded.
            this.Grid.AddSummaryColumn(summaryResults);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PriceRuleEditor"/> class.
        /// </summary>
        /// <param name="charge">The charge.</param>
        /// <param name="chargeId">The charge id</param>
        /// <param name="billingType">Type of the billing.</param>
        public PriceRuleEditor(BillingCharge charge, int chargeId, BillingType billingType = BillingType.Test)
            : this((IEnumerable<int>)null)
        {
            this.chargeComboBox.EditValue = new EnumItem(EnumHelper.ValueToString(charge, true), charge);
            // Refreshes with the preset charge type before choosing an item, so the item list
            // matches that charge type.
            this.ChargeComboBox_SelectedIndexChanged(this, new EventArgs());

            int selectedId;
            // Only these charge types carry an item id of their own; for any other type the given
            // id is ignored and 0 is selected.
            switch (charge)
            {
                case BillingCharge.Test:
                case BillingCharge.Panel:
                case BillingCharge.Profile:
                case BillingCharge.Instrument:
                case BillingCharge.Quantifiable:
                case BillingCharge.Department:
                    selectedId = chargeId;
                    break;
                default:
                    selectedId = 0;
                    break;
            }

            // RefreshView must follow the change of SelectedRowId for the editor to show the new
            // selection.
            this.percentEdit.SelectedRowId = selectedId;
            this.percentEdit.RefreshView();

            // A billing type outside these three leaves all three bill-to checks as they are.
            switch (billingType)
            {
                case BillingType.Test:
                    this.billToInsuranceCheck.Checked = true;
                    break;
                case BillingType.Client:
                    this.billToClientCheck.Checked = true;
                    break;
                case BillingType.Organization:
                    this.billToPatientCheck.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Resets the edit states of the selectors.
        /// </summary>
        private void ResetEditStates()
        {
            this.billTypesSelector.ShowRequiredMark = false;
            this.billTypesSelector.ShowSelectColumn = false;
            this.payersSelector.ShowRequiredMark = false;
            this.payersSelector.ShowSelectColumn = false;
            this.clientsSelector.ShowRequiredMark = false;
            this.clientsSelector.ShowSelectColumn = false;
            this.patientsSelector.WarningVisible = false;
            this.patientsSelector.ShowLoadingForm = false;
        }

        /// <summary>
        /// Loads the rules into the form.
        /// </summary>
        /// <param name="rules">The rules.</param>
        private void LoadRules(IQueryable<BillingPriceRule> rules)
        {
            // Every constructor goes through this method, so the designer controls are created
            // here and must exist before any selector or grid setting below.
            this.InitializeComponent();
            // Clears required marks, select columns, warnings and loading forms so each load
            // starts from the same selector state.
            this.ResetEditStates();
            // The editor callback binds the given rules; the grid query itself is passed through
            // unchanged, so any filtering must already be applied to rules.
            this.LoadGrid<BillingPriceRule, PriceRuleDTO>(query => query, editor => new PriceRuleBindings { Owner = this, Rules = rules }.BindPriceRule(editor), null, false, true);

            // Inactive payers are hidden from the payer selector for every rule shown.
            this.payersSelector.ExcludeInactive = true;
            this.payersSelector.ShowSelectColumn = false;
            this.billTypesSelector.ShowSelectColumn = false;
            this.patientsSelector.ShowLoadingForm = false;
            this.clientsSelector.ShowSelectColumn = false;

            this.LoadBillTypes();
            this.LoadPayers();
            this.LoadClients();
            this.LoadPatients();
            this.LoadChargeOptions();
            this.LoadCptCodes();

            this.commentButtons.WithTypeComment(TypeComment.Comment);
            // Stays disabled until something enables it; SaveComment also writes nothing while no
            // rule is selected.
            this.commentButtons.Enabled = false;

            // Handlers are attached once per LoadRules call; since each constructor calls it once,
            // each form gets one subscription per event.
            this.commentButtons.AfterSave += this.SaveComment;
            this.Activated += this.OnFormActivated;
            this.Deactivate += this.OnFormDeactivated;
            this.commandBar.AdvancedClicked += this.HandleSelectAllOff;
            this.commandBar.PartialStarted += this.HandleSelectAllOn;

            this.cancelButton.ToolTip = LIS.Properties.Resources.NoEditedFieldAlert;
            this.acceptButton.ToolTip = LIS.Properties.Resources.NoEditedFieldAlert;
        }

        /// <summary>
        /// Handles the AfterSave event of the comment buttons.
        /// This event saves the comment in the selected price rule.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SaveComment(object sender, EventArgs e)
        {
            // Read before the selection check, but only written when a rule is selected.
            string comment = this.commentButtons.GetSelectionKey();
            if (this.SelectedId.HasValue)
            {
                // A separate service is created and disposed for this single update rather than
                // using the field, so the update runs on its own instance.
                using (var priceRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>())
                {
                    priceRuleService.UpdateComment(this.SelectedId.Value, comment);
                }
            }
        }

        /// <summary>
        /// The comment adorner is shown only while this form is the active window.
        /// </summary>
        private void OnFormActivated(object sender, EventArgs e)
        {
            this.commentButtons.SetAdornerVisible(true);
        }

        /// <summary>
        /// Hides the adorner when focus leaves the form, so it does not show over other windows.
        /// </summary>
        private void OnFormDeactivated(object sender, EventArgs e)
        {
            this.commentButtons.SetAdornerVisible(false);
        }

        /// <summary>
        /// Enables the rule group and updates the group states.
        /// </summary>
        /// <param name="enabled">The requested state.</param>
        private void SetRuleGroupEnabled(bool enabled)
        {
            this.ruleGroup.Enabled = true;
            this.UpdateGroupStates();
        }
    }
}
