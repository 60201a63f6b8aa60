/*
 * Backs a form for editing billing price rules. Each rule ties a charge type and item to payers,
 * bill types, clients, organisms, CPT codes and an effective date. Construction builds the
 * controls, stores an optional rule filter, creates the charge services, registers entity loading
 * with BindPriceRuleEditors as callback, then loads lookups and wires events. Editors are filled
 * in a set order: the charge combo first, then ApplyChargeSelection, then the target item id.
 * ValidateRuleInput flags missing fields. The add and save handlers map the details DTO to a rule
 * DTO and cancel the operation when ValidatePriceRuleConflicts returns false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Automapper;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.ViewModels.Rules;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(LocaleEntry60))]
    internal partial class BillingGridFilters : EntityEditForm
    {
        private const string MoreOptionsBarItemName = "barSubItemMoreOptions";
        private const string CopyFromBarItemName = "barSubItemCopyFrom";

        /// <summary>
        /// Set only in the constructor and null when no filter is passed; being readonly, it cannot
        /// be swapped after construction.
        /// </summary>
        private readonly Expression<Func<BillingPriceRuleDTO, bool>> priceRuleFilter;
        private bool isFormReady;
        /// <summary>
        /// The service fields from here through sensitivityService are assigned once by
        /// InitializeServices during construction.
        /// </summary>
        private IAditionalFeeService additionalFeeService;
        private TestService testService;
        private ProcedureService procedureService;
        private OrganismServices organismService;
        private TravelFeeService travelFeeService;
        private ISensitivityService sensitivityService;
        private ICptCodeServices cptCodeService;
        private bool isEditingExisting;

        private IContainer components;
        private LabeledStatusBox descriptionEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit nameTextEdit;
        private CheckEdit allPayersCheck;
        private LabeledStatusBox ruleCodeEdit;
        private GroupControl ruleGroup;
        private RelationSelector organismLookup;
        private RelationSelector clientSelector;
        private LookupPanel billTypeGroup;
        private LookupPanel billTypeSelector;
        private CheckEdit billToClientCheck;
        private CheckEdit billToPatientCheck;
        private ComboBoxEdit chargeComboBox;
        private LabeledStatusBox ruleNameEdit;
        private LabeledStatusBox priorityEdit;
        private LabelControl infoLabel;
        private SearchLookUpEditor chargeTarget;
        private DateEdit effectiveDateEdit;
        private SearchLookUpControl commentsSection;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit notesTextEdit;
        private LIS.Express.Controls.ExpressCommentPanel commentPanel;
        private LabeledStatusBox priceEdit;
        private CommentButton commentButton;
        private SimpleButton editedFieldButton;
        private SimpleButton unsavedChangesButton;
        private MultiSelectLookUp cptCodeGrid;
        private SimpleButton cloneRuleButton;

        //** Constructors
        public BillingGridFilters() : this(null)
        {
        }

        /// <summary>
        /// Order matters here: InitializeComponent creates the controls that ConfigureRuleEditor
        /// and InitializeControls later configure and subscribe to.
        /// </summary>
        public BillingGridFilters(Expression<Func<BillingPriceRuleDTO, bool>> filter = null)
        {
            InitializeComponent();

            this.priceRuleFilter = filter;

            InitializeServices();
            ConfigureRuleEditor();
            InitializeControls();
        }

        /// <summary>
        /// Opens the form preset for one chargeable item. The charge type is set first so that
        /// ApplyChargeSelection can run for that charge before the item id is pushed into chargeTarget.
        /// </summary>
        public BillingGridFilters(BillingCharge charge, int associatedItemId, BillingType billingType = BillingType.FinalBill)
            : this()
        {
            // The combo item pairs the charge's display string with the enum value, so
            // ApplyChargeSelection can read the charge from the combo.
            chargeComboBox.EditValue = new EnumItem(charge.ValueToString(true), charge);

            // Called synchronously from the constructor. It is async void, so the lines after
            // it run as soon as the call returns.
            ApplyChargeSelection();

            // Alias only; the lookup editor is changed in place.
            var model = chargeTarget;

            // Each listed charge takes the passed id, so Tests with id 42 selects row 42. Any
            // charge not listed gets 0 rather than null, and 0 still counts as a value for the
            // HasValue check in ValidateRuleInput.
            model.SelectedRowId = charge switch
            {
                BillingCharge.Tests => associatedItemId,
                BillingCharge.AdditionalFees => associatedItemId,
                BillingCharge.Procedures => associatedItemId,
                BillingCharge.TravelFees => associatedItemId,
                BillingCharge.Organisms => associatedItemId,
                BillingCharge.Sensitivities => associatedItemId,
                _ => 0,
            };
            // Refreshing after the id is set makes the lookup show the chosen row.
            model.RefreshView();

            // Exactly one payer box is checked per billing type. A billing type not listed here
            // leaves all three unchecked, and ValidateRuleInput then flags the payer boxes.
            switch (billingType)
            {
                case BillingType.FinalBill:
                    allPayersCheck.Checked = true;
                    break;
                case BillingType.BilledOutsideLIS:
                    billToPatientCheck.Checked = true;
                    break;
                case BillingType.Other:
                    billToClientCheck.Checked = true;
                    break;
            }
        }

        //** Private Methods
        private void BindGridRule(BillingPriceRuleGridDTO selectedBillingPriceRule
            , IList<M2MBillingCptCodePriceRuleDTO> selectedCptCodeBillingPriceRule)
        {
            // Loads a grid row into the editors, in the same order as the preset constructor:
            // charge, then ApplyChargeSelection, then the item id.
            chargeComboBox.EditValue = new EnumItem(selectedBillingPriceRule.Charge.ValueToString(true), selectedBillingPriceRule.Charge);

            ApplyChargeSelection();

            effectiveDateEdit.EditValue = selectedBillingPriceRule.EffectiveDate;

            // The item id comes from the DTO property matching the charge. An unlisted charge
            // yields null, which ValidateRuleInput reports as a missing item.
            this.chargeTarget.SelectedRowId = selectedBillingPriceRule.Charge switch
            {
                BillingCharge.Tests => selectedBillingPriceRule.TestId,
                BillingCharge.AdditionalFees => selectedBillingPriceRule.AdditionalFeeId,
                BillingCharge.Procedures => selectedBillingPriceRule.ProcedureId,
                BillingCharge.TravelFees => selectedBillingPriceRule.TravelFeeId,
                BillingCharge.Organisms => selectedBillingPriceRule.OrganismId,
                BillingCharge.Sensitivities => selectedBillingPriceRule.SensitivityId,
                _ => null,
            };
            this.chargeTarget.RefreshView();

            // The CPT selection is replaced with the given list for this rule.
            this.cptCodeGrid.SelectedItems = selectedCptCodeBillingPriceRule;
        }

        private void InitializeServices()
        {
            // Each service is created through the provider service registered in the global
            // configuration, using the same lookup each time.
            additionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>();
            testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>();
            procedureService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ProcedureService>();
            organismService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrganismServices>();
            travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
            sensitivityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SensitivityService>();
        }

        private void ConfigureRuleEditor()
        {
            // Registers the entity, details and grid DTO types for this editor.
            // BindPriceRuleEditors is the binding callback.
            this.LoadEntities<BillingPriceRuleDTO, BillingPriceRuleDetailsDTO, BillingPriceRuleGridDTO>(BindPriceRuleEditors, null, false, true);
        }

        private void InitializeControls()
        {
            // Required marks and select columns are hidden on both panels; ValidateRuleInput
            // instead places its errors on their requiredLabel.
            billTypeSelector.ShowRequiredMark = false;
            billTypeSelector.ShowSelectColumn = false;

            billTypeGroup.ShowRequiredMark = false;
            billTypeGroup.ShowSelectColumn = false;

            // Warnings start hidden on both selectors; validation errors go to their warningLabel.
            clientSelector.WarningVisible = false;
            clientSelector.ShowLoadingForm = false;

            organismLookup.WarningVisible = false;
            organismLookup.ShowLoadingForm = false;

            // The load calls below run in this order during construction. Two of them are
            // async and not awaited, so their data may arrive after the form is shown.
            LoadBillTypes();
            ChoosePayers();
            LoadClients();
            LoadPatients();
            PopulateChargeItems();
            LoadCptCodes();

            // The comment button is typed for plain comments and starts disabled; SaveComment runs
            // after it saves.
            commentButton.WithTypeComment(TypeComment.Comment);
            commentButton.Enabled = false;
            commentButton.AfterSave += SaveComment;

            // Rule editing follows form focus: enabled when the form is activated, disabled when
            // it loses activation.
            Activated += EnableRuleEditing;
            Deactivate += DisableRuleEditing;

            // The toolbar's own event args are dropped and EventArgs.Empty is passed, so
            // ClearAllRules keeps a plain event-handler signature.
            toolbar.StateChanged += (sender, e) => ClearAllRules(sender, EventArgs.Empty);
            toolbar.Saved += SelectAllRules;

            // Both buttons share the same tooltip resource.
            unsavedChangesButton.ToolTip = Resources.NoEditedFieldAlert;
            editedFieldButton.ToolTip = Resources.NoEditedFieldAlert;

            // Every change of grid selection runs ShowLimitMessage.
            grid.SelectionChanged += ShowLimitMessage;

            cloneRuleButton.ToolTip = Resources.PriceRuleCloneBtnToolTip;
        }

        /// <summary>
        /// Converts the grid's selected row handles into the row objects behind them.
        /// </summary>
        private IEnumerable<BillingPriceRuleGridDTO> GetSelectedRules()
        {
            // Obtengo los registros padres seleccionados
            var gridView = grid.GridView;
            // Any row whose object is not a BillingPriceRuleGridDTO, including null, is dropped;
            // three selected rows with one group row yield two. ToList fixes the result, so later
            // selection changes do not alter it.
            var parentBillingPriceRuleGridDTOList = gridView.GetSelectedRows().Select(i => gridView.GetRow(i))
                .Where(row => row is BillingPriceRuleGridDTO)
                .Select(row => row as BillingPriceRuleGridDTO).ToList();
            return parentBillingPriceRuleGridDTOList;
        }

        /// <summary>
        /// Sets ruleGroup.Enabled to true, then UpdateEnabledStates recomputes the dependent
        /// controls.
        /// </summary>
        private void SetEditingEnabled(bool value)
        {
            ruleGroup.Enabled = true;
            UpdateEnabledStates();
        }

        /// <summary>
        /// Checks run independently with no early return, so every missing field is marked in one
        /// pass. HasErrors is only ever set to true here, never cleared.
        /// </summary>
        private void ValidateRuleInput(ValidationState e)
        {
            if (string.IsNullOrEmpty(nameTextEdit.Text))
            {
                SetFieldError(nameTextEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            // At least one payer box must be checked; when none is, all three are marked.
            if (!allPayersCheck.Checked && !billToClientCheck.Checked && !billToPatientCheck.Checked)
            {
                SetFieldError(allPayersCheck, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                SetFieldError(billToClientCheck, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                SetFieldError(billToPatientCheck, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            // A bill type is required only under all payers: either SelectAll or at least one
            // selected id passes.
            if (allPayersCheck.Checked)
            {
                if (!billTypeSelector.SelectAll && !billTypeSelector.SelectedIdsView.Any())
                {
                    SetFieldError(billTypeSelector.requiredLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }
            }

            // The group panel is checked only while it is enabled, so a disabled panel never
            // blocks saving.
            if (billTypeGroup.Enabled)
            {
                if (!billTypeGroup.SelectAll && !billTypeGroup.SelectedIdsView.Any())
                {
                    SetFieldError(billTypeGroup.requiredLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }
            }

            // Passes when the selector's own check is set or at least one client id is checked.
            if (allPayersCheck.Checked || billToClientCheck.Checked || billToPatientCheck.Checked)
            {
                if (!clientSelector.IsChecked && !clientSelector.CheckedIds.Any())
                {
                    SetFieldError(clientSelector.warningLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }
            }

            // Same rule as clients: the selector's own check or at least one checked organism id.
            if (allPayersCheck.Checked || billToClientCheck.Checked || billToPatientCheck.Checked)
            {
                if (!organismLookup.IsChecked && !organismLookup.CheckedIds.Any())
                {
                    SetFieldError(organismLookup.warningLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }
            }

            // An item must be picked in the charge combo.
            if (chargeComboBox.SelectedItem == null)
            {
                SetFieldError(chargeComboBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            // Only null fails here; the 0 set by the preset constructor for unlisted charges
            // passes.
            if (!chargeTarget.SelectedRowId.HasValue)
            {
                SetFieldError(chargeTarget, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            // A null date fails; any date value passes.
            if (effectiveDateEdit.EditValue == null)
            {
                SetFieldError(effectiveDateEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            // At least one CPT code row must be selected.
            if (!cptCodeGrid.SelectedIndexes.Any())
            {
                SetFieldError(cptCodeGrid, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        /// <summary>
        /// Maps the edited details into a rule DTO before the conflict check. A false result
        /// cancels the save.
        /// </summary>
        private void HandleRuleSaving(EntityCancelRequestData<BillingPriceRuleDetailsDTO> e)
        {
            var DTO = LISMapper.Instance.Mapper.Map<BillingPriceRuleDetailsDTO, BillingPriceRuleDTO>(e.Entity);

            if (!ValidatePriceRuleConflicts(DTO))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same conflict check as saving, so a new rule is refused under the same conditions as an
        /// edited one.
        /// </summary>
        private void HandleRuleAdding(EntityCancelEventData<BillingPriceRuleDetailsDTO> e)
        {
            var DTO = LISMapper.Instance.Mapper.Map<BillingPriceRuleDetailsDTO, BillingPriceRuleDTO>(e.Entity);

            if (!ValidatePriceRuleConflicts(DTO))
            {
                e.Cancel = true;
            }
        }
    }
}
