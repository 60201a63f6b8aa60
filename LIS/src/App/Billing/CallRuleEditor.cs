/*
 * Shows call rules in a grid form and turns the values of its editor controls back into rule enum
 * values. Each constructor chooses which rules appear: all rules, the rules of one client, or the
 * rules whose ids are in a given set. It then calls InitializeCache, which loads the filtered
 * entities through the provider service into the grid and subscribes to one grid event. The
 * private helpers each read one control or a pair of check boxes and return an operator, test
 * type, cut-off flag or priority set.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using LIS.Express.Controls.Button;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        /// <summary>
        /// Assigned only by the int constructor and read by its filter lambda when the query runs;
        /// otherwise it stays 0.
        /// </summary>
        private readonly int clientId;
        private IProviderService providerService;
        /// <summary>
        /// Stays null for the parameterless constructor, and InitializeCache then loads every rule
        /// without a Where clause.
        /// </summary>
        private readonly Expression<Func<CallRule, bool>> callRuleFilter;

        private string firstRxValue;
        private string negativeRxText;

        private IContainer components;
        private PanelControl bottomPanel;
        private ExpressQuantityButton quantityButtonSecond;
        private ExpressQuantityButton quantityButtonFirst;
        private SimpleButton actionButton;
        private PanelControl headerPanel;
        private TextEdit codeEdit;
        private TextEdit barcodeTextEdit;
        private LabeledStatusBox firstStatusBox;
        private LabeledStatusBox secondStatusBox;
        private SimpleButton applyButton;
        private ExpressQuantityButton patientsButton;
        private ExpressQuantityButton physiciansButton;
        private CommentButton commentHelper;
        private SimpleSeparator separator;
        private SplitterItem splitter;
        private PanelControl topPanel;
        private PanelControl mainPanel;
        private PanelControl advancedPanel;
        private LabelControl notesLabel;
        private MemoEdit notesMemo;
        private PanelControl secondPanel;
        private PanelControl sequencingPanel;
        private CheckedComboBoxEdit firstValueCombo;
        private CheckEdit cutOffFlagTwoCheck;
        private CheckEdit cutOffFlagOneCheck;
        private TextEdit calculatedConcentrationEdit;
        private TextEdit frequencyTextEdit;
        private ComboBoxEdit comparisonTextCombo;
        private LabelControl firstCriteriaLabel;
        private LabelControl secondCriteriaLabel;
        private LabelControl thirdCriteriaLabel;
        private LabelControl fourthCriteriaLabel;
        private PanelControl fourthPanel;
        private ComboBoxEdit comparisonOperatorCombo;
        private LabelControl operatorLabel;
        private LabelControl commentLabel;
        private TextEdit commentTextEdit;
        private LabelControl normalFlagsLabel;
        private CheckedComboBoxEdit normalFlagsCombo;
        private GroupControl firstGroup;
        private GroupControl secondGroup;
        private GroupControl thirdGroup;
        private GroupControl fourthGroup;
        private BackgroundWorker backgroundWorker;
        private ComboBoxEdit testTypeCombo;
        private CheckedComboBoxEdit diagnosisCheckedEdit;
        private LabeledStatusBox testTypeLabel;
        private LabelControl diagnosisLabel;
        private LookupPanel ProviderEdit;
        private TextEdit microAlphaResultEdit;
        private LabelControl microAlphaResultLabel;
        private CheckedComboBoxEdit alphaMicroFlagsCombo;
        private LabelControl alphaMicroFlagsLabel;
        private LabelControl microFlagsLabel;
        private CheckedComboBoxEdit microFlagsCombo;
        private RadioGroup modeRadioGroup;
        private SimpleButton cancelButton;
        private LabeledStatusBox FirstToggle;

        private readonly HoverTooltip Pages = new HoverTooltip();

        /// <summary>
        /// Maps each operator to its display text. GetComparisonOperator searches this map by text,
        /// so the texts must stay distinct, or its SingleOrDefault call throws. Undefined is paired
        /// with an empty string.
        /// </summary>
        private IReadOnlyDictionary<ComparisonOperator, string> comparisonOperatorLabels = new Dictionary<ComparisonOperator, string>
        {
            { ComparisonOperator.Undefined, string.Empty },
            { ComparisonOperator.Equal, ResourceStrings.GetString2(6500) },
            { ComparisonOperator.GreaterThan, ResourceStrings.GetString2(6432) },
            { ComparisonOperator.GreaterThanOrEqual, ResourceStrings.GetString2(6443) },
            { ComparisonOperator.LessThan, ResourceStrings.GetString2(6435) },
            { ComparisonOperator.LessThanOrEqual, ResourceStrings.GetString2(6438) },
            { ComparisonOperator.Between, ResourceStrings.GetString2(315855) }
        };

        /// <summary>
        /// No filter is set, so the grid lists every call rule.
        /// </summary>
        public CallRuleEditor()
        {
            InitializeComponent();
            InitializeCache();
        }

        /// <summary>
        /// InitializeComponent runs first so the controls exist before InitializeCache disables
        /// them. The filter reads clientId through the instance, so the id stored here is the one
        /// compared when the query executes.
        /// </summary>
        public CallRuleEditor(int id)
        {
            InitializeComponent();
            clientId = id;

            callRuleFilter = x => x.ClientId == clientId;

            InitializeCache();
        }

        /// <summary>
        /// The lambda captures the ids sequence itself, so membership is checked against whatever
        /// that sequence yields when the rule query is evaluated.
        /// </summary>
        public CallRuleEditor(IEnumerable<int> ids)
        {
            InitializeComponent();

            callRuleFilter = x => ids.Contains(x.Id);

            InitializeCache();
        }

        /// <summary>
        /// Shared by every constructor. It must run after InitializeComponent and after
        /// callRuleFilter is set, because it both disables the controls and reads the filter.
        /// </summary>
        private void InitializeCache()
        {
            var bindingState = new BindingState();
            bindingState.Editor = this;
            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            // The controls are disabled before any rules are loaded into the grid.
            DisableAllControls();
            ConfigureToolTip();
            bindingState.CallRuleFilter = CachedDelegates.Instance.HasNoRecipients;
            bindingState.CallRuleColor = CachedDelegates.Instance.GetRedColor;
            // A non-null filter narrows the full entity set with Where. A null filter passes every
            // entity through.
            bindingState.CallRules = callRuleFilter != null
                ? providerService.Create<CallRuleService>().GetAllEntities().Where(callRuleFilter)
                : providerService.Create<CallRuleService>().GetAllEntities();

            LoadGrid<CallRule, CallRuleDTO>(CachedDelegates.Instance.PassThroughRules, bindingState.BindCallRule, null, false, true);

            // OnRuleSelectionChanged is attached to the grid's PrintRequested event, not to a
            // selection event.
            reportGrid.PrintRequested += OnRuleSelectionChanged;

            FormHelpSection = ErrorCode.Code127;
        }

        /// <summary>
        /// Expands a rule's Priority flags into the individual enum values it contains. For
        /// example, a Priority that combines two members yields those two members. If the enum has
        /// a zero-valued member, it is always included, because HasFlag with zero returns true.
        /// </summary>
        private Expression<Func<CallRule, IEnumerable<OrderPriority>>> BuildPriorityFilter()
        {
            var allEnumValues = Enum.GetValues(typeof(OrderPriority)).Cast<OrderPriority>();

            return entity => allEnumValues.Where(priorityEnumValue => entity.Priority.HasFlag(priorityEnumValue));
        }

        /// <summary>
        /// Returns the values of the checked items cast to OrderPriority. Unchecked and
        /// indeterminate items are skipped, so a combo with nothing checked yields an empty
        /// sequence.
        /// </summary>
        private Func<CheckedComboBoxEdit, IEnumerable<OrderPriority>> GetPrioritySelector()
        {
            return comboBox =>
            {
                return comboBox.Properties.GetItems().OfType<CheckedListBoxItem>()
                    .Where(item => item.CheckState == CheckState.Checked)
                    .Select(item => (OrderPriority)item.Value);
            };
        }

        /// <summary>
        /// Empty or null text gives Undefined. Any other text is looked up by value, and text that
        /// matches no label falls back to the enum's default value.
        /// </summary>
        private ComparisonOperator GetComparisonOperator(ComboBoxEdit comboBoxEdit)
        {
            if (string.IsNullOrEmpty((string)comboBoxEdit.EditValue))
            {
                return ComparisonOperator.Undefined;
            }

            return comparisonOperatorLabels.SingleOrDefault(x => x.Value == (string)comboBoxEdit.EditValue).Key;
        }

        /// <summary>
        /// The combo text must equal an enum member name exactly, because the comparison is
        /// case-sensitive. Single throws if no member matches, while empty or null text returns
        /// Undefined.
        /// </summary>
        private TestType GetTestType()
        {
            var stringTestTypeValue = (string)testTypeCombo.EditValue;
            if (string.IsNullOrEmpty(stringTestTypeValue))
            {
                return TestType.Undefined;
            }

            return Enum.GetValues(typeof(TestType))
                .Cast<TestType>()
                .Single(x => x.ToString() == stringTestTypeValue);
        }

        /// <summary>
        /// The two check boxes form a truth table: both checked gives DateTimeCutOff, only the
        /// first gives CutOff, only the second gives TimeCutOff, and neither gives NoCutOff.
        /// </summary>
        private SpecificCutOffFlag GetCutOffFlag()
        {
            if (cutOffFlagOneCheck.Checked)
            {
                if (cutOffFlagTwoCheck.Checked)
                {
                    return SpecificCutOffFlag.DateTimeCutOff;
                }
                else
                {
                    return SpecificCutOffFlag.CutOff;
                }
            }
            else
            {
                if (cutOffFlagTwoCheck.Checked)
                {
                    return SpecificCutOffFlag.TimeCutOff;
                }
                else
                {
                    return SpecificCutOffFlag.NoCutOff;
                }
            }
        }
    }
}
