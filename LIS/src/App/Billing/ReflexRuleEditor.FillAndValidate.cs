/*
 * Copies the reflex rule editor's control values into a ReflexRuleDetails object, derives the rule
 * type from the test and result types, checks required input, and builds, resets and disposes the
 * criteria panels. FillDetails relies on GetRuleType and on whichever criteria panel was added for
 * the current test. ValidateInput reports problems through a shared ValidationState rather than a
 * return value. Which match fields get filled depends on the testType and resultType pair, and
 * fields belonging to other pairs are left as they were.
 */
#nullable enable
namespace App.Billing;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LIS.Express.Forms.MasterFiles.Tests.ReflexRules.ViewModels;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.Core.Shared.Enums;

internal partial class ReflexRuleEditor : EntityEditForm {
    private void FillDetails(ReflexRuleDetails vm, bool option) {
        vm.TestId = sectionId;
        vm.Code = codeEdit.Text.Trim()!;
        vm.Name = nameEdit.Text.Trim();
        vm.Cascade = cascadeCheck.Checked;
        // EndAfter is stored only while cascading, so a leftover spin value is saved as null when
        // cascade is off.
        vm.EndAfter = cascadeCheck.Checked ? (int?)endAfterSpin.Value : null;
        // New lists are built from the selector keys, so later selection changes do not alter the
        // filled details.
        vm.Medications = new List<int>(medicationsSelector.SelectedKeys);
        vm.Clients = new List<int>(clientsSelector.SelectedKeys);
        vm.Tests = new List<int>(testRelations.CheckedIds);

        vm.Type = GetRuleType();

        switch (testType) {
            // The when guard covers both Numeric and Calculated, so these tests land here only for
            // ReferenceRange results, and in the fourth case otherwise.
            case TestType.Numeric or TestType.Calculated when resultType == ResultType.ReferenceRange: {
                // Match on Clinical Range
                vm.AlphaMatches = alphaPanel?.SelectedIds.ToList();
                vm.Flag = alphaPanel?.FlagValue;
                break;
            }
            case TestType.Microbiology when resultType == ResultType.Alpha: {
                // Match on Alpha Result
                vm.MicrobiologyAlphaMatches = alphaPanel?.SelectedIds.ToList();
                vm.Flag = alphaPanel?.FlagValue;
                break;
            }
            // A ClinicalRange result fills ToxicologyClinicalRanges, and any other result type
            // fills AlphaMatches, while Flag is set either way.
            case TestType.Toxicology or TestType.Electrolyte: {
                if (resultType == ResultType.ClinicalRange) {
                    // Match on Clinical Range
                    vm.ToxicologyClinicalRanges = alphaPanel?.SelectedIds.ToList();
                } else {
                    // Match on Alpha Result
                    vm.AlphaMatches = alphaPanel?.SelectedIds.ToList();
                }
                vm.Flag = alphaPanel?.FlagValue;
                break;
            }
            case TestType.Numeric or TestType.Calculated
            when resultType != ResultType.ReferenceRange: {
                // expressionPanel is dereferenced without a null check, so AddExpressionPanel must
                // have run for Numeric or Calculated tests without a reference range.
                vm.MatchValue = (double?)expressionPanel!.Number;
                vm.Flag = expressionPanel.CutOffValue;
                break;
            }
            // A Microbiology test whose result type is neither Alpha nor Organism matches no case,
            // and no match fields are filled.
            case TestType.Microbiology when resultType == ResultType.Organism: {
                // Match on Organism Result
                var parentOrganismGroups = microbiologyMatchPanel.SelectedItems.Cast<ReflexMicrobiologyMatchDTO>().ToList();
                vm.MicrobiologyMatches = parentOrganismGroups;
                break;
            }
        }
    }

