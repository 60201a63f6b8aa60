/*
 * Adds filters to a CallRule query: one on the editor's clientId value, then one per editor
 * control, each pairing a rule property with a control and a function that reads that control's
 * current value. ApplyFilters builds the chain, and the small Get methods below hand each control
 * to the Editor to convert it into the type the filter compares against. Selector delegates are
 * created on first use and stored in fields, so later calls reuse the same instances. Each filter
 * also receives a string from ResourceStrings.GetString2.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        private sealed partial class BindingState
        {
            /// <summary>
            /// Needs Editor to be set and its controls created, because every filter reads a field
            /// or control from it. The control filters are chained onto the builder returned by the
            /// client filter, and the value the chain returns is not kept.
            /// </summary>
            internal void ApplyFilters(QueryBuilder<CallRule> query)
            {
                // The client id is wrapped as int? to match the nullable ClientId property; it is
                // read from Editor.clientId, not from a control.
                QueryBuilder<CallRule> byClient = query.AddValueFilter<int?>(rule => rule.ClientId, new int?(Editor.clientId), ResourceStrings.GetString2(147337));

                CheckedComboBoxEdit diagnosisEdit = Editor.diagnosisCheckedEdit;
                // When CachedDelegates.CheckedFlagsSelector is null, a delegate over
                // CachedDelegates.Instance.CombineCheckedValues is built and stored, so only the
                // first call allocates it. The other selectors below follow the same pattern in
                // the shorter form field ?? (field = new ...).
                Func<CheckedComboBoxEdit, int> checkedFlagsSelector = CachedDelegates.CheckedFlagsSelector;
                if (checkedFlagsSelector == null)
                {
                    checkedFlagsSelector = new Func<CheckedComboBoxEdit, int>(CachedDelegates.Instance.CombineCheckedValues);
                    CachedDelegates.CheckedFlagsSelector = checkedFlagsSelector;
                }

                // Priority, NormalResultFlags and MicroFlag are cast to int so they compare with
                // the int the checked-combo selectors produce; these three filters each use a
                // different combine method. The organism filter projects each rule's Organisms to
                // their Id values to match the sequence read from the lookup panel.
                byClient
                    .AddControlFilter<int, CheckedComboBoxEdit>(rule => (int)rule.Priority, diagnosisEdit, checkedFlagsSelector, ResourceStrings.GetString2(146692))
                    .AddControlFilter<TestType, ComboBoxEdit>(rule => rule.TestType, Editor.testTypeCombo, TestTypeSelector ?? (TestTypeSelector = new Func<ComboBoxEdit, TestType>(GetTestType)), ResourceStrings.GetString2(172760))
                    .AddControlFilter<string, TextEdit>(rule => rule.NormalResultValue, Editor.commentTextEdit, CachedDelegates.TextEditValueSelector ?? (CachedDelegates.TextEditValueSelector = new Func<TextEdit, string>(CachedDelegates.Instance.GetText)), ResourceStrings.GetString2(405882))
                    .AddControlFilter<ComparisonOperator, ComboBoxEdit>(rule => rule.NormalResultExpression, Editor.comparisonOperatorCombo, NormalOperatorSelector ?? (NormalOperatorSelector = new Func<ComboBoxEdit, ComparisonOperator>(GetNormalOperator)), ResourceStrings.GetString2(405921))
                    .AddControlFilter<int, CheckedComboBoxEdit>(rule => (int)rule.NormalResultFlags, Editor.normalFlagsCombo, CachedDelegates.CheckedFlagsSelectorDefault ?? (CachedDelegates.CheckedFlagsSelectorDefault = new Func<CheckedComboBoxEdit, int>(CachedDelegates.Instance.CombineCheckedValuesDefault256)), ResourceStrings.GetString2(405970))
                    .AddControlFilter<string, MemoEdit>(rule => rule.PathologyResult, Editor.notesMemo, CachedDelegates.MemoTextSelector ?? (CachedDelegates.MemoTextSelector = new Func<MemoEdit, string>(CachedDelegates.Instance.GetTrimmedMemo)), ResourceStrings.GetString2(272561))
                    .AddControlFilter<string, TextEdit>(rule => rule.ToxicologyCalculatedConcentration, Editor.calculatedConcentrationEdit, CachedDelegates.TextEditTextSelector ?? (CachedDelegates.TextEditTextSelector = new Func<TextEdit, string>(CachedDelegates.Instance.GetTextValue)), ResourceStrings.GetString2(406007))
                    .AddControlFilter<ComparisonOperator, ComboBoxEdit>(rule => rule.ToxicologyResultExpression, Editor.comparisonTextCombo, ToxicologyOperatorSelector ?? (ToxicologyOperatorSelector = new Func<ComboBoxEdit, ComparisonOperator>(GetToxicologyOperator)), ResourceStrings.GetString2(406078))
                    .AddControlFilter<string, TextEdit>(rule => rule.ToxicologyResult, Editor.frequencyTextEdit, CachedDelegates.TextEditTrimmedSelector ?? (CachedDelegates.TextEditTrimmedSelector = new Func<TextEdit, string>(CachedDelegates.Instance.GetTrimmedText)), ResourceStrings.GetString2(272526))
                    .AddControlFilter<ToxicologyRxVerification, CheckedComboBoxEdit>(rule => rule.ToxicologyRxVerification, Editor.firstValueCombo, RxVerificationSelector ?? (RxVerificationSelector = new Func<CheckedComboBoxEdit, ToxicologyRxVerification>(GetRxVerification)), ResourceStrings.GetString2(406135))
                    .AddControlFilter<SpecificCutOffFlag, CheckEdit>(rule => rule.ToxicologySpecificCutOffFlag, Editor.cutOffFlagOneCheck, CutOffFlagSelector ?? (CutOffFlagSelector = new Func<CheckEdit, SpecificCutOffFlag>(GetCutOffFlag)), ResourceStrings.GetString2(406186))
                    .AddControlFilter<IEnumerable<int>, LookupPanel>(rule => rule.Organisms.Select(organism => organism.Id), Editor.ProviderEdit, CachedDelegates.FlagSourceValuesSelector ?? (CachedDelegates.FlagSourceValuesSelector = new Func<LookupPanel, IEnumerable<int>>(CachedDelegates.Instance.GetFlagSourceValues)), ResourceStrings.GetString2(17379))
                    .AddControlFilter<int, CheckedComboBoxEdit>(rule => (int)rule.MicroFlag, Editor.microFlagsCombo, CachedDelegates.CheckedFlagsSelectorFallback ?? (CachedDelegates.CheckedFlagsSelectorFallback = new Func<CheckedComboBoxEdit, int>(CachedDelegates.Instance.CombineCheckedValuesOr8)), ResourceStrings.GetString2(406225));
            }

            /// <summary>
            /// Ignores its argument, so the value comes from Editor.GetTestType whatever combo is
            /// passed.
            /// </summary>
            internal TestType GetTestType(ComboBoxEdit edit)
            {
                return Editor.GetTestType();
            }

            /// <summary>
            /// Unlike GetTestType, passes the given combo on, so Editor.GetComparisonOperator
            /// serves both the normal and the toxicology operator combos.
            /// </summary>
            internal ComparisonOperator GetNormalOperator(ComboBoxEdit edit)
            {
                return Editor.GetComparisonOperator(edit);
            }

            /// <summary>
            /// Same body as GetNormalOperator; this one backs ToxicologyOperatorSelector, while
            /// GetNormalOperator backs NormalOperatorSelector.
            /// </summary>
            internal ComparisonOperator GetToxicologyOperator(ComboBoxEdit edit)
            {
                return Editor.GetComparisonOperator(edit);
            }

            /// <summary>
            /// The checked combo's selection is converted by Editor.GetToxicologyRxVerification.
            /// </summary>
            internal ToxicologyRxVerification GetRxVerification(CheckedComboBoxEdit edit)
            {
                return Editor.GetToxicologyRxVerification(edit);
            }

            /// <summary>
            /// The CheckEdit argument is not used; the flag is read through Editor.GetCutOffFlag.
            /// </summary>
            internal SpecificCutOffFlag GetCutOffFlag(CheckEdit edit)
            {
                return Editor.GetCutOffFlag();
            }

            /// <summary>
            /// Same body as GetTestType: ignores the combo and returns Editor.GetTestType().
            /// </summary>
            internal TestType GetTestTypeFallback(ComboBoxEdit edit)
            {
                return Editor.GetTestType();
            }
        }
    }
}
