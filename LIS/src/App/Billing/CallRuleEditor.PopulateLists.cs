/*
 * Fills the rule editor's lookup editors with their choices and turns the checked Rx texts into a
 * toxicology verification value. DisableAllControls switches off the buttons, panels and mode
 * group, then runs each populate method in turn and ends by binding the provider lookup in
 * LoadRequestData. PopulateRxValues stores the two Rx texts in fields that
 * GetToxicologyRxVerification later compares against, so it has to run before any selection is
 * read. The numeric flag combo and the operator combo clear their items first, so they can be
 * filled again when switching modes.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using LIS.Express.Controls.ButtonComments;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        /// <summary>
        /// Maps the checked Rx texts to a verification. Both texts checked gives Cancelled, only
        /// negativeRxText gives Denied, and only firstRxValue gives Accepted. A null edit value or
        /// neither text checked gives None. For example, checking just negativeRxText returns
        /// Denied.
        /// </summary>
        private ToxicologyRxVerification GetToxicologyRxVerification(DevExpress.XtraEditors.CheckedComboBoxEdit rxVerificationCombo)
        {
            if (rxVerificationCombo.EditValue != null)
            {
                // PopulateRxValues sets EditValueType to List, so EditValue holds the checked item
                // values, which are the two strings added there.
                var selectedValues = ((IEnumerable<object>)rxVerificationCombo.EditValue).Cast<string>();
                // The negative text is tested first so that a selection holding both texts reaches
                // the inner Cancelled branch.
                if (selectedValues.Contains(negativeRxText))
                {
                    if (selectedValues.Contains(firstRxValue))
                    {
                        return ToxicologyRxVerification.Cancelled;
                    }

                    return ToxicologyRxVerification.Denied;
                }
                else if (selectedValues.Contains(firstRxValue))
                {
                    return ToxicologyRxVerification.Accepted;
                }
            }

            return ToxicologyRxVerification.None;
        }

        private void DisableAllControls()
        {
            quantityButtonFirst.Enabled = false;
            quantityButtonSecond.Enabled = false;
            patientsButton.Enabled = false;
            physiciansButton.Enabled = false;
            actionButton.Enabled = false;
            _ = commentHelper.WithTypeComment(TypeComment.Comment);
            fourthPanel.Enabled = false;
            sequencingPanel.Enabled = false;
            secondPanel.Enabled = false;
            advancedPanel.Enabled = false;
            modeRadioGroup.Enabled = false;
            // The populate calls fill each editor; PopulateRxValues also sets firstRxValue and
            // negativeRxText for GetToxicologyRxVerification.
            PopulateOrderPriorities();
            PopulateTestTypes();
            // Passing false gives normal mode: every operator label except BetweenAnd, and numeric
            // rather than alpha result flags.
            PopulateComparisonOperators(false);
            PopulateComparisonTexts();
            PopulateResultFlagNumericCombo(false);
            PopulateResultFlagLists();
            PopulateRxValues();
            LoadRequestData();
        }

        /// <summary>
        /// Sets every delay on the Pages tooltip to zero and ShowAlways to true, so tips also show
        /// while the form is not the active window.
        /// </summary>
        private void ConfigureToolTip()
        {
            Pages.AutoPopDelay = 0;
            Pages.InitialDelay = 0;
            Pages.ReshowDelay = 0;
            Pages.ShowAlways = true;
        }

        /// <summary>
        /// When onlyCanRequestRepeat is true, lists ResultFlagAlpha members that pass
        /// IsNotAlphaRejected; otherwise it lists allowed ResultFlagNumeric members. Each item's
        /// value is the enum member and its text comes from EnumHelper.ValueToString.
        /// </summary>
        private void PopulateResultFlagNumericCombo(bool onlyCanRequestRepeat = false)
        {
            normalFlagsCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            // With List, EditValue is a list of checked values rather than one joined string.
            normalFlagsCombo.Properties.EditValueType = EditValueTypeCollection.List;

            // Items are cleared first, so a repeat call swaps the whole set instead of adding to
            // it.
            normalFlagsCombo.Properties.Items.Clear();

            if (onlyCanRequestRepeat)
            {
                foreach (var resultFlag in Enum.GetValues(typeof(ResultFlagAlpha)).Cast<ResultFlagAlpha>().Where(CachedDelegates.Instance.IsNotAlphaRejected).OrderBy(CachedDelegates.Instance.AlphaFlagToString))
                {
                    _ = normalFlagsCombo.Properties.Items.Add(new CheckedListBoxItem(resultFlag, EnumHelper.ValueToString(resultFlag, true)));
                }
            }
            else
            {
                foreach (var resultFlag in Enum.GetValues(typeof(ResultFlagNumeric)).Cast<ResultFlagNumeric>().Where(CachedDelegates.Instance.IsNumericFlagAllowed).OrderBy(CachedDelegates.Instance.NumericFlagToString))
                {
                    _ = normalFlagsCombo.Properties.Items.Add(new CheckedListBoxItem(resultFlag, EnumHelper.ValueToString(resultFlag, true)));
                }
            }
        }

        /// <summary>
        /// Fills the micro combo with allowed ResultFlagMicro members and the alpha micro combo
        /// with allowed ResultFlagAlpha members sorted by AlphaFlagName. Neither combo is cleared
        /// first.
        /// </summary>
        private void PopulateResultFlagLists()
        {
            microFlagsCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            microFlagsCombo.Properties.EditValueType = EditValueTypeCollection.List;

            foreach (var resultFlag in Enum.GetValues(typeof(ResultFlagMicro)).Cast<ResultFlagMicro>().Where(CachedDelegates.Instance.IsMicroFlagAllowed).OrderBy(CachedDelegates.Instance.MicroFlagToString))
            {
                _ = microFlagsCombo.Properties.Items.Add(new CheckedListBoxItem(resultFlag, EnumHelper.ValueToString(resultFlag, true)));
            }

            alphaMicroFlagsCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            alphaMicroFlagsCombo.Properties.EditValueType = EditValueTypeCollection.List;

            foreach (var resultFlag in Enum.GetValues(typeof(ResultFlagAlpha)).Cast<ResultFlagAlpha>().Where(CachedDelegates.Instance.IsAlphaFlagAllowed).OrderBy(CachedDelegates.Instance.AlphaFlagName))
            {
                _ = alphaMicroFlagsCombo.Properties.Items.Add(new CheckedListBoxItem(resultFlag, EnumHelper.ValueToString(resultFlag, true)));
            }
        }

        private void PopulateTestTypes()
        {
            testTypeCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            var testTypes = new[] { TestType.Flag, TestType.Inverted, TestType.Quantitative, TestType.NotTreated };
            // The empty first item gives a blank choice, so index 0 is blank and the four test
            // types follow in array order.
            _ = testTypeCombo.Properties.Items.Add(string.Empty);
            foreach (var testType in testTypes)
            {
                _ = testTypeCombo.Properties.Items.Add(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(testType, true));
            }
        }

        private void PopulateOrderPriorities()
        {
            diagnosisCheckedEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            diagnosisCheckedEdit.Properties.EditValueType = EditValueTypeCollection.List;
            // Leaves out None and Repeat. The shown text is the enum name in upper case, and the
            // item value stays the enum member.
            foreach (var priority in Enum.GetValues(typeof(OrderPriority)).Cast<OrderPriority>().Where(p => p != OrderPriority.None && p != OrderPriority.Repeat))
            {
                diagnosisCheckedEdit.Properties.Items.Add(new CheckedListBoxItem(priority, priority.ToString().ToUpper()));
            }
        }

        /// <summary>
        /// In confirmatory mode the combo becomes read-only, holds only the BetweenAnd label and
        /// selects it at index 0. In normal mode it lists every other label in dictionary order and
        /// selects nothing (index -1).
        /// </summary>
        private void PopulateComparisonOperators(bool isConfirmatoryMode = false)
        {
            comparisonOperatorCombo.Properties.Items.Clear();
            comparisonOperatorCombo.Properties.ReadOnly = isConfirmatoryMode;
            comparisonOperatorCombo.Properties.CharacterCasing = CharacterCasing.Upper;

            IEnumerable<string> result;
            if (isConfirmatoryMode)
            {
                result = new string[] { comparisonOperatorLabels[ComparisonOperator.BetweenAnd] };
            }
            else
            {
                result = comparisonOperatorLabels
                    .Where(x => x.Key != ComparisonOperator.BetweenAnd)
                    .Select(x => x.Value);
            }

            foreach (var item in result)
            {
                _ = comparisonOperatorCombo.Properties.Items.Add(item);
            }

            comparisonOperatorCombo.SelectedIndex = isConfirmatoryMode ? 0 : -1;
        }

        private void PopulateComparisonTexts()
        {
            comparisonTextCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            // Unlike the operator combo, this one receives every label, BetweenAnd included.
            foreach (var label in comparisonOperatorLabels.Values)
            {
                _ = comparisonTextCombo.Properties.Items.Add(label);
            }
        }

        private void PopulateRxValues()
        {
            // These two fields are the match keys GetToxicologyRxVerification compares the checked
            // values against.
            firstRxValue = GetConsistentToxicologyText();
            negativeRxText = GetInconsistentToxicologyText();
            firstValueCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            firstValueCombo.Properties.EditValueType = EditValueTypeCollection.List;

            _ = firstValueCombo.Properties.Items.Add(firstRxValue);
            _ = firstValueCombo.Properties.Items.Add(negativeRxText);
        }

        private void LoadRequestData()
        {
            var relation = new ExternalRelation { ListIds = new List<int>() };

            // Binds ProviderEdit to Organism2 records with OrganismEditForm as the editor, a
            // caption from ResourceStrings, and the grouping and code/name sorting delegates. The
            // relation starts with an empty ListIds list.
            _ = ProviderEdit
                .SetSource<Organism2, OrganismEditForm>(relation, ResourceStrings.GetString2(17379), CachedDelegates.Instance.ApplySortedGrouping)
                .Configure<Organism2>(CachedDelegates.Instance.SortPairsByCodeName);
            // The layout is refreshed after the source is configured. The required mark and check
            // panel are then hidden.
            ProviderEdit.RefreshLayout();
            ProviderEdit.ShowRequiredMark = false;
            ProviderEdit.ShowCheckPanel = false;
        }

        /// <summary>
        /// Any selection change discards current entries through ClearInputs.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            ClearInputs();
        }
    }
}