    /// <summary>
    /// The Combination check comes first, so an overriding expression panel or a checked alpha
    /// panel wins over every test type, e.g. a Numeric ReferenceRange test with the alpha checkbox
    /// ticked yields Combination.
    /// </summary>
    private ReflexRuleType GetRuleType() {
        if (expressionPanel is { Override: true } || alphaPanel is { IsChecked: true }) {
            return ReflexRuleType.Combination;
        }

        if (testType is TestType.Numeric or TestType.Calculated && resultType == ResultType.ReferenceRange) {
            // Range Rule on Outcome
            return ReflexRuleType.ClinicalRange;
        }

        if (testType is TestType.Numeric or TestType.Calculated) {
            // The expression panel's ReflexRuleValue is cast straight to the rule type; if it is
            // null, control falls to the switch, which has no Numeric case, and the method throws.
            var deltaOutput = expressionPanel?.ReflexRuleValue;

            if (deltaOutput != null) {
                return (ReflexRuleType)deltaOutput;
            }
        }

        switch (testType) {
            // Microbiology rule on outcome, either Organisms or Alpha
            case TestType.Microbiology when resultType == ResultType.Alpha: {
                return ReflexRuleType.MicrobiologyAlpha;
            }
            case TestType.Microbiology when resultType == ResultType.Organism: {
                return ReflexRuleType.Organism;
            }
            case TestType.Toxicology or TestType.Electrolyte: {
                // Toxicology or Electrolytes Rule on Outcome
                return ReflexRuleType.Toxicology;
            }
        }

        // Reached for any pair not handled above, such as Microbiology with another result type.
        throw new ArgumentOutOfRangeException();
    }

    /// <summary>
    /// Every check runs rather than stopping at the first failure, so each empty field gets its own
    /// marker; HasErrors is only ever set to true here, never cleared.
    /// </summary>
    private void ValidateInput(ValidationState value) {
        if (string.IsNullOrEmpty(nameEdit.Text)) {
            SetFieldError(nameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            value.HasErrors = true;
        }

        if (string.IsNullOrEmpty(codeEdit.Text)) {
            SetFieldError(codeEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            value.HasErrors = true;
        }

        // An expression is required only when an expression panel exists and is not overridden;
        // this is reported by dialog instead of a field marker.
        if (expressionPanel is { Override: false }) {
            if (!expressionPanel.ReflexRuleValue.HasValue) {
                // Error, No expression set for the outcome
                var res = MessageDialogs.ShowMessage(Resources.ExpressionRequired, ReviewStage.Submitted, MessageBoxButtons.OK, "", null);
                value.HasErrors = true;
            }
        }

        // At least one related test must be checked, and the error marker goes on the relations
        // warning label.
        if (testRelations.CheckedIds.Count() == 0) {
            SetFieldError(testRelations.warningLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            value.HasErrors = true;
        }
    }

    private void AddAlphaPanel(bool popout) {
        // CheckBoxVisible follows popout, and a ticked checkbox makes GetRuleType return
        // Combination.
        alphaPanel = new ClinicalRangeEditor(sectionId, resultCode, testType, resultType) { Location = new Point(4, 0), Dock = DockStyle.Fill, Padding = new Padding(5, 0, 5, 0), CheckBoxVisible = popout };
        criteriaPanel.Controls.Add(alphaPanel);
    }

    private void AddExpressionPanel() {
        expressionPanel = new ReflexRuleSettingsControl(resultCode, resultType) { Location = new Point(4, 0), Dock = DockStyle.Fill, Padding = new Padding(5, 0, 0, 0) };
        criteriaPanel.Controls.Add(expressionPanel);
    }

    private void ResetForm(object? sender, EventArgs e) {
        codeEdit.Clear();
        nameEdit.Clear();
        // The spin returns to its minimum and is disabled so it matches the unchecked cascade box.
        endAfterSpin.Value = endAfterSpin.Properties.MinValue;
        endAfterSpin.Enabled = false;
        cascadeCheck.Checked = false;
        medicationsSelector.ClearSelection();
        clientsSelector.ClearSelection();
        testRelations.CommitSelection();

        alphaPanel?.Reset();
        expressionPanel?.ResetValues();
        microbiologyMatchPanel?.ClearSelection();
    }

    private void CascadeCheckedChanged(object? sender, EventArgs e) {
        endAfterSpin.Enabled = cascadeCheck.Checked;
    }

    /// <summary>
    /// Panels and service objects are disposed only when disposing is true, before the base form
    /// releases its own resources.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            components?.Dispose();
            alphaPanel?.Dispose();
            expressionPanel?.Dispose();
            microbiologyMatchPanel?.Dispose();
            medicationServices?.Dispose();
            clientServices?.Dispose();
            testService?.Dispose();
            organismServices?.Dispose();
            cultureQuantityServices?.Dispose();
        }
        base.Dispose(disposing);
    }
}
