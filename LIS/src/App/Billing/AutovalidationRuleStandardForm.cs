/*
 * Editor form for standard autovalidation rules, built on AutovalidationRuleEditor. It adds a
 * delta-check box, a comparison operator, a result value, a checked list of flags and a
 * clinical-range picker, all placed in the base form's testsGroup. The result type picked in the
 * base combo drives OnResultTypeChanged, which enables a mix of editors and loads either numeric
 * or cut-off flags into the one flagsCombo. LoadRule, SaveRule<TEntity> and ValidateInputs read
 * that same combo and branch on the same result type. Saving runs the base save first, then writes
 * the standard fields through AutovalidationRuleStandardService under the Id the base save
 * assigned.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.AccessDbRelation;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Standard;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using Rebus.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Utils;

namespace App.Billing
{
    /// <summary>
    /// Supplies the base editor with its rule query, projection, test filter, test type and result
    /// types, and layers the standard-rule editors and their load, save and validation steps on top
    /// of the base behaviour.
    /// </summary>
    [Area(typeof(ResourceEntry21))]
    internal class AutovalidationRuleStandardForm : AutovalidationRuleEditor
    {
        #region | Static Fields |
        /// <summary>
        /// Results Types for replacement
        /// </summary>
        private static readonly ResultType[] ReplacementResultTypes = { ResultType.Numeric, ResultType.NumericWithUof, ResultType.Period, ResultType.PeriodUnit, ResultType.FlagsNumeric, ResultType.FlagsSpecificCutOff };

        /// <summary>
        /// Operators for self validation
        /// </summary>
        private static readonly ComparisonOperator[] SelfValidationOperators = { ComparisonOperator.LowerThan, ComparisonOperator.LowerThanOrEqual, ComparisonOperator.Equal, ComparisonOperator.GreaterThanOrEqual, ComparisonOperator.GreaterThan, ComparisonOperator.Null };
        #endregion

        /// <summary>
        /// Designer container, disposed in Dispose only when disposing is true and it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl flagsLabel;
        private DevExpress.XtraEditors.LabelControl resultLabel;
        /// <summary>
        /// Picker of alpha clinical ranges whose selected ids map to the DTO's ClinicalRanges list.
        /// It is the only input checked for EnumerateFlags rules.
        /// </summary>
        private LookupPanel clinicalRangesPicker;
        private DevExpress.XtraEditors.CheckEdit ignoreDeltaCheck;
        /// <summary>
        /// Holds either ResultFlagNumeric or SpecificCutOffFlag items, depending on which
        /// Load*Flags method ran last. LoadRule and SaveRule&lt;TEntity&gt; pick the enum from the
        /// result type, so the loaded list has to match that type.
        /// </summary>
        private DevExpress.XtraEditors.CheckedComboBoxEdit flagsCombo;
        private DevExpress.XtraEditors.TextEdit resultEdit;
        /// <summary>
        /// Lists one ComparisonOperatorDisplay per entry of SelfValidationOperators. An empty
        /// selection is saved as ComparisonOperator.Null.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit operatorCombo;

        /// <summary>
        /// InitializeComponent has to run first, because LoadOperators and
        /// ConfigureClinicalRangePicker fill controls that it creates.
        /// </summary>
        public AutovalidationRuleStandardForm()
        {
            InitializeComponent();
            LoadOperators();
            ConfigureClinicalRangePicker();
            // The casts in GetRuleQuery and GetRuleProjection assume generic arguments that are
            // compatible with these standard entity and DTO types.
            InitializeRule<AutovalidationRuleStandard, AutovalidationRuleStandardDTO>();
            // The editors start disabled and are enabled by OnResultTypeChanged for the picked
            // type.
            SetEditorsEnabled(false);

            Text = ResourceStrings.GetString2(219631);
        }

        /// <summary>
        /// Rule rows come from the standard service's domain query. The cast succeeds only when
        /// that query can be assigned to IQueryable&lt;TEntity&gt;.
        /// </summary>
        protected override IQueryable<TEntity> GetRuleQuery<TEntity>() => (IQueryable<TEntity>)GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AutovalidationRuleStandardService>().GetAllDomain();

        /// <summary>
        /// The double cast through object lets a generic method return the service's concrete
        /// projection delegate. It throws InvalidCastException when TEntity or TProjection differ
        /// from the projection's own types.
        /// </summary>
        protected override Func<IQueryable<TEntity>, IQueryable<TProjection>> GetRuleProjection<TEntity, TProjection>() => (Func<IQueryable<TEntity>, IQueryable<TProjection>>)(object)AutovalidationRuleStandardService.ProjectionStandard();

        protected override Expression<Func<TestDTO, bool>> GetTestFilter()
        {
            // Only result and calculated tests can be picked for a standard rule.
            return ob => ob.Type == TestType.Results || ob.Type == TestType.Calculated;
        }

        /// <summary>
        /// Runs once, from the constructor. Items appear in the order of SelfValidationOperators,
        /// and that order includes Null as a pickable entry even though LoadRule never selects it.
        /// </summary>
        private void LoadOperators()
        {
            // Operator text is shown in upper case.
            operatorCombo.Properties.CharacterCasing = CharacterCasing.Upper;

            operatorCombo.Properties.Items.AddRange(SelfValidationOperators.Select(item => new ComparisonOperatorDisplay(item)).ToList());
        }

        /// <summary>
        /// Replaces the flag items with every ResultFlagNumeric value except Negative, each
        /// captioned by ValueToString(true). Any checks made earlier are lost when the list is
        /// replaced. Called from ConfigureForNumeric.
        /// </summary>
        private void LoadNumericFlags()
        {
            flagsCombo.Properties.Items.Clear();

            // Negative is left out because it is the empty base that SaveRule combines checked
            // flags onto.
            flagsCombo.Properties.Items.AddRange(Enum.GetValues(typeof(ResultFlagNumeric)).Cast<ResultFlagNumeric>().Except(new[] { ResultFlagNumeric.Negative }).Select(item => new CheckedListBoxItem(item, item.ValueToString(true))).ToArray());
        }

        /// <summary>
        /// Same as LoadNumericFlags, but for SpecificCutOffFlag values. Called from
        /// ConfigureForCutOffFlags when the result type is CellCount.
        /// </summary>
        private void LoadCutOffFlags()
        {
            flagsCombo.Properties.Items.Clear();

            // PermanentCode is left out because it is the base value of the cut-off flag
            // combination in SaveRule.
            flagsCombo.Properties.Items.AddRange(Enum.GetValues(typeof(SpecificCutOffFlag)).Cast<SpecificCutOffFlag>().Except(new[] { SpecificCutOffFlag.PermanentCode }).Select(item => new CheckedListBoxItem(item, item.ValueToString(true))).ToArray());
        }

        /// <summary>
        /// Binds the picker to alpha clinical ranges. The predicate limits ranges to result and
        /// calculated tests, the same two test types that GetTestFilter allows. Rows are sorted
        /// descending, and AddRangeColumns is used for both the first sort and the then-by sort.
        /// </summary>
        private void ConfigureClinicalRangePicker()
        {
            var relation = new ClinicalRangeAlphaDbRelation()
            {
                ListIds = new List<int>(),
                Predicate = ob => ob.TestType == TestType.Results || ob.TestType == TestType.Calculated
            };

            // Result, Flag and Test are the columns the picker filters on. Each row is identified
            // by its Id.
            clinicalRangesPicker.SetSource<ClinicalRangeAlphaDTO, AlphaRangeForm>(relation, ResourceStrings.GetString2(16656), query => query
                    .SortBy(AddRangeColumns, ColumnSortOrder.Descending)
                    .ThenSortBy(AddRangeColumns, ColumnSortOrder.Descending))
                .Configure<ClinicalRangeAlphaDTO>(filters => filters
                    .AddEditableColumn(ob => ob.Result)
                    .AddEditableColumn(ob => ob.Flag)
                    .AddEditableColumn(ob => ob.Test))
                .SetDisplayName<ClinicalRangeAlphaDTO>(ob => ob.Id, ResourceStrings.GetString2(146595));

            clinicalRangesPicker.RefreshLayout();
            // The designer turns the required mark and check panel on, and they are switched off
            // here once the data source is set.
            clinicalRangesPicker.ShowRequiredMark = false;
            clinicalRangesPicker.ShowCheckPanel = false;
        }

        /// <summary>
        /// Column set for the range grid. Id is captioned, fitted to its best width and aligned
        /// near and centre, followed by result, flag, test code, test and active state; some
        /// columns take captions from resource strings.
        /// </summary>
        private static void AddRangeColumns(GridColumnConfigurator<ClinicalRangeAlphaDTO> columns)
        {
            columns
                .AddEditableColumn(ob => ob.Id, column => column.WithCaption(ResourceStrings.GetString2(82514)).FitToBestWidth().WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center))
                .AddEditableColumn(ob => ob.Result)
                .AddEditableColumn(ob => ob.Flag)
                .AddEditableColumn(ob => ob.TestCode, column => column.WithCaption(ResourceStrings.GetString2(160893)))
                .AddEditableColumn(ob => ob.Test)
                .AddEditableColumn(ob => ob.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)));
        }

        /// <summary>
        /// Reports Results to the base as the test type, although GetTestFilter also admits
        /// calculated tests.
        /// </summary>
        protected override TestType TestType => TestType.Results;

        /// <summary>
        /// Hands the six ReplacementResultTypes to the base class.
        /// </summary>
        protected override IEnumerable<ResultType> ResultTypes => ReplacementResultTypes;

        /// <summary>
        /// Fills the standard editors from a DTO after the base has filled the shared ones. Flag
        /// items are checked against whatever flagsCombo holds at this moment, so the checks come
        /// out right only when that list was loaded for rule.ResultType.
        /// </summary>
        protected override void LoadRule(AutovalidationRuleDTO rule)
        {
            base.LoadRule(rule);

            // The base class loads the common fields first. Rules that are not standard stop after
            // that step.
            if (!(rule is AutovalidationRuleStandardDTO standard))
            {
                return;
            }

            ignoreDeltaCheck.Checked = standard.IgnoreDeltaCheck;

            // Null is never shown as a selection, so the combo is cleared instead. SingleOrDefault
            // throws if two items carry the same operator.
            operatorCombo.SelectedItem = standard.Expression == ComparisonOperator.Null ? null : operatorCombo.Properties.Items.Cast<ComparisonOperatorDisplay>().SingleOrDefault(item => item.Value == standard.Expression);

            // The result is shown as the stored text, with no number formatting.
            resultEdit.Text = standard.Result;

            // CellCount rules read the cut-off flags and every other type reads the numeric flags,
            // which matches the split in SaveRule. An item whose value is the other enum is left
            // unchecked.
            if (rule.ResultType != ResultType.CellCount)
            {
                foreach (CheckedListBoxItem item in flagsCombo.Properties.Items)
                {
                    // For example, with Flags equal to A | B, only the items for A and B end up
                    // checked and all other items are unchecked.
                    item.CheckState = item.Value is ResultFlagNumeric result && standard.Flags.HasFlag(result) ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            else
            {
                foreach (CheckedListBoxItem item in flagsCombo.Properties.Items)
                {
                    item.CheckState = item.Value is SpecificCutOffFlag result && standard.FlagSpecificCutOff.HasFlag(result) ? CheckState.Checked : CheckState.Unchecked;
                }
            }

            // Selects in the picker the range ids stored on the rule.
            clinicalRangesPicker.SetSelectedIds(standard.ClinicalRanges);
        }

        /// <summary>
        /// This overload adds nothing to the base save. The standard fields are written in
        /// SaveRule&lt;TEntity&gt;.
        /// </summary>
        protected override void SaveRule(AutovalidationRule rule, bool isNew)
        {
            base.SaveRule(rule, isNew);
        }

        /// <summary>
        /// Reads every editor as it stands at save time, whether it is enabled or not, and sends a
        /// single UpdateStandard call. The result is stored as trimmed text, so " 5 " is saved as
        /// "5".
        /// </summary>
        protected override void SaveRule<TEntity>(TEntity rule)
        {
            // The base save must run first, because it sets the Id and ResultType copied into the
            // DTO below.
            base.SaveRule<TEntity>(rule);

            // The standard-specific fields are written in a second update after the base save,
            // using the Id the base save gave the entity.
            var d = new AutovalidationRuleStandardDTO()
            {
                Id = rule.Id,
                ResultType = rule.ResultType,

                IgnoreDeltaCheck = ignoreDeltaCheck.Checked,
                Expression = (operatorCombo.SelectedItem as ComparisonOperatorDisplay)?.Value ?? ComparisonOperator.Null,
                Result = resultEdit.Text.Trim()
            };

            // Example: with the cut-off items X and Y checked, Aggregate computes PermanentCode |
            // X | Y and stores that value in FlagSpecificCutOff, leaving Flags untouched.
            if (d.ResultType == ResultType.CellCount)
            {
                // Flags are OR-ed onto PermanentCode as the seed, so an empty selection saves
                // PermanentCode alone. PermanentCode is kept out of the list by LoadCutOffFlags,
                // so the user can never check it directly.
                d.FlagSpecificCutOff = flagsCombo.Properties.Items.Where(item => item.CheckState == CheckState.Checked).Select(ob => ob.Value).Cast<SpecificCutOffFlag>().Aggregate(SpecificCutOffFlag.PermanentCode, (item, next) => item | next);
            }
            else
            {
                // The seed is Negative, so with nothing checked the saved value is Negative.
                // Negative is kept out of the list by LoadNumericFlags. Checking two flags stores
                // their bitwise OR.
                d.Flags = flagsCombo.Properties.Items.Where(item => item.CheckState == CheckState.Checked).Select(ob => ob.Value).Cast<ResultFlagNumeric>().Aggregate(ResultFlagNumeric.Negative, (item, next) => item | next);
            }

            // Clinical ranges are saved for every result type, including types whose picker is
            // disabled.
            d.ClinicalRanges = clinicalRangesPicker.SelectedIdsView.ToList();

            // A service instance is created for each save. The using block disposes it once
            // UpdateStandard returns or throws.
            using (var service = ProviderService.Create<AutovalidationRuleStandardService>())
            {
                service.UpdateStandard(d);
            }
        }

        /// <summary>
        /// Adds type-specific checks after the base checks. Each failure marks its field with
        /// SetFieldError and sets state.HasErrors, and one pass can raise several errors. If the
        /// result type combo holds no ResultTypeWrapper2, no standard checks run at all.
        /// </summary>
        protected override void ValidateInputs(ValidationState state)
        {
            base.ValidateInputs(state);

            if (!(resultTypeCombo.SelectedItem is ResultTypeWrapper2))
            {
                return;
            }

            // Result types with no case in this switch add no errors here.
            switch (((ResultTypeWrapper2)resultTypeCombo.SelectedItem).Value)
            {
                // Traces for this group: GreaterThan with result "abc" fails only the number
                // check. No operator with result "5" marks only the operator. No operator, no
                // result and no flags marks both the flags and the result fields.
                case ResultType.Numeric:
                case ResultType.NumericWithUof:
                case ResultType.Period:
                case ResultType.PeriodUnit:
                case ResultType.Positivity:
                case ResultType.CellCount:
                case ResultType.Color:
                    // An operator is required once a result is typed. Null counts as no operator
                    // here, just as SaveRule stores a missing selection as Null.
                    if (operatorCombo.SelectedItem is null || operatorCombo.SelectedItem is ComparisonOperatorDisplay selected && selected.Value == ComparisonOperator.Null)
                    {
                        if (!string.IsNullOrEmpty(resultEdit.Text))
                        {
                            SetFieldError(operatorCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.TopRight);
                            state.HasErrors = true;
                        }
                    }

                    // This is the reverse of the check above: a real operator with an empty result
                    // marks the result field.
                    if (operatorCombo.SelectedItem is ComparisonOperatorDisplay selectedOperator)
                    {
                        if (selectedOperator.Value != ComparisonOperator.Null && string.IsNullOrEmpty(resultEdit.Text))
                        {
                            SetFieldError(resultEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.TopRight);
                            state.HasErrors = true;
                        }
                    }

                    // The result is checked with double.TryParse on the untrimmed text under the
                    // current culture. The saved value is trimmed text, not the parsed number.
                    if (!string.IsNullOrEmpty(resultEdit.Text))
                    {
                        if (!double.TryParse(resultEdit.Text, out double number))
                        {
                            SetFieldError(resultEdit, ReviewStage.Submitted, Resources.EnterNumber, ErrorIconAlignment.TopRight);
                            state.HasErrors = true;
                        }
                    }

                    // A numeric-style rule needs at least one checked flag or a result. Only when
                    // both are empty are the two fields marked.
                    if (!flagsCombo.Properties.Items.All(item => !(item.CheckState == CheckState.Checked)) || !string.IsNullOrEmpty(resultEdit.Text))
                    {
                        break;
                    }

                    SetFieldError(flagsCombo, ReviewStage.Submitted, string.Format(Resources.FilterFieldMessage, ResourceStrings.GetString2(219538)), ErrorIconAlignment.MiddleRight);
                    SetFieldError(resultEdit, ReviewStage.Submitted, string.Format(Resources.FilterFieldMessage, ResourceStrings.GetString2(6419)), ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                    break;

                case ResultType.EnumerateFlags:
                    // A rule for enumerated flags is valid only with at least one clinical range,
                    // since its other editors are disabled for this type.
                    if (!clinicalRangesPicker.SelectedIdsView.Any())
                    {
                        SetFieldError(clinicalRangesPicker, ReviewStage.Submitted, string.Format(Resources.FilterFieldMessage, ResourceStrings.GetString2(219247)), ErrorIconAlignment.MiddleRight);
                        state.HasErrors = true;
                    }
                    break;

                case ResultType.FlagsSpecificCutOff:
                case ResultType.FlagsNumeric:
                    // These types only take a result value, so the result field is required.
                    if (string.IsNullOrEmpty(resultEdit.Text))
                    {
                        SetFieldError(resultEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.TopRight);
                        state.HasErrors = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the standard editors to a blank state after the base reset, with no operator
        /// selected and an empty result, then disables them as the constructor does.
        /// </summary>
        protected override void ResetForm(object sender, EventArgs e)
        {
            base.ResetForm(sender, e);

            ignoreDeltaCheck.Checked = false;
            operatorCombo.SelectedIndex = -1;
            resultEdit.ResetText();

            // Flag items are unchecked but not removed, so the list keeps the enum loaded for the
            // last result type.
            flagsCombo.Properties.Items.ForEach(item => item.CheckState = CheckState.Unchecked);

            clinicalRangesPicker.ReloadSelection();
            // After a reset the editors stay disabled until a result type is picked again.
            SetEditorsEnabled(false);
        }

        /// <summary>
        /// Turns all five standard editors on or off together. The Configure methods set them one
        /// at a time instead, because each result type needs a different mix.
        /// </summary>
        private void SetEditorsEnabled(bool enabled = true)
        {
            ignoreDeltaCheck.Enabled = enabled;
            operatorCombo.Enabled = enabled;
            resultEdit.Enabled = enabled;
            flagsCombo.Enabled = enabled;
            clinicalRangesPicker.Enabled = enabled;
        }

        /// <summary>
        /// After a save, the range list is rebuilt from the tests currently picked in the base
        /// testsPicker. A range stays listed only if its TestId is one of those ids.
        /// </summary>
        protected override void OnRuleSaved(object sender, CollectionChangedEventArgs e)
        {
            var testIds = testsPicker.SelectedIdsView.ToList();

            if (testIds.Any())
            {
                // The clinical ranges shown are narrowed to the tests chosen for the rule. With no
                // tests chosen, the full list is reloaded.
                clinicalRangesPicker.FilterItems<ClinicalRangeAlphaDTO, AlphaRangeForm>(item => testIds.Contains(item.TestId));
            }
            else
            {
                clinicalRangesPicker.RefreshRecords();
            }
        }

        /// <summary>
        /// Moves the form into one of four editor layouts. A result type with no case here leaves
        /// the editors as they were.
        /// </summary>
        protected override void OnResultTypeChanged(object sender, EventArgs e)
        {
            // This runs only for a ComboBoxEdit sender whose selection wraps a ResultType. Any
            // other sender or selection is ignored.
            if (!(sender is DevExpress.XtraEditors.ComboBoxEdit combo) || !(combo.SelectedItem is ResultTypeWrapper2 selected))
            {
                return;
            }

            switch (selected.Value)
            {
                case ResultType.Numeric:
                case ResultType.NumericWithUof:
                case ResultType.Period:
                case ResultType.PeriodUnit:
                case ResultType.Positivity:
                case ResultType.Color:
                    ConfigureForNumeric();
                    break;

                case ResultType.EnumerateFlags:
                    ConfigureForClinicalRanges();
                    break;

                case ResultType.FlagsSpecificCutOff:
                case ResultType.FlagsNumeric:
                    ConfigureForResultOnly();
                    break;

                // CellCount reloads the flag list with cut-off flags. LoadRule and SaveRule then
                // read and write FlagSpecificCutOff instead of Flags.
                case ResultType.CellCount:
                    ConfigureForCutOffFlags();
                    break;
            }
        }

        /// <summary>
        /// Each Configure method clears the operator choice, so changing the result type drops any
        /// operator picked earlier.
        /// </summary>
        private void ConfigureForCutOffFlags()
        {
            // Loading cut-off flags replaces the numeric items, so numeric checks are dropped. The
            // enabled editors otherwise match ConfigureForNumeric.
            LoadCutOffFlags();

            ignoreDeltaCheck.Enabled = true;
            flagsCombo.Enabled = true;
            operatorCombo.Enabled = true;
            operatorCombo.SelectedIndex = -1;
            resultEdit.Enabled = true;
            clinicalRangesPicker.Enabled = false;
        }

        private void ConfigureForResultOnly()
        {
            // Only resultEdit stays enabled, matching ValidateInputs, which requires just a result
            // for FlagsNumeric and FlagsSpecificCutOff.
            ignoreDeltaCheck.Enabled = false;
            // These types leave the flags list as it is, only disabled, so items checked earlier
            // stay checked and are still saved.
            flagsCombo.Enabled = false;
            operatorCombo.Enabled = false;
            operatorCombo.SelectedIndex = -1;
            resultEdit.Enabled = true;
            clinicalRangesPicker.Enabled = false;
        }

        private void ConfigureForClinicalRanges()
        {
            // Only the range picker is enabled. The disabled editors keep their values, and
            // SaveRule<TEntity> still writes them.
            ignoreDeltaCheck.Enabled = false;
            flagsCombo.Enabled = false;
            operatorCombo.Enabled = false;
            operatorCombo.SelectedIndex = -1;
            resultEdit.Enabled = false;
            clinicalRangesPicker.Enabled = true;
        }

        private void ConfigureForNumeric()
        {
            // Reloading the flags clears all items, so checks made under a different result type
            // are lost.
            LoadNumericFlags();
            ignoreDeltaCheck.Enabled = true;
            flagsCombo.Enabled = true;
            operatorCombo.Enabled = true;
            operatorCombo.SelectedIndex = -1;
            resultEdit.Enabled = true;
            clinicalRangesPicker.Enabled = false;
        }

        /// <summary>
        /// Disposes the designer container only when disposing is true, then always passes the call
        /// on to the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the seven controls declared above and suspends the base form's editors and
        /// panels with BeginInit and SuspendLayout. It then places the new controls in testsGroup
        /// and ends init and resumes layout in the same order. The picker starts with
        /// ShowCheckPanel and ShowRequiredMark on, and ConfigureClinicalRangePicker switches both
        /// off later.
        /// </summary>
        private void InitializeComponent()
        {
            operatorCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            resultEdit = new DevExpress.XtraEditors.TextEdit();
            flagsCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            ignoreDeltaCheck = new DevExpress.XtraEditors.CheckEdit();
            clinicalRangesPicker = new LookupPanel();
            resultLabel = new DevExpress.XtraEditors.LabelControl();
            flagsLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultTypeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag8Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag4Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag2Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testsGroup)).BeginInit();
            this.testsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatorCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreDeltaCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // testsGroup
            // 
            this.testsGroup.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.testsGroup.Appearance.Options.UseBackColor = true;
            this.testsGroup.Controls.Add(this.clinicalRangesPicker);
            this.testsGroup.Controls.Add(this.flagsLabel);
            this.testsGroup.Controls.Add(this.resultLabel);
            this.testsGroup.Controls.Add(this.ignoreDeltaCheck);
            this.testsGroup.Controls.Add(this.operatorCombo);
            this.testsGroup.Controls.Add(this.resultEdit);
            this.testsGroup.Controls.Add(this.flagsCombo);
            this.testsGroup.Size = new System.Drawing.Size(559, 183);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            // 
            // toolbar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // operatorCombo
            // 
            this.operatorCombo.Location = new System.Drawing.Point(67, 45);
            this.operatorCombo.Name = ResourceStrings.GetString2(219272);
            this.operatorCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.operatorCombo.Size = new System.Drawing.Size(47, 20);
            this.operatorCombo.TabIndex = 152;
            // 
            // resultEdit
            // 
            this.resultEdit.Location = new System.Drawing.Point(141, 45);
            this.resultEdit.Name = ResourceStrings.GetString2(219299);
            this.resultEdit.Size = new System.Drawing.Size(112, 20);
            this.resultEdit.TabIndex = 153;
            // 
            // flagsCombo
            // 
            this.flagsCombo.Location = new System.Drawing.Point(67, 71);
            this.flagsCombo.Name = ResourceStrings.GetString2(219549);
            this.flagsCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.flagsCombo.Size = new System.Drawing.Size(186, 20);
            this.flagsCombo.TabIndex = 154;
            // 
            // ignoreDeltaCheck
            // 
            this.ignoreDeltaCheck.Location = new System.Drawing.Point(9, 23);
            this.ignoreDeltaCheck.Name = ResourceStrings.GetString2(218441);
            this.ignoreDeltaCheck.Properties.Caption = ResourceStrings.GetString2(219318);
            this.ignoreDeltaCheck.Size = new System.Drawing.Size(119, 19);
            this.ignoreDeltaCheck.TabIndex = 158;
            // 
            // clinicalRangesPicker
            // 
            this.clinicalRangesPicker.CaptionText = ResourceStrings.GetString2(218721);
            this.clinicalRangesPicker.SelectAll = false;
            this.clinicalRangesPicker.IgnoredOnSearch = true;
            this.clinicalRangesPicker.Location = new System.Drawing.Point(279, 23);
            this.clinicalRangesPicker.Margin = new System.Windows.Forms.Padding(0);
            this.clinicalRangesPicker.Name = ResourceStrings.GetString2(218746);
            this.clinicalRangesPicker.ShowCheckPanel = true;
            this.clinicalRangesPicker.ShowSelectColumn = true;
            this.clinicalRangesPicker.ShowRequiredMark = true;
            this.clinicalRangesPicker.Size = new System.Drawing.Size(259, 148);
            this.clinicalRangesPicker.TabIndex = 160;
            this.clinicalRangesPicker.ExcludeInactive = false;
            this.clinicalRangesPicker.UseSelectable = false;
            // 
            // resultLabel
            // 
            this.resultLabel.Location = new System.Drawing.Point(10, 48);
            this.resultLabel.Name = ResourceStrings.GetString2(160096);
            this.resultLabel.Size = new System.Drawing.Size(30, 13);
            this.resultLabel.TabIndex = 161;
            this.resultLabel.Text = ResourceStrings.GetString2(6419);
            // 
            // flagsLabel
            // 
            this.flagsLabel.Location = new System.Drawing.Point(10, 74);
            this.flagsLabel.Name = ResourceStrings.GetString2(160634);
            this.flagsLabel.Size = new System.Drawing.Size(25, 13);
            this.flagsLabel.TabIndex = 162;
            this.flagsLabel.Text = ResourceStrings.GetString2(219538);
            // 
            // AutovalidationRuleStandardForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1221, 735);
            this.Name = ResourceStrings.GetString2(219568);
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultTypeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag8Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag4Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFlag2Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testsGroup)).EndInit();
            this.testsGroup.ResumeLayout(false);
            this.testsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatorCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreDeltaCheck.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
