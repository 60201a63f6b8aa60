/*
 * Validates the call rule editor's controls and moves data between them and a CallRule entity.
 * ValidateInput checks the code field and the field that LoadRule fills from Name, then applies
 * pairing rules for each test type. Each failing control is marked through SetFieldError and sets
 * the shared ValidationState's HasErrors flag, and checking continues past the first problem.
 * LoadRule fills the controls from a rule, using its TestType to choose which controls to set.
 * SaveRule copies the code and name text back onto the entity, adding the client id only for new
 * rules.
 */
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.BusinessLogic.Services.Rules.Calls;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;
using LIS.Properties;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        /// <summary>
        /// Runs every check instead of returning early, so one pass marks all bad fields. HasErrors
        /// is only ever set to true here and never reset, so a caller that reuses a state keeps
        /// earlier failures.
        /// </summary>
        private void ValidateInput(ValidationState state)
        {
            // Trimming through ?. makes null and whitespace-only text count as empty, so "   "
            // fails as a required field.
            if (string.IsNullOrEmpty(barcodeTextEdit.Text?.Trim()))
            {
                SetFieldError(barcodeTextEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            // A blank code gets the required message, and the uniqueness check below runs only for
            // a non-blank code, so this field never gets both errors.
            if (string.IsNullOrEmpty(codeEdit.Text?.Trim()))
            {
                SetFieldError(codeEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            else if (SelectedId is null)
            {
                // The service lookup runs only when SelectedId is null; with an id set, the code
                // is not checked against other rules. The service is created for this check and
                // disposed by the using block.
                using (var callRuleService = providerService.Create<CallRuleService>())
                {
                    if (!callRuleService.ValidateCode(codeEdit.Text.Trim()))
                    {
                        SetFieldError(codeEdit, ReviewStage.Submitted, Resources.UniqueCodeConstraint, ErrorIconAlignment.MiddleRight);
                        state.HasErrors = true;
                    }
                }
            }
            // EditValue is read as a string, so a non-string value becomes null and is treated as
            // missing.
            if (string.IsNullOrEmpty(testTypeCombo.EditValue as string))
            {
                SetFieldError(testTypeCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            else
            {
                // Only Biochemistry and Toxicology have field rules here; any other parsed type
                // passes without further checks.
                switch (EnumHelper.StringToValue<TestType>(testTypeCombo.EditValue as string))
                {
                    case TestType.Biochemistry:
                        // A chosen operator must match one of the comparisonOperatorLabels values,
                        // ignoring case. An empty selection skips this check and is handled by the
                        // pairing rules below.
                        if (comparisonOperatorCombo.EditValue is string biochemistryExpression0 && !string.IsNullOrEmpty(biochemistryExpression0))
                        {
                            if (comparisonOperatorLabels.Values
                                .SingleOrDefault(e =>
                                    e.Equals(biochemistryExpression0, StringComparison.InvariantCultureIgnoreCase)) is null)
                            {
                                SetFieldError(comparisonOperatorCombo,
                                    ReviewStage.Submitted,
                                    string.Format(Resources.SelectEntityBeforeContinue,
                                        ResourceStrings.GetString2(219210)),
                                    ErrorIconAlignment.MiddleRight);
                                state.HasErrors = true;
                            }
                        }

                        // Operator and comment form a pair, so a set operator needs comment text.
                        // For example, an operator chosen with a comment of "  " puts the error on
                        // the comment field.
                        if (!string.IsNullOrEmpty(comparisonOperatorCombo.EditValue as string))
                        {
                            if (string.IsNullOrEmpty(commentTextEdit.Text.Trim()))
                            {
                                SetFieldError(commentTextEdit,
                                    ReviewStage.Submitted,
                                    string.Format(Resources.FieldMustBeSetIfFieldIsSet,
                                        ResourceStrings.GetString2(313974),
                                        ResourceStrings.GetString2(208937)),
                                    ErrorIconAlignment.MiddleRight);
                                state.HasErrors = true;
                            }
                        }

                        // This is the reverse half of the pair: comment text without an operator
                        // marks the operator combo, so only the empty field of the two is marked.
                        if (string.IsNullOrEmpty(comparisonOperatorCombo.EditValue as string) && !string.IsNullOrEmpty(commentTextEdit.Text.Trim()))
                        {
                            SetFieldError(comparisonOperatorCombo,
                                ReviewStage.Submitted,
                                string.Format(Resources.FieldMustBeSetIfFieldIsSet,
                                    ResourceStrings.GetString2(208937),
                                    ResourceStrings.GetString2(313974)),
                                ErrorIconAlignment.MiddleRight);
                            state.HasErrors = true;
                        }

                        break;
                    case TestType.Toxicology:
                        // Toxicology repeats the Biochemistry operator check against the same
                        // label set, but reads comparisonTextCombo.
                        if (comparisonTextCombo.EditValue is string toxicologyExpression0 && !string.IsNullOrEmpty(toxicologyExpression0))
                        {
                            if (comparisonOperatorLabels.Values
                                .SingleOrDefault(e =>
                                    e.Equals(toxicologyExpression0, StringComparison.InvariantCultureIgnoreCase)) is null)
                            {
                                SetFieldError(comparisonTextCombo,
                                    ReviewStage.Submitted,
                                    string.Format(Resources.SelectEntityBeforeContinue,
                                        ResourceStrings.GetString2(219210)),
                                    ErrorIconAlignment.MiddleRight);
                                state.HasErrors = true;
                            }
                        }

                        // The concentration may be left blank, but when present it must parse as a
                        // decimal using the current culture's number format, so whether "1,5"
                        // passes depends on that culture.
                        if (!string.IsNullOrEmpty(calculatedConcentrationEdit.Text.Trim()))
                        {
                            if (!decimal.TryParse(calculatedConcentrationEdit.Text.Trim(), out _))
                            {
                                SetFieldError(calculatedConcentrationEdit,
                                    ReviewStage.Submitted,
                                    string.Format(Resources.FieldMustBeOfType, ResourceStrings.GetString2(216325),
                                        ResourceStrings.GetString2(313999)),
                                    ErrorIconAlignment.MiddleRight);
                                state.HasErrors = true;
                            }
                        }

                        // Same pairing as Biochemistry, with the concentration in place of the
                        // comment: an operator set with a blank concentration marks the
                        // concentration field.
                        if (!string.IsNullOrEmpty(comparisonTextCombo.EditValue as string))
                        {
                            if (string.IsNullOrEmpty(calculatedConcentrationEdit.Text.Trim()))
                            {
                                SetFieldError(calculatedConcentrationEdit,
                                    ReviewStage.Submitted,
                                    string.Format(Resources.FieldMustBeSetIfFieldIsSet,
                                        ResourceStrings.GetString2(216325),
                                        ResourceStrings.GetString2(208937)),
                                    ErrorIconAlignment.MiddleRight);
                                state.HasErrors = true;
                            }
                        }

                        // A concentration without an operator marks the operator combo. A
                        // non-numeric concentration with no operator therefore gets two errors,
                        // one on each field.
                        if (string.IsNullOrEmpty(comparisonTextCombo.EditValue as string) &&
                            !string.IsNullOrEmpty(calculatedConcentrationEdit.Text.Trim()))
                        {
                            SetFieldError(comparisonTextCombo,
                                ReviewStage.Submitted,
                                string.Format(Resources.FieldMustBeSetIfFieldIsSet,
                                    ResourceStrings.GetString2(208937),
                                    ResourceStrings.GetString2(216325)),
                                ErrorIconAlignment.MiddleRight);
                            state.HasErrors = true;
                        }

                        break;
                }
            }
        }
        /// <summary>
        /// Fills the editor controls from an existing rule. Only the controls for the rule's
        /// TestType are set, and controls for other types keep their current contents.
        /// </summary>
        private void LoadRule(CallRule callRule)
        {
            codeEdit.Text = callRule.Code;
            barcodeTextEdit.Text = callRule.Name;
            // Comments are passed to commentHelper instead of being written to a text box.
            commentHelper.AddComment(callRule.Comments);
            // With Priority None the checked list is left untouched. Otherwise each item is
            // checked exactly when all of its value's bits are present in Priority, so a rule with
            // two flags set checks both matching items and unchecks the rest.
            if (callRule.Priority != OrderPriority.None)
            {
                foreach (CheckedListBoxItem checkedListBoxItem in diagnosisCheckedEdit.Properties.Items)
                {
                    checkedListBoxItem.CheckState = callRule.Priority.HasFlag((OrderPriority)checkedListBoxItem.Value) ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            // TestType.None is shown as an empty selection instead of its string form.
            testTypeCombo.EditValue = callRule.TestType == TestType.None ? string.Empty : callRule.TestType.ValueToString(true);
            switch (callRule.TestType)
            {
                case TestType.Biochemistry:
                    // Radio index 0 means Numeric and 1 means any other result type. The same test
                    // picks which stored value fills the comment text below.
                    modeRadioGroup.SelectedIndex = callRule.ResultType == ResultType.Numeric ? 0 : 1;
                    // The operator is stored as an enum and shown through its label, from the same
                    // label set that ValidateInput checks against.
                    comparisonOperatorCombo.EditValue = callRule.NormalResultExpression != ComparisonOperator.None ? comparisonOperatorLabels[callRule.NormalResultExpression] : string.Empty;
                    commentTextEdit.Text = callRule.ResultType == ResultType.Numeric ? callRule.NormalResultValue : callRule.NormalAlphaResultValue;

                    // Numeric flags are loaded only for numeric results with a non-None flag.
                    // Otherwise, including a numeric rule whose numeric flags are None, the alpha
                    // flag is used if it is not None. Both branches write to the same
                    // normalFlagsCombo.
                    if (callRule.ResultType == ResultType.Numeric && (int)callRule.NormalResultFlags != (int)ResultFlagNumeric.None)
                    {
                        foreach (CheckedListBoxItem checkedListBoxItem in normalFlagsCombo.Properties.Items)
                        {
                            checkedListBoxItem.CheckState = callRule.NormalResultFlags.HasFlag((ResultFlagNumeric)checkedListBoxItem.Value) ? CheckState.Checked : CheckState.Unchecked;
                        }
                    }
                    else if (callRule.NormalAlphaFlag != (int)ResultFlagAlpha.None)
                    {
                        foreach (CheckedListBoxItem checkedListBoxItem in normalFlagsCombo.Properties.Items)
                        {
                            checkedListBoxItem.CheckState = callRule.NormalAlphaFlag.HasFlag((ResultFlagAlpha)checkedListBoxItem.Value) ? CheckState.Checked : CheckState.Unchecked;
                        }
                    }
                    break;
                case TestType.Microbiology:
                    // Here index 0 stands for NumericMicroOrganism, not Numeric as in
                    // Biochemistry.
                    modeRadioGroup.SelectedIndex = callRule.ResultType == ResultType.NumericMicroOrganism ? 0 : 1;
                    // Organism ids are passed to ProviderEdit only when there are any, so an empty
                    // list leaves its selection as it was.
                    if (callRule.Organisms.Any())
                        ProviderEdit.SetSelectedIds(callRule.Organisms.Select(e => e.Id));

                    // Numeric and alpha micro flags are held in separate combos and are loaded
                    // independently.
                    if (callRule.MicroFlag != (int)ResultFlagMicro.None)
                    {
                        foreach (CheckedListBoxItem checkedListBoxItem in microFlagsCombo.Properties.Items)
                        {
                            checkedListBoxItem.CheckState = callRule.MicroFlag.HasFlag((ResultFlagMicro)checkedListBoxItem.Value) ? CheckState.Checked : CheckState.Unchecked;
                        }
                    }
                    microAlphaResultEdit.Text = callRule.MicroAlphaResultValue;
                    if (callRule.AlphaMicroFlag != (int)ResultFlagAlpha.None)
                    {
                        foreach (CheckedListBoxItem checkedListBoxItem in alphaMicroFlagsCombo.Properties.Items)
                        {
                            checkedListBoxItem.CheckState = callRule.AlphaMicroFlag.HasFlag((ResultFlagAlpha)checkedListBoxItem.Value) ? CheckState.Checked : CheckState.Unchecked;
                        }
                    }
                    break;
                case TestType.Toxicology:
                    // Same label lookup as Biochemistry, shown in comparisonTextCombo.
                    comparisonTextCombo.EditValue = callRule.ToxicologyResultExpression != ComparisonOperator.None ? comparisonOperatorLabels[callRule.ToxicologyResultExpression] : string.Empty;
                    calculatedConcentrationEdit.Text = callRule.ToxicologyCalculatedConcentration;
                    frequencyTextEdit.Text = callRule.ToxicologyResult;
                    // Rx verification maps to two items of firstValueCombo, found by comparing
                    // their string values to firstRxValue and negativeRxText with invariant
                    // culture, ignoring case. Present sets the first item and Absent the second,
                    // and other items are not touched.
                    if (callRule.ToxicologyRxVerification != ToxicologyRxVerification.None)
                    {
                        foreach (CheckedListBoxItem checkedListBoxItem in firstValueCombo.Properties.Items)
                        {
                            if (string.Compare(checkedListBoxItem.Value as string, firstRxValue, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase) == 0)
                            {
                                checkedListBoxItem.CheckState = callRule.ToxicologyRxVerification.HasFlag(ToxicologyRxVerification.Present) ? CheckState.Checked : CheckState.Unchecked;
                            }
                            if (string.Compare(checkedListBoxItem.Value as string, negativeRxText, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase) == 0)
                            {
                                checkedListBoxItem.CheckState = callRule.ToxicologyRxVerification.HasFlag(ToxicologyRxVerification.Absent) ? CheckState.Checked : CheckState.Unchecked;
                            }

                        }
                    }
                    // The two cut-off checkboxes mirror separate bits, so both can be checked at
                    // the same time.
                    cutOffFlagOneCheck.Checked = callRule.ToxicologySpecificCutOffFlag.HasFlag(SpecificCutOffFlag.HasSpecificCutOff);
                    cutOffFlagTwoCheck.Checked = callRule.ToxicologySpecificCutOffFlag.HasFlag(SpecificCutOffFlag.HasNoSpecificCutOff);
                    break;
                case TestType.Pathology:
                    notesMemo.Text = callRule.PathologyResult;
                    break;
            }

            // Initialize runs with the rule id only when the rule has neither contacts nor
            // physicians; if either list has entries, it is not called.
            if (!callRule.Contacts.Any())
            {
                if (!callRule.Physicians.Any())
                {
                    Initialize(callRule.Id);
                }
            }
        }
        /// <summary>
        /// Writes back only the code and name, trimmed of surrounding whitespace; this method
        /// assigns no other field of the entity.
        /// </summary>
        private void SaveRule(CallRule callRule, bool isNew)
        {
            callRule.Code = codeEdit.Text.Trim();
            callRule.Name = barcodeTextEdit.Text.Trim();
            // ClientId is assigned only when isNew is true, so saving an existing rule leaves its
            // client unchanged.
            if (isNew)
            {
                callRule.ClientId = clientId;
            }
        }
    }
}
