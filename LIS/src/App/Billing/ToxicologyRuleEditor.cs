/*
 * Provides the editing form for toxicology autovalidation rules, built on a shared rule-editor
 * base whose controls and hooks it extends. The constructor builds the extra controls, fills the
 * operator list, sets up the clinical-range lookup, and leaves every toxicology field disabled.
 * Choosing a result type then enables one of two field sets: operator, value, delta checkbox and
 * apply-to radio for quantitative rules, or the clinical-range lookup for text rules. LoadRule
 * copies a toxicology DTO into these controls, and SaveRule reads them back into a new DTO that it
 * hands to the toxicology service. ValidateInputs checks the same controls, with separate rules
 * for each result type.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using LIS.Express.AccessDbRelation;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;


namespace App.Billing
{
    /// <summary>
    /// Defines the <see cref="ToxicologyRuleEditor" />
    /// </summary>
    [Area(typeof(BackupMenuItem))]
    internal class ToxicologyRuleEditor : AutovalidationRuleEditor
    {
        #region Private fields

        /// <summary>
        /// Defines the ResultTypeIndex.
        /// </summary>
        private static readonly ResultType[] ResultTypeIndex = new[] {
                                                                         ResultType.Quantitative, ResultType.Text
                                                                     };

        /// <summary>
        /// Defines the Operators.
        /// </summary>
        private static readonly ComparisonOperator[] Operators = {ComparisonOperator.NotEqualTo, ComparisonOperator.LessThanOrEqualTo, ComparisonOperator.LessThan, ComparisonOperator.GreaterThanOrEqualTo, ComparisonOperator.GreaterThan, ComparisonOperator.EqualTo, ComparisonOperator.None };

        /// <summary>
        /// Dispose disposes this container only when it is non-null.
        /// </summary>
        private IContainer components;
        private LabelControl FirstCaption;
        /// <summary>
        /// Multi-select list of alpha clinical ranges; its selected ids become the DTO's
        /// ClinicalRanges on save.
        /// </summary>
        private LookupPanel TestResultSearchLookUpEdit;
        private CheckEdit DeltaRangeCheckCheckEdit;
        private TextEdit MessageDeltaCheckTextEdit;
        /// <summary>
        /// Holds one ComparisonOperatorDisplay per entry of Operators; the selected item's Value
        /// becomes the DTO's Expression.
        /// </summary>
        private ComboBoxEdit DeltaComparisonOperatorComboBox;
        private LabelControl SeparatorLabel;
        /// <summary>
        /// Two-item group where index 0 maps to Supplimental, 1 to Reflex, and -1 (nothing
        /// selected) to None in both LoadRule and SaveRule.
        /// </summary>
        private RadioGroup TestApplyToRadioButton;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ToxicologyRuleEditor"/> class.
        /// </summary>
        public ToxicologyRuleEditor()
        {
            // Must run first, because the setup calls below use the controls created here.
            InitializeComponent();

            this.SetRepositoryItems();
            this.SetConfigurations();
            // Passes the toxicology entity and DTO types to the base editor's rule setup.
            this.InitializeRule<AutovalidationRuleToxicology, AutovalidationRuleToxicologyDTO>();
            // Toxicology fields stay disabled until OnResultTypeChanged enables the set that
            // matches the chosen result type.
            this.SetControlState(isFieldEnabled: false);

            this.Text = LIS.Properties.Resources.AutovalidationRuleToxicology;
        }

        #endregion

        #region EntityBridge methods

        /// <inheritdoc/>
        protected override IQueryable<TLisEntity> GetRuleQuery<TLisEntity>()
        {
            // The service's query is cast with 'as', so a TLisEntity that does not match the
            // service's domain type yields null instead of throwing.
            return GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AutovalidationRuleToxicologyService>().GetAllDomain() as IQueryable<TLisEntity>;
        }

        /// <inheritdoc/>
        protected override Func<IQueryable<TLisEntity>, IQueryable<TSelectBindingModel>> GetRuleProjection<TLisEntity, TSelectBindingModel> ()
            => (Func<IQueryable<TLisEntity>, IQueryable<TSelectBindingModel>>) (object) AutovalidationRuleToxicologyService.ProjectionToxicology();

        /// <summary>
        /// Adding Test Type filters
        /// </summary>
        /// <returns>Filter expression for Test objects</returns>
        protected override Expression<Func<TestDTO, bool>> GetTestFilter()
        {
            // The test picker accepts generic tests as well as rule-based ones, even though the
            // TestType property reports only RuleBased.
            return (x => x.Type == TestType.RuleBased || x.Type == TestType.Generic);
        }

        /// <inheritdoc/>
        protected override TestType TestType => TestType.RuleBased;

        /// <inheritdoc/>
        protected override IEnumerable<ResultType> ResultTypes => ResultTypeIndex;

        #endregion

        #region Methods

        /// <summary>
        /// The SetRepositoryItems.
        /// </summary>
        private void SetRepositoryItems()
        {
            // Typed text in the operator combo is upper-cased.
            DeltaComparisonOperatorComboBox.Properties.CharacterCasing = CharacterCasing.Upper;

            // Items appear in the order of Operators, so None is also selectable and is treated by
            // ValidateInputs the same as no selection.
            DeltaComparisonOperatorComboBox.Properties.Items.AddRange(
                Operators
                    .Select(op => new ComparisonOperatorDisplay(op))
                    .ToList());
        }
        /// <summary>
        /// The SetConfigurations.
        /// </summary>
        private void SetConfigurations()
        {
            // The predicate limits clinical ranges to rule-based and generic tests, the same test
            // types that GetTestFilter allows.
            var clinicalRanges = new ClinicalRangeAlphaDbRelation
            {
                ListIds = new List<int>(),
                Predicate = x => x.TestType == TestType.RuleBased || x.TestType == TestType.Generic
            };

            // Both sort passes use the same column set in descending order; Configure then limits
            // the grid to Result, Flag and Test, and the Id column gets an empty display name.
            this.TestResultSearchLookUpEdit
                .SetSource<ClinicalRangeAlphaDTO, AlphaRangeForm>(clinicalRanges, "", query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(c => c.Id, column => column.WithCaption("").FitToBestWidth().WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center))
                        .AddEditableColumn(c => c.Result)
                        .AddEditableColumn(c => c.Flag)
                        .AddEditableColumn(c => c.TestCode, column => column.WithCaption(LIS.Properties.Resources.TestCode))
                        .AddEditableColumn(c => c.Test)
                        .AddEditableColumn(c => c.ActiveDisplay, column => column.WithCaption(LIS.Properties.Resources.Messages)),
                        ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(c => c.Id, column => column.WithCaption("").FitToBestWidth().WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center))
                        .AddEditableColumn(c => c.Result)
                        .AddEditableColumn(c => c.Flag)
                        .AddEditableColumn(c => c.TestCode, column => column.WithCaption(LIS.Properties.Resources.TestCode))
                        .AddEditableColumn(c => c.Test)
                        .AddEditableColumn(c => c.ActiveDisplay, column => column.WithCaption(LIS.Properties.Resources.Messages)),
                        ColumnSortOrder.Descending))
                .Configure<ClinicalRangeAlphaDTO>(grid => grid
                    .AddEditableColumn(c => c.Result)
                    .AddEditableColumn(c => c.Flag)
                    .AddEditableColumn(c => c.Test))
                .SetDisplayName<ClinicalRangeAlphaDTO>(c => c.Id, "");

            // Runs after the source is configured; the two flags that follow override the designer
            // values, which set both to true.
            this.TestResultSearchLookUpEdit.RefreshLayout();
            this.TestResultSearchLookUpEdit.ShowRequiredMark = false;
            this.TestResultSearchLookUpEdit.ShowCheckPanel = false;
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// The LoadRule.
        /// </summary>
        /// <param name="baseForm">The baseForm<see cref="AutovalidationRuleDTO"/>.</param>
        protected override void LoadRule(AutovalidationRuleDTO baseForm)
        {
            // Base fields load first; a DTO that is not a toxicology DTO stops after that and
            // leaves the toxicology controls unchanged.
            base.LoadRule(baseForm);

            var toxicologyForm = baseForm as AutovalidationRuleToxicologyDTO;

            if (toxicologyForm == null)
            {
                return;
            }

            DeltaRangeCheckCheckEdit.Checked = toxicologyForm.IgnoreDeltaCheck;

            // A stored None operator clears both the combo and the value text, even when a Result
            // is stored. SingleOrDefault finds at most one match because the values in Operators
            // are distinct.
            DeltaComparisonOperatorComboBox.SelectedItem = toxicologyForm.Expression == ComparisonOperator.None ? null : DeltaComparisonOperatorComboBox.Properties.Items.Cast<ComparisonOperatorDisplay>().SingleOrDefault(cmb => cmb.Value == toxicologyForm.Expression);
            MessageDeltaCheckTextEdit.Text = toxicologyForm.Expression == ComparisonOperator.None ? string.Empty : toxicologyForm.Result.ToString();

            // Any RxVerification other than Supplimental or Reflex leaves the radio group empty
            // (-1).
            TestApplyToRadioButton.SelectedIndex = toxicologyForm.RxVerification == ToxicologyRxVerification.Supplimental ? 0 : toxicologyForm.RxVerification == ToxicologyRxVerification.Reflex ? 1 : -1;

            // Pre-checks the clinical ranges saved with the rule.
            TestResultSearchLookUpEdit.SetSelectedIds(toxicologyForm.ClinicalRanges);
        }

        /// <inheritdoc/>
        protected override void SaveRule(AutovalidationRule rule, bool isNew)
        {
            // Adds nothing to the base save for this overload.
            base.SaveRule(rule, isNew);
        }

        /// <summary>
        /// The SaveRule.
        /// </summary>
        /// <typeparam name="TAutoValidationRule">.</typeparam>
        /// <param name="data">The data<see cref="TAutoValidationRule"/></param>
        protected override void SaveRule<TAutoValidationRule>(TAutoValidationRule data)
        {
            // The base save runs first; the toxicology DTO then takes Id and ResultType from the
            // same data object.
            base.SaveRule(data);

            // Example: a value of " 12.5 " is trimmed and stored as 12.5, while "abc" or an empty
            // value stores null. No selected operator stores None, and radio index -1 stores
            // RxVerification None.
            var destination = new AutovalidationRuleToxicologyDTO
            {
                Id = data.Id,
                ResultType = data.ResultType,
                IgnoreDeltaCheck = DeltaRangeCheckCheckEdit.Checked,
                Expression = DeltaComparisonOperatorComboBox.SelectedItem is ComparisonOperatorDisplay selectedItem ? selectedItem.Value : ComparisonOperator.None,
                Result = double.TryParse(MessageDeltaCheckTextEdit.Text.Trim(), out var quantitativeResult)
                             ? quantitativeResult
                             : null,
                RxVerification = TestApplyToRadioButton.SelectedIndex == 0 ? ToxicologyRxVerification.Supplimental : TestApplyToRadioButton.SelectedIndex == 1 ? ToxicologyRxVerification.Reflex : ToxicologyRxVerification.None,
                ClinicalRanges = TestResultSearchLookUpEdit.SelectedIdsView.ToList()
            };

            // A service instance is created and disposed for each save.
            using (var dataService = ProviderService.Create<AutovalidationRuleToxicologyService>())
            {
                dataService.UpdateToxicology(destination);
            }
        }

        /// <summary>
        /// The ValidateInputs.
        /// </summary>
        /// <param name="e">The e<see cref="ValidationState"/>.</param>
        protected override void ValidateInputs(ValidationState e)
        {
            // Base checks run first; if no result type is selected, no toxicology checks are made.
            base.ValidateInputs(e);

            if (!(resultTypeCombo.SelectedItem is ResultTypeWrapper2 selectedItem))
            {
                return;
            }

            // This is the same item just matched by the pattern above, cast again.
            var checkedItem = ((ResultTypeWrapper2) resultTypeCombo.SelectedItem).Value;

            switch (checkedItem)
            {
                // A text rule needs at least one checked clinical range.
                case ResultType.Text:
                    if (!TestResultSearchLookUpEdit.SelectedIdsView.Any())
                    {
                        this.SetFieldError(TestResultSearchLookUpEdit, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.FilterFieldMessage, LIS.Properties.Resources.Result), ErrorIconAlignment.MiddleRight);
                        e.HasErrors = true;
                    }
                    break;
                case ResultType.Quantitative:
                    // Flags a selected value that is not one of the operator items built in
                    // SetRepositoryItems.
                    if (DeltaComparisonOperatorComboBox.SelectedItem != null)
                    {
                        if (!(DeltaComparisonOperatorComboBox.SelectedItem is ComparisonOperatorDisplay))
                        {
                            this.SetFieldError(DeltaComparisonOperatorComboBox, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.SelectEntityBeforeContinue, LIS.Properties.Resources.Range), ErrorIconAlignment.TopRight);
                            e.HasErrors = true;
                        }
                    }

                    // A value without a real operator (null or None) is an error, reported on the
                    // operator combo.
                    if (DeltaComparisonOperatorComboBox.SelectedItem == null || (DeltaComparisonOperatorComboBox.SelectedItem is ComparisonOperatorDisplay selectedItemQuantitative && selectedItemQuantitative.Value == ComparisonOperator.None))
                    {
                        if (!string.IsNullOrEmpty(MessageDeltaCheckTextEdit.Text))
                        {
                            this.SetFieldError(DeltaComparisonOperatorComboBox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.TopRight);
                            e.HasErrors = true;
                        }
                    }

                    // The reverse case: any operator other than None requires a value.
                    if (DeltaComparisonOperatorComboBox.SelectedItem is ComparisonOperatorDisplay selectedItemQuantitative2)
                    {
                        if (selectedItemQuantitative2.Value != ComparisonOperator.None)
                        {
                            if (string.IsNullOrEmpty(MessageDeltaCheckTextEdit.Text))
                            {
                                this.SetFieldError(MessageDeltaCheckTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.TopRight);
                                e.HasErrors = true;
                            }
                        }
                    }

                    // A non-empty value must parse as a double, which matches the parse SaveRule
                    // performs.
                    if (!string.IsNullOrEmpty(MessageDeltaCheckTextEdit.Text))
                    {
                        if (!double.TryParse(MessageDeltaCheckTextEdit.Text, out _))
                        {
                            this.SetFieldError(MessageDeltaCheckTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.EnterNumber, ErrorIconAlignment.TopRight);
                            e.HasErrors = true;
                        }
                    }

                    // Example: with no value and radio index -1, both the radio group and the
                    // value field are flagged; with no value and index 0 or 1, the rule passes. A
                    // quantitative rule therefore needs either a value or an apply-to choice.
                    if (string.IsNullOrEmpty(MessageDeltaCheckTextEdit.Text))
                    {
                        if (TestApplyToRadioButton.SelectedIndex != 0 && TestApplyToRadioButton.SelectedIndex != 1)
                        {
                            this.SetFieldError(TestApplyToRadioButton, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.FilterFieldMessage, LIS.Properties.Resources.Apply), ErrorIconAlignment.MiddleRight);
                            this.SetFieldError(MessageDeltaCheckTextEdit, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.FilterFieldMessage, LIS.Properties.Resources.ResultField), ErrorIconAlignment.MiddleRight);
                            e.HasErrors = true;

                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// The ResetForm.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        protected override void ResetForm(object sender, EventArgs e)
        {
            // Clears the toxicology controls after the base reset, then disables them again, which
            // matches the state the constructor leaves.
            base.ResetForm(sender, e);

            DeltaRangeCheckCheckEdit.Checked = false;
            DeltaComparisonOperatorComboBox.SelectedIndex = -1;
            MessageDeltaCheckTextEdit.ResetText();
            TestApplyToRadioButton.SelectedIndex = -1;
            TestResultSearchLookUpEdit.ReloadSelection();
            this.SetControlState(isFieldEnabled: false);
        }

        /// <summary>
        /// The OnRuleSaved.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="CollectionChangedEventArgs"/>.</param>
        protected override void OnRuleSaved(object sender, CollectionChangedEventArgs e)
        {
            // Narrows the clinical-range list to the tests picked in the base editor; with no
            // tests picked, the full list is reloaded.
            var testIds = testsPicker.SelectedIdsView.ToList();

            if (testIds.Any())
            {
                TestResultSearchLookUpEdit.FilterItems<ClinicalRangeAlphaDTO, AlphaRangeForm>(x => testIds.Contains(x.TestId));
                return;
            }

            TestResultSearchLookUpEdit.RefreshRecords();
        }

        /// <summary>
        /// The OnResultTypeChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        protected override void OnResultTypeChanged(object sender, EventArgs e)
        {
            // A sender that is not a ComboBoxEdit, or a selection that is not a
            // ResultTypeWrapper2, leaves the field states as they are.
            if (!((sender as ComboBoxEdit)?.SelectedItem is ResultTypeWrapper2 selectedItem))
            {
                return;
            }

            switch (selectedItem.Value)
            {
                case ResultType.Text:
                    // Text rules use only the clinical-range lookup; other result types switch
                    // nothing.
                    EnableQualiative();
                    break;
                case ResultType.Quantitative:
                    EnableQuantitative();
                    break;
            }
        }

        /// <summary>
        /// The EnableQuantitative.
        /// </summary>
        private void EnableQuantitative()
        {
            // Clears the operator and radio selections but keeps the value text and the delta
            // checkbox; the lookup is disabled, but its checked ranges are not cleared.
            DeltaRangeCheckCheckEdit.Enabled = true;
            DeltaComparisonOperatorComboBox.Enabled = true;
            DeltaComparisonOperatorComboBox.SelectedIndex = -1;
            MessageDeltaCheckTextEdit.Enabled = true;
            TestApplyToRadioButton.Enabled = true;
            TestApplyToRadioButton.SelectedIndex = -1;
            TestResultSearchLookUpEdit.Enabled = false;
        }

        /// <summary>
        /// The EnableQualiative.
        /// </summary>
        private void EnableQualiative()
        {
            // Mirror of EnableQuantitative: disables the quantitative fields, clears the operator
            // and radio selections, and enables the lookup.
            DeltaRangeCheckCheckEdit.Enabled = false;
            DeltaComparisonOperatorComboBox.Enabled = false;
            DeltaComparisonOperatorComboBox.SelectedIndex = -1;
            MessageDeltaCheckTextEdit.Enabled = false;
            TestApplyToRadioButton.Enabled = false;
            TestApplyToRadioButton.SelectedIndex = -1;
            TestResultSearchLookUpEdit.Enabled = true;
        }

        /// <summary>
        /// The SetControlState.
        /// </summary>
        /// <param name="isFieldEnabled">The isFieldEnabled<see cref="bool"/>.</param>
        private void SetControlState(bool isFieldEnabled = true)
        {
            // Turns all five toxicology controls on or off together, whatever the result type.
            this.DeltaRangeCheckCheckEdit.Enabled = isFieldEnabled;
            this.DeltaComparisonOperatorComboBox.Enabled = isFieldEnabled;
            this.MessageDeltaCheckTextEdit.Enabled = isFieldEnabled;
            this.TestApplyToRadioButton.Enabled = isFieldEnabled;
            this.TestResultSearchLookUpEdit.Enabled = isFieldEnabled;
        }

        /// <summary>
        /// Clears the radio group selection when the already selected item is clicked again.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="MouseEventArgs"/>.</param>
        private void TestApplyToRadioButtonMouseUp(object sender, MouseEventArgs e)
        {
            // Wired to MouseUp in InitializeComponent. Setting the index to -1 lets a user return
            // to the unselected state, which SaveRule stores as None.
            if (!(sender is RadioGroup radioGroup))
            {
                return;
            }

            // The view info supplies the item under the cursor; resetting HitIndex as well drops
            // the pressed state of the clicked item.
            if (radioGroup.GetViewInfo() is RadioGroupViewInfo viewInfo)
            {
                if (viewInfo.GetItemIndexByPoint(e.Location) == viewInfo.SelectedIndex)
                {
                    radioGroup.SelectedIndex = -1;
                    viewInfo.HitIndex = -1;
                }
            }
        }

        #endregion

        #region Designer

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when disposing and the container is non-null; the base
            // class always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Begins init on both the base controls and the new controls, adds the new controls to the
        /// base testsGroup, and ends init in matching order. The two radio items have empty
        /// captions.
        /// </summary>
        private void InitializeComponent()
        {
            this.DeltaComparisonOperatorComboBox = new ComboBoxEdit();
            this.MessageDeltaCheckTextEdit = new TextEdit();
            this.DeltaRangeCheckCheckEdit = new CheckEdit();
            this.TestResultSearchLookUpEdit = new LookupPanel();
            this.FirstCaption = new LabelControl();
            this.TestApplyToRadioButton = new RadioGroup();
            this.SeparatorLabel = new LabelControl();
            ((ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.resultTypeCombo.Properties)).BeginInit();
            ((ISupportInitialize)(this.actionFlag8Check.Properties)).BeginInit();
            ((ISupportInitialize)(this.actionFlag4Check.Properties)).BeginInit();
            ((ISupportInitialize)(this.actionFlag2Check.Properties)).BeginInit();
            ((ISupportInitialize)(this.testsGroup)).BeginInit();
            this.testsGroup.SuspendLayout();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.DeltaComparisonOperatorComboBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.MessageDeltaCheckTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.DeltaRangeCheckCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.TestApplyToRadioButton.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // testsGroup
            // 
            this.testsGroup.Appearance.BackColor = Color.Transparent;
            this.testsGroup.Appearance.Options.UseBackColor = true;
            this.testsGroup.Controls.Add(this.SeparatorLabel);
            this.testsGroup.Controls.Add(this.TestApplyToRadioButton);
            this.testsGroup.Controls.Add(this.TestResultSearchLookUpEdit);
            this.testsGroup.Controls.Add(this.FirstCaption);
            this.testsGroup.Controls.Add(this.DeltaRangeCheckCheckEdit);
            this.testsGroup.Controls.Add(this.DeltaComparisonOperatorComboBox);
            this.testsGroup.Controls.Add(this.MessageDeltaCheckTextEdit);
            this.testsGroup.Size = new Size(559, 183);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            // 
            // toolbar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // DeltaComparisonOperatorComboBox
            // 
            this.DeltaComparisonOperatorComboBox.Location = new Point(82, 45);
            this.DeltaComparisonOperatorComboBox.Name = "DeltaComparisonOperatorComboBox";
            this.DeltaComparisonOperatorComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.DeltaComparisonOperatorComboBox.Size = new Size(47, 20);
            this.DeltaComparisonOperatorComboBox.TabIndex = 152;
            // 
            // MessageDeltaCheckTextEdit
            // 
            this.MessageDeltaCheckTextEdit.Location = new Point(151, 45);
            this.MessageDeltaCheckTextEdit.Name = "MessageDeltaCheckTextEdit";
            this.MessageDeltaCheckTextEdit.Size = new Size(104, 20);
            this.MessageDeltaCheckTextEdit.TabIndex = 153;
            // 
            // DeltaRangeCheckCheckEdit
            // 
            this.DeltaRangeCheckCheckEdit.Location = new Point(7, 23);
            this.DeltaRangeCheckCheckEdit.Name = "DeltaRangeCheckCheckEdit";
            this.DeltaRangeCheckCheckEdit.Properties.Caption = "";
            this.DeltaRangeCheckCheckEdit.Size = new Size(119, 19);
            this.DeltaRangeCheckCheckEdit.TabIndex = 158;
            // 
            // TestResultSearchLookUpEdit
            // 
            this.TestResultSearchLookUpEdit.CaptionText = "";
            this.TestResultSearchLookUpEdit.SelectAll = false;
            this.TestResultSearchLookUpEdit.IgnoredOnSearch = true;
            this.TestResultSearchLookUpEdit.Location = new Point(279, 23);
            this.TestResultSearchLookUpEdit.Margin = new Padding(0);
            this.TestResultSearchLookUpEdit.Name = "TestResultSearchLookUpEdit";
            this.TestResultSearchLookUpEdit.ShowCheckPanel = true;
            this.TestResultSearchLookUpEdit.ShowSelectColumn = true;
            this.TestResultSearchLookUpEdit.ShowRequiredMark = true;
            this.TestResultSearchLookUpEdit.Size = new Size(259, 148);
            this.TestResultSearchLookUpEdit.TabIndex = 160;
            this.TestResultSearchLookUpEdit.ExcludeInactive = false;
            this.TestResultSearchLookUpEdit.UseSelectable = false;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new Point(8, 48);
            this.FirstCaption.Name = "FirstCaption";
            this.FirstCaption.Size = new Size(30, 13);
            this.FirstCaption.TabIndex = 161;
            this.FirstCaption.Text = LIS.Properties.Resources.ResultField;
            // 
            // TestApplyToRadioButton
            // 
            this.TestApplyToRadioButton.Location = new Point(76, 71);
            this.TestApplyToRadioButton.Name = "TestApplyToRadioButton";
            this.TestApplyToRadioButton.Properties.Appearance.BackColor = Color.Transparent;
            this.TestApplyToRadioButton.Properties.Appearance.Options.UseBackColor = true;
            this.TestApplyToRadioButton.Properties.BorderStyle = BorderStyles.NoBorder;
            this.TestApplyToRadioButton.Properties.Columns = 2;
            this.TestApplyToRadioButton.Properties.ItemHorzAlignment = RadioItemHorzAlignment.Near;
            this.TestApplyToRadioButton.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(null, ""),
            new RadioGroupItem(null, "")});
            this.TestApplyToRadioButton.Properties.ItemsLayout = RadioGroupItemsLayout.Flow;
            this.TestApplyToRadioButton.Size = new Size(88, 55);
            this.TestApplyToRadioButton.TabIndex = 162;
            this.TestApplyToRadioButton.MouseUp += new MouseEventHandler(this.TestApplyToRadioButtonMouseUp);
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Location = new Point(8, 74);
            this.SeparatorLabel.Name = "SeparatorLabel";
            this.SeparatorLabel.Size = new Size(69, 13);
            this.SeparatorLabel.TabIndex = 163;
            this.SeparatorLabel.Text = LIS.Properties.Resources.Apply;
            // 
            // ToxicologyRuleEditor
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1221, 735);
            this.Name = "ToxicologyRuleEditor";
            ((ISupportInitialize)(this.codeEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.resultTypeCombo.Properties)).EndInit();
            ((ISupportInitialize)(this.actionFlag8Check.Properties)).EndInit();
            ((ISupportInitialize)(this.actionFlag4Check.Properties)).EndInit();
            ((ISupportInitialize)(this.actionFlag2Check.Properties)).EndInit();
            ((ISupportInitialize)(this.testsGroup)).EndInit();
            this.testsGroup.ResumeLayout(false);
            this.testsGroup.PerformLayout();
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.DeltaComparisonOperatorComboBox.Properties)).EndInit();
            ((ISupportInitialize)(this.MessageDeltaCheckTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.DeltaRangeCheckCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.TestApplyToRadioButton.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
