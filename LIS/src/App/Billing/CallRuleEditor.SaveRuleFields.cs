/*
 * Builds a CallRuleDTO from the editor's controls and saves it through CallRuleService. SaveRule
 * takes the identity fields from the loaded entity, then runs the Apply helpers in a fixed order.
 * ApplyGeneralFields must run first because each later helper branches on the TestType it sets.
 * Each helper either fills its own section from the controls or, when the test type does not
 * match, resets that section to defaults. This reset keeps values entered under another test type
 * out of the saved rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Services.Rules.Calls;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        private void SaveRule(CallRule callRule)
        {
            // Id and ClientId come from the entity passed in rather than from controls, while Code
            // and Name are trimmed control text.
            var c = new CallRuleDTO
            {
                Id = callRule.Id,
                Code = this.codeEdit.Text.Trim(),
                Name = this.barcodeTextEdit.Text.Trim(),
                ClientId = callRule.ClientId
            };

            // The order matters: the four calls after this one read c.TestType, which is assigned
            // only here.
            ApplyGeneralFields(c);
            ApplyNormalResultFields(c);
            ApplyMicroFields(c);
            ApplyToxicologyFields(c);
            ApplyPathologyResult(c);

            // The service is created through the global provider and disposed when the using block
            // ends.
            using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CallRuleService>())
            {
                var result = service.Update(c);
                var callRules = service.GetAll();

                // The editor is re-initialized when no rule with this id has physicians or
                // contacts, and also when the id is not found in the list at all.
                if (!callRules.Where(x => x.Id == callRule.Id)
                    .Any(x => x.Physicians.Any() || x.Contacts.Any()))
                {
                    this.Initialize(callRule.Id);
                }
            }
        }

        private void ApplyGeneralFields(CallRuleDTO callRule)
        {
            if (this.diagnosisCheckedEdit.EditValue != null)
            {
                // EditValue is cast to List<object> of OrderPriority, and the cast throws if the
                // control holds another type. The selected priorities are OR-ed into one flag
                // value, so two selections save their union.
                var priorities = ((List<object>)this.diagnosisCheckedEdit.EditValue).Cast<OrderPriority>().ToList();
                callRule.Priority = priorities.Any() 
                    ? priorities.Aggregate((current, next) => current | next) 
                    : OrderPriority.Unknown;
            }
            else
            {
                callRule.Priority = OrderPriority.Unknown;
            }

            // A null or empty combo value saves TestType.None; any other text is parsed by
            // EnumHelper.
            callRule.TestType = !string.IsNullOrEmpty((string)this.testTypeCombo.EditValue) 
                ? EnumHelper.StringToValue<TestType>((string)this.testTypeCombo.EditValue) 
                : TestType.None;
            // Comments stores the selection key from commentHelper, not free text.
            callRule.Comments = this.commentHelper.GetSelectionKey();
        }

        private void ApplyPathologyResult(CallRuleDTO callRule)
        {
            // Every test type other than Pathology saves an empty string here, even if notesMemo
            // still holds text.
            callRule.PathologyResult = callRule.TestType == TestType.Pathology ? this.notesMemo.Text.Trim() : "";
        }

        private void ApplyToxicologyFields(CallRuleDTO callRule)
        {
            if (callRule.TestType == TestType.Toxicology)
            {
                // The operator is found by matching its display label in comparisonOperatorLabels.
                // SingleOrDefault throws if two entries share the label, and yields the enum's
                // default value if none match. An empty combo saves EqualTo.
                callRule.ToxicologyResultExpression = this.comparisonTextCombo.EditValue is string value && !string.IsNullOrEmpty(value) ? this.comparisonOperatorLabels.SingleOrDefault(keyValuePair => keyValuePair.Value == value).Key : ComparisonOperator.EqualTo;
                callRule.ToxicologyCalculatedConcentration = this.calculatedConcentrationEdit.Text.Trim();
                callRule.ToxicologyResult = this.frequencyTextEdit.Text.Trim();
                if (this.firstValueCombo.EditValue != null)
                {
                    var list = ((List<object>)this.firstValueCombo.EditValue).Cast<string>().ToList();
                    // The two selected texts map to four states: both selected, positive only,
                    // negative only, or neither (Unknown).
                    if (list.Contains(this.firstRxValue) && list.Contains(this.negativeRxText))
                    {
                        callRule.ToxicologyRxVerification = ToxicologyRxVerification.UnexpectedPositiveAndUnexpectedNegative;
                    }
                    else if (list.Contains(this.firstRxValue))
                    {
                        callRule.ToxicologyRxVerification = ToxicologyRxVerification.UnexpectedPositive;
                    }
                    else if (list.Contains(this.negativeRxText))
                    {
                        callRule.ToxicologyRxVerification = ToxicologyRxVerification.UnexpectedNegative;
                    }
                    else
                    {
                        callRule.ToxicologyRxVerification = ToxicologyRxVerification.Unknown;
                    }
                }
                else
                {
                    callRule.ToxicologyRxVerification = ToxicologyRxVerification.Unknown;
                }

                // Two checkboxes encode four states: first only gives SpecificCutOffFlag, second
                // only gives CompressedReport, both give the combined value, and neither gives
                // Unknown.
                callRule.ToxicologySpecificCutOffFlag = this.cutOffFlagOneCheck.Checked 
                    ? (this.cutOffFlagTwoCheck.Checked 
                        ? SpecificCutOffFlag.SpecificCutOffFlagAndCompressedReport 
                        : SpecificCutOffFlag.SpecificCutOffFlag) 
                    : (this.cutOffFlagTwoCheck.Checked 
                        ? SpecificCutOffFlag.CompressedReport 
                        : SpecificCutOffFlag.Unknown);

                // Returning here skips the reset below, which applies only to non-toxicology
                // rules.
                return;
            }

            // Non-toxicology rules have every toxicology field cleared so nothing stale is
            // persisted.
            callRule.ToxicologyResultExpression = ComparisonOperator.EqualTo;
            callRule.ToxicologyCalculatedConcentration = "";
            callRule.ToxicologyResult = "";
            callRule.ToxicologyRxVerification = ToxicologyRxVerification.Unknown;
            callRule.ToxicologySpecificCutOffFlag = SpecificCutOffFlag.Unknown;
        }

        private void ApplyMicroFields(CallRuleDTO callRule)
        {
            if (callRule.TestType == TestType.Micro)
            {
                // Radio index 0 selects Microbiology, and any other index selects MicroAlpha. The
                // same radio group also drives ApplyNormalResultFields.
                callRule.ResultType = this.modeRadioGroup.SelectedIndex == 0 ? ResultType.Microbiology : ResultType.MicroAlpha;
                // Organism ids from ProviderEdit are kept only in Microbiology mode; MicroAlpha
                // saves an empty list.
                callRule.Organisms = callRule.ResultType == ResultType.Microbiology ? this.ProviderEdit.SelectedIdsView.ToList() : new List<int>();
                if (callRule.ResultType == ResultType.Microbiology && this.microFlagsCombo.EditValue != null)
                {
                    var list = ((List<object>)this.microFlagsCombo.EditValue).Cast<ResultFlagMicro>().ToList();
                    callRule.MicroFlag = list.Any() ? list.Aggregate((current, next) => current | next) : ResultFlagMicro.NotSet;
                }
                else
                {
                    callRule.MicroFlag = ResultFlagMicro.NotSet;
                }

                // Only one of the two micro result kinds is populated, so the alpha value and
                // alpha flags are blank in Microbiology mode.
                callRule.MicroAlphaResultValue = callRule.ResultType == ResultType.MicroAlpha ? this.microAlphaResultEdit.Text.Trim() : string.Empty;
                if (callRule.ResultType == ResultType.MicroAlpha && this.alphaMicroFlagsCombo.EditValue != null)
                {
                    var list = ((List<object>)this.alphaMicroFlagsCombo.EditValue).Cast<ResultFlagAlpha>().ToList();
                    callRule.AlphaMicroFlag = list.Any() 
                        ? list.Aggregate((current, next) => current | next) 
                        : ResultFlagAlpha.NotSet;
                    return;
                }

                callRule.AlphaMicroFlag = ResultFlagAlpha.NotSet;
                return;
            }

            // ResultType is left alone here, so for non-micro rules it keeps whatever
            // ApplyNormalResultFields assigned.
            callRule.Organisms = new List<int>();
            callRule.MicroFlag = ResultFlagMicro.NotSet;
            callRule.MicroAlphaResultValue = string.Empty;
            callRule.AlphaMicroFlag = ResultFlagAlpha.NotSet;
        }

        private void ApplyNormalResultFields(CallRuleDTO callRule)
        {
            if (callRule.TestType == TestType.BioChemistry)
            {
                // Index 0 means Numeric and any other index means Alpha, which reuses the radio
                // group that micro rules read.
                callRule.ResultType = this.modeRadioGroup.SelectedIndex == 0 ? ResultType.Numeric : ResultType.Alpha;
                callRule.NormalResultExpression = (this.comparisonOperatorCombo.EditValue is string value && !string.IsNullOrEmpty(value)) ? this.comparisonOperatorLabels.SingleOrDefault(keyValuePair => keyValuePair.Value == value).Key : ComparisonOperator.EqualTo;
                // commentTextEdit supplies both the numeric and the alpha value, and only the one
                // matching ResultType is filled.
                callRule.NormalResultValue = (callRule.ResultType == ResultType.Numeric) ? this.commentTextEdit.Text.Trim() : string.Empty;
                if (callRule.ResultType == ResultType.Numeric && this.normalFlagsCombo.EditValue != null)
                {
                    // normalFlagsCombo is read as ResultFlagNumeric here but as ResultFlagAlpha in
                    // Alpha mode, so its items must match the current mode or the cast fails.
                    var list = ((List<object>)this.normalFlagsCombo.EditValue).Cast<ResultFlagNumeric>().ToList();
                    callRule.NormalResultFlags = list.Any() ? list.Aggregate((current, next) => current | next) : ResultFlagNumeric.NotSpecified;

                }
                else
                {
                    callRule.NormalResultFlags = ResultFlagNumeric.NotSpecified;
                }

                callRule.NormalAlphaResultValue = (callRule.ResultType == ResultType.Alpha) ? this.commentTextEdit.Text.Trim() : string.Empty;
                if (callRule.ResultType == ResultType.Alpha && this.normalFlagsCombo.EditValue != null)
                {
                    var list = ((List<object>)this.normalFlagsCombo.EditValue).Cast<ResultFlagAlpha>().ToList();
                    callRule.NormalAlphaFlag = list.Any() ? list.Aggregate((current, next) => current | next) : ResultFlagAlpha.NotSet;
                    return;
                }

                callRule.NormalAlphaFlag = ResultFlagAlpha.NotSet;
                return;
            }

            // Non-biochemistry rules save EqualTo, empty values and unset flags for every
            // normal-result field.
            callRule.NormalResultExpression = ComparisonOperator.EqualTo;
            callRule.NormalResultValue = string.Empty;
            callRule.NormalResultFlags = ResultFlagNumeric.NotSpecified;
            callRule.NormalAlphaResultValue = string.Empty;
            callRule.NormalAlphaFlag = ResultFlagAlpha.NotSet;
        }
    }
}
