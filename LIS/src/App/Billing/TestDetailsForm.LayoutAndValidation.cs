/*
 * These members keep the test edit form consistent with the chosen test type, result type and
 * status, check required fields, and copy the form's values into a test details object for saving.
 * The layout and control methods all read the same state: SelectedTestType, SelectedResultType and
 * TestStatus. They switch buttons, combos and layout items on or off, so they need to run again
 * whenever that state changes. ValidateInputs only ever sets flags on the ValidationState it is
 * given. BuildTestDetails reads the controls that the layout methods prepared, such as the ratio
 * formula entries in cboUnit for Quantitative and GenotypicDrugResistance tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using LIS.Express.Forms.MasterFiles.Tests;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using MIVITIX.Core.Shared.Enums;
namespace App.Billing {
    internal partial class TestDetailsForm : EntityEditForm {
        /// <summary>
        /// Enables clinicalRangesButton only for an active test whose result type is not
        /// GridCalculation and whose test type is not Titer. When Source carries the Delete comment
        /// permission, the button is left in whatever state it already had.
        /// </summary>
        private void UpdateSaveButtonState() {
            if (Source.HasFlag(CommentPermissions.Delete)) {
                return;
            }
            clinicalRangesButton.Enabled = TestStatus == EntityStatus.Active && SelectedResultType != ResultType.GridCalculation && SelectedTestType != TestType.Titer;
        }
        private void ValidateRatioAndGrid() {
            // The selection count controls which grid columns are applied. Each ApplyColumnFilter
            // call pairs a condition with column names taken from resource strings.
            int count = grid.SelectedRowHandles.Count();
            grid.ApplyColumnFilter(count == 1, new string[]{ResourceStrings.GetString2(296731)});
            grid.ApplyColumnFilter((count > 0), new string[]{ResourceStrings.GetString2(296752), ResourceStrings.GetString2(296773)});
            var gridItem = GetSelectedTestGrids().ToList();
            // If the selected grid list is empty while count is above zero, FirstOrDefault gives
            // null, and null compares unequal to NA, so this is still true.
            bool firstUsesRatioFormula = count > 0 && gridItem.FirstOrDefault()?.RatioFormula != RatioFormula.NA;
            grid.ApplyColumnFilter(firstUsesRatioFormula, new string[]{ResourceStrings.GetString2(296824)});
            bool noneUseRatioFormula = gridItem.All(item => item.RatioFormula == RatioFormula.NA);
            // These two columns show only for a single selection in which no grid uses a
            // ratio formula. With nothing selected, All returns true, but the count check
            // still hides them.
            grid.ApplyColumnFilter(count == 1 & noneUseRatioFormula, new string[]{ResourceStrings.GetString2(296861), ResourceStrings.GetString2(296938)});
        }
        private void UpdateResultControls() {
            // With no result type chosen, all the controls below keep their current state.
            if (SelectedResultType == ResultType.None) {
                return;
            }
            switch (SelectedResultType) {
            case ResultType.Input:
            case ResultType.Output:
            case ResultType.Generated:
            case ResultType.CalculatedResult:
            case ResultType.Ratio:
            case ResultType.Other:
                // Non-grid result types get the category combo and the unreportable-results and
                // delta-checks buttons, but only while the test is active. Result types that
                // appear in neither group leave these controls unchanged.
                cboCategory.Enabled = defineUnreportableResultsButton.Enabled = defineDeltaChecksButton.Enabled = (TestStatus == EntityStatus.Active);
                break;
            case ResultType.Grid:
            case ResultType.GridBeta:
            case ResultType.GridRestriction:
            case ResultType.GridCalculation:
            case ResultType.Dilutions:
                // Grid-style result types reset the category combo to its first entry and lock it.
                // BuildTestDetails then stores ResultScale as -1 for that entry.
                cboCategory.SelectedIndex = 0;
                cboCategory.Enabled = defineUnreportableResultsButton.Enabled = defineDeltaChecksButton.Enabled = false;
                break;
            }
            // Associated tests can be edited only for active SemiQuantitative and Susceptibility
            // tests.
            switch (SelectedTestType) {
            case TestType.SemiQuantitative:
            case TestType.Susceptibility:
                associatedTestsButton.Enabled = (TestStatus == EntityStatus.Active);
                break;
            default:
                associatedTestsButton.Enabled = false;
                break;
            }
            applyButton.Enabled = TestStatus == EntityStatus.Active && SelectedTestType == TestType.ConditionalReactionReflex;
            // Help is off for inactive tests and for the GridCalculation and Dilutions result
            // types.
            if (TestStatus == EntityStatus.Active && SelectedResultType != ResultType.GridCalculation && SelectedResultType != ResultType.Dilutions) {
                helpButton.Enabled = true;
            } else {
                helpButton.Enabled = false;
            }
        }
        private void ApplyTestTypeLayout() {
            // FlowMark and inactive tests keep their current layout. ValidateInputs separately
            // rejects FlowMark on save.
            if (SelectedTestType == TestType.FlowMark || TestStatus == EntityStatus.Inactive) {
                return;
            }
            switch (SelectedTestType) {
            case TestType.Qualitative:
                ConfigureLayoutGroups();
                PopulateResultTypes(TestType.Qualitative);
                break;
            case TestType.Antimicrobial:
                ApplyCompactLayout();
                PopulateResultTypes(TestType.Antimicrobial);
                break;
            // Only this case and Quantitative fill the ratio formula list. These are also the only
            // two types for which BuildTestDetails reads cboUnit as a ratio formula.
            case TestType.GenotypicDrugResistance:
                acceptButton.Enabled = true;
                WinFormsHelpers.EnableControls(new Control[] { resultTypeCombo, cboCategory, cboUnit, lookupExtra, nameEdit });
                HideLayoutItems(new LayoutControlItem[] { commentsLayoutItem, descriptionItem });
                ShowLayoutItems(codeItem);
                PopulateResultTypes(TestType.GenotypicDrugResistance);
                PopulateRatioFormulas(TestType.GenotypicDrugResistance);
                break;
            // SemiQuantitative, Susceptibility, Quantitative and Titer all reuse the Qualitative
            // result type list.
            case TestType.SemiQuantitative:
                acceptButton.Enabled = true;
                associatedTestsButton.Enabled = true;
                WinFormsHelpers.DisableControls(new Control[] { resultTypeCombo, cboCategory, cboUnit, lookupExtra });
                HideLayoutItems(new LayoutControlItem[] { codeItem, descriptionItem });
                ShowLayoutItems(commentsLayoutItem);
                PopulateResultTypes(TestType.Qualitative);
                break;
            case TestType.Susceptibility:
                acceptButton.Enabled = false;
                associatedTestsButton.Enabled = true;
                WinFormsHelpers.DisableControls(new Control[] { resultTypeCombo, cboCategory, cboUnit, lookupExtra });
                HideLayoutItems(new LayoutControlItem[] { codeItem, descriptionItem });
                ShowLayoutItems(commentsLayoutItem);
                PopulateResultTypes(TestType.Qualitative);
                break;
            case TestType.Calculated:
                acceptButton.Enabled = true;
                WinFormsHelpers.DisableControls(new Control[] { cboCategory, cboUnit, lookupExtra });
                WinFormsHelpers.EnableControls(new Control[] { resultTypeCombo, nameEdit });
                HideLayoutItems(new LayoutControlItem[] { commentsLayoutItem });
                ShowLayoutItems(codeItem, descriptionItem);
                PopulateResultTypes(TestType.Calculated);
                break;
            case TestType.Quantitative:
                acceptButton.Enabled = true;
                WinFormsHelpers.EnableControls(new Control[] { resultTypeCombo, cboCategory, cboUnit, lookupExtra, nameEdit });
                HideLayoutItems(new LayoutControlItem[] { commentsLayoutItem, descriptionItem });
                ShowLayoutItems(codeItem);
                PopulateResultTypes(TestType.Qualitative);
                PopulateRatioFormulas(TestType.Quantitative);
                break;
            case TestType.Titer:
                acceptButton.Enabled = true;
                WinFormsHelpers.DisableControls(new Control[] { resultTypeCombo, cboCategory, cboUnit, lookupExtra });
                HideLayoutItems(new LayoutControlItem[] { commentsLayoutItem, descriptionItem });
                ShowLayoutItems(codeItem);
                PopulateResultTypes(TestType.Qualitative);
                break;
            // This case leaves acceptButton as the previous layout set it.
            case TestType.ConditionalReactionReflex:
                WinFormsHelpers.DisableControls(new Control[] { cboCategory, cboUnit, lookupExtra });
                WinFormsHelpers.EnableControls(new Control[] { nameEdit });
                HideLayoutItems(new LayoutControlItem[] { commentsLayoutItem, descriptionItem });
                ShowLayoutItems(codeItem);
                PopulateResultTypes(TestType.ConditionalReactionReflex);
                break;
            // Any other type only sets the two buttons and changes no layout items.
            default:
                acceptButton.Enabled = true;
                associatedTestsButton.Enabled = false;
                break;
            }
        }
        /// <summary>
        /// LayoutVisibility.Always shows each item at both run time and design time.
        /// </summary>
        private void ShowLayoutItems(params LayoutControlItem[] layoutItems) {
            foreach (var layoutItem in layoutItems) {
                layoutItem.Visibility = LayoutVisibility.Always;
            }
        }
        /// <summary>
        /// Used for Antimicrobial tests. Every field is editable except the unit combo, and only
        /// the code item is shown.
        /// </summary>
        private void ApplyCompactLayout() {
            WinFormsHelpers.DisableControls(new Control[] { cboUnit });
            WinFormsHelpers.EnableControls(new Control[] { resultTypeCombo, cboCategory, lookupExtra, acceptButton, nameEdit });
            HideLayoutItems(new LayoutControlItem[] { commentsLayoutItem, descriptionItem });
            ShowLayoutItems(codeItem);
        }
        /// <summary>
        /// Every check runs, even after an earlier one fails, so all faulty fields get an error
        /// icon at once. The method only sets HasErrors to true and never clears it.
        /// </summary>
        private void ValidateInputs(ValidationState validationState) {
            if (string.IsNullOrEmpty(codeEdit.Text?.Trim())) {
                SetFieldError(codeEdit, ReviewStage.Submitted, null, ErrorIconAlignment.TopLeft);
                validationState.HasErrors = true;
            } else if (alternateNames.Contains(codeEdit.Text.Trim())) {
                SetFieldError(codeEdit, ReviewStage.Submitted, Resources.TestFormAlertRestrictedCodes, ErrorIconAlignment.TopLeft);
                validationState.HasErrors = true;
            }
            if (string.IsNullOrEmpty(minimumEdit.Text?.Trim())) {
                SetFieldError(minimumEdit, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }
            if (string.IsNullOrEmpty(shortNameEdit.Text?.Trim())) {
                SetFieldError(shortNameEdit, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }
            // FlowMark is never accepted as the saved test type.
            if (SelectedTestType == TestType.FlowMark) {
                SetFieldError(testTypeCombo, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }
            if (SelectedTestType != TestType.FlowMark && SelectedTestType == TestType.Quantitative) {
                // Quantitative tests need a cboUnit entry, because BuildTestDetails turns that
                // selection into the ratio formula.
                if (cboUnit.SelectedItem == null) {
                    SetFieldError(cboUnit, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                    validationState.HasErrors = true;
                }
            }
            // A missing result type counts only for standard tests, and only while the combo is
            // enabled, since several layouts disable it.
            if (IsStandardTest() && resultTypeCombo.Enabled && SelectedResultType == ResultType.None) {
                SetFieldError(resultTypeCombo, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }
        }
        /// <summary>
        /// Copies the form's values onto the given test through a SaveContext, trimming text
        /// fields. CPT codes are stamped through the context's SetTestId.
        /// </summary>
        private void BuildTestDetails(TestDetails test, bool isTestAlreadyFlagged) {
            var updateTestObject = new SaveContext();
            updateTestObject.details = test;
            updateTestObject.details.Code = codeEdit.Text.Trim();
            updateTestObject.details.Name = minimumEdit.Text.Trim();
            updateTestObject.details.ShortName = shortNameEdit.Text.Trim();
            updateTestObject.details.Type = SelectedTestType;
            updateTestObject.details.AbbreviatedName = resultValueEdit.Text.Trim();
            // Alternate names are saved as one string, joined with a separator taken from
            // resources.
            updateTestObject.details.AlternateNames = string.Join(ResourceStrings.GetString2(6235), alternateNameEditor.ItemTexts);
            updateTestObject.details.LocationId = limitSelector.SelectedId;
            updateTestObject.details.WorksheetId = frequencySelector.SelectedId;
            updateTestObject.details.ReferenceLabId = bodyFluidSelector.SelectedId;
            updateTestObject.details.DepartmentId = departmentLookUp.SelectedId;
            updateTestObject.details.TestCategoryId = lookupExtra.SelectedId;
            updateTestObject.details.LoincCodeId = loincCodeLookUp.SelectedId;
            // Text that fails to parse leaves the existing Price or Cost unchanged. Parsing uses
            // the current culture.
            if (decimal.TryParse(criticalRangeEdit.Text, out decimal price)) updateTestObject.details.Price = price;
            if (decimal.TryParse(normalRangeEdit.Value, out decimal cost)) updateTestObject.details.Cost = cost;
            // When the test is already flagged, the selected result type is stored. Otherwise the
            // value comes from ConfirmInactivateRanges, which receives the test's id and its
            // current result type.
            updateTestObject.details.ResultType = isTestAlreadyFlagged ? SelectedResultType : ConfirmInactivateRanges(updateTestObject.details.Id, updateTestObject.details.ResultType);
            updateTestObject.details.BodyFluidType = SelectedBodyFluid;
            // Indexes shift down by one, so the first entry maps to -1 and index 3 maps to 2. No
            // selection (index -1) also maps to -1.
            updateTestObject.details.ResultScale = cboCategory.SelectedIndex <= -1 ? -1 : cboCategory.SelectedIndex - 1;
            // Every test type other than these two is saved with RatioFormula.NA, whatever cboUnit
            // shows.
            updateTestObject.details.RatioFormula = (updateTestObject.details.Type == TestType.Quantitative) || (updateTestObject.details.Type == TestType.GenotypicDrugResistance) ? EnumHelper.RatioFormulaStringToValue((string)cboUnit.SelectedItem) : RatioFormula.NA;
            updateTestObject.details.StatTurnAroundTime = new LongTimeSpanDTO { Days = dstPeriod.Minutes, Time = new TimeSpan(dstPeriod.Hours, dstPeriod.Seconds, 0) };
            updateTestObject.details.RoutineTurnAroundTime = new LongTimeSpanDTO { Days = codeLookup.Minutes, Time = new TimeSpan(codeLookup.Hours, codeLookup.Seconds, 0) };
            updateTestObject.details.RVS = descriptionEdit.Text.Trim();
            updateTestObject.details.DetectionWindow = nameEdit.Text.Trim();
            updateTestObject.details.DoNotPrintOnRequisitions = chkActive.Checked;
            // The CPT codes listed in the lookup are the ones saved with the test.
            var hbbCptCodeDtoList = categoryLookup.AvailableItems.Cast<M2MBillingCptCodeTestDTO>().ToList();
            // Each CPT code item is passed to SetTestId before the list is assigned to the test.
            hbbCptCodeDtoList.ForEach(updateTestObject.SetTestId);
            updateTestObject.details.CptCodes = hbbCptCodeDtoList;
            // The toxicology type defaults to NotSpecified. It stays that way if no test category
            // object is selected, or if the category name does not parse.
            updateTestObject.details.ToxicologyType = ToxicologyType.NotSpecified;
            if (!(lookupExtra.CurrentDataObject is TestCategoryDTO category)) return;
            // The resource pattern is stripped from the category name, and the rest is parsed
            // case-insensitively as a ToxicologyType.
            if (Enum.TryParse(Regex.Replace(category.Name, ResourceStrings.GetString2(297009), string.Empty), true, out ToxicologyType categoryType)) updateTestObject.details.ToxicologyType = categoryType;
        }
    }
}
