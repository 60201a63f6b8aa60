/*
 * Copies a saved test record into the billing test editor and fills the editor's option lists.
 * LoadTestDetails pushes each TestDetails value into a text box, lookup, combo or checkbox, then
 * refreshes the save button and the CPT code list. The Populate helpers build combo items from
 * enum values, filtered by test type where one is passed. ShowRatioDialogIfNeeded opens a modal
 * ratio form for some saved tests, and LoadTestCategories binds the category lookup to data
 * fetched from a service it keeps in a field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LIS.Express.Forms.MasterFiles.Tests;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        /// <summary>
        /// Each lookup gets the stored id when one exists and otherwise has CancelEdit called on
        /// it.
        /// </summary>
        private void LoadTestDetails(TestDetails testInfo)
        {
            this.codeEdit.Text = testInfo.Code;
            this.minimumEdit.Text = testInfo.Name;
            this.shortNameEdit.Text = testInfo.ShortName;
            this.resultValueEdit.Text = testInfo.AbbreviatedName;
            this.alternateNameEditor.ResetEditor();
            // Alternate names are stored as one semicolon-separated string; empty pieces are
            // dropped, so "A;;B" becomes two items, A and B.
            if (!string.IsNullOrEmpty(testInfo.AlternateNames))
            {
                this.alternateNameEditor.ItemTexts =
                    testInfo.AlternateNames.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }

            var statTime = testInfo.StatTurnAroundTime;
            var statDefault = WinFormsHelpers.DaylightSavingStart;
            var routineTime = testInfo.RoutineTurnAroundTime;
            var routineDefault = WinFormsHelpers.DaylightSavingEnd;

            if (testInfo.LocationId != null)
                this.limitSelector.SelectedId = testInfo.LocationId;
            else
                this.limitSelector.CancelEdit();

            if (testInfo.WorksheetId != null)
                this.frequencySelector.SelectedId = testInfo.WorksheetId;
            else
                this.frequencySelector.CancelEdit();

            if (testInfo.ReferenceLabId != null)
                this.bodyFluidSelector.SelectedId = testInfo.ReferenceLabId;
            else
                this.bodyFluidSelector.CancelEdit();

            if (testInfo.DepartmentId != null)
                this.departmentLookUp.SelectedId = testInfo.DepartmentId;
            else
                this.departmentLookUp.CancelEdit();

            if (testInfo.LoincCodeId != null)
                this.loincCodeLookUp.SelectedId = testInfo.LoincCodeId;
            else
                this.loincCodeLookUp.CancelEdit();

            // Invariant culture keeps the decimal point fixed, so a price of 12.5 shows as "12.5"
            // under any regional setting.
            this.criticalRangeEdit.Text =
                testInfo.Price.ToString(CultureInfo.InvariantCulture);
            this.normalRangeEdit.Text =
                testInfo.Cost.ToString(CultureInfo.InvariantCulture);

            this.SelectedTestType = testInfo.Type;
            this.SelectedResultType = testInfo.ResultType;
            this.SelectedBodyFluid = testInfo.BodyFluidType;
            // The combo index is shifted by one from ResultScale, so ResultScale -1 selects index
            // 0 and ResultScale 0 selects index 1.
            this.cboCategory.SelectedIndex = testInfo.ResultScale + 1;

            if (testInfo.TestCategoryId != null)
            {
                this.lookupExtra.SelectedId = testInfo.TestCategoryId;
                this.lookupExtra.Refresh();
            }
            else
            {
                this.lookupExtra.CancelEdit();
            }

            this.cboUnit.SelectedItem =
                EnumHelper.RatioFormulaValueToString(testInfo.RatioFormula);

            // A stat time counts as matching the default when days, hours and minutes are equal;
            // seconds are not compared. Otherwise its days, hours and minutes are written to the
            // Minutes, Hours and Seconds properties of dstPeriod.
            if ((statTime.Days == statDefault.Days) && (statTime.Time.Hours == statDefault.Time.Hours) && (statTime.Time.Minutes == statDefault.Time.Minutes))
                this.chkDst.Checked = true;
            else
            {
                this.dstPeriod.Minutes = statTime.Days;
                this.dstPeriod.Hours = statTime.Time.Hours;
                this.dstPeriod.Seconds = statTime.Time.Minutes;
                this.chkDst.Checked = false;
            }

            // Same comparison as the stat time, against DaylightSavingEnd, with the values going
            // to codeLookup when they differ.
            if ((routineTime.Days == routineDefault.Days) && (routineTime.Time.Hours == routineDefault.Time.Hours) && (routineTime.Time.Minutes == routineDefault.Time.Minutes))
                this.chkDrt.Checked = true;
            else
            {
                this.codeLookup.Minutes = routineTime.Days;
                this.codeLookup.Hours = routineTime.Time.Hours;
                this.codeLookup.Seconds = routineTime.Time.Minutes;
                this.chkDrt.Checked = false;
            }

            this.descriptionEdit.Text = testInfo.RVS;
            this.nameEdit.Text = testInfo.DetectionWindow;

            this.chkActive.Checked = testInfo.DoNotPrintOnRequisitions;

            this.UpdateSaveButtonState();

            // lastSelectedIndex keeps the unshifted ResultScale, one less than the category combo
            // index set above.
            this.lastSelectedIndex = testInfo.ResultScale;

            this.categoryLookup.ClearSelection();
            // Each CPT code has its Id replaced by BillingCptCodeId and its TestId zeroed before
            // the list is handed to categoryLookup.
            foreach (var cpt in testInfo.CptCodes)
            {
                cpt.Id = cpt.BillingCptCodeId;
                cpt.TestId = 0;
            }

            this.categoryLookup.SetItems(testInfo.CptCodes);

            // The price box can be edited only while the test has no CPT codes; an empty list
            // leaves it enabled.
            this.criticalRangeEdit.Enabled = !testInfo.CptCodes.Any();

            this.filterBinding.SetBadgeVisible(testInfo.HasComments);
        }
        /// <summary>
        /// Returns false only for Versions, ResistanceTest and TitrationTest; every other test
        /// type, including any added later, counts as standard.
        /// </summary>
        private bool IsStandardTest()
        {
            switch (this.SelectedTestType)
            {
                case TestType.Versions:
                case TestType.ResistanceTest:
                case TestType.TitrationTest:
                    return false;
                default:
                    return true;
            }
        }
        /// <summary>
        /// Disables cboUnit, enables the result type, category, extra lookup, accept button and
        /// nameEdit controls, hides the comments and description items and shows the code item.
        /// </summary>
        private void ConfigureLayoutGroups()
        {
            WinFormsHelpers.DisableControls(this.cboUnit);

            WinFormsHelpers.EnableControls(
                this.resultTypeCombo,
                this.cboCategory,
                this.lookupExtra,
                this.acceptButton,
                this.nameEdit);

            this.HideLayoutItems(this.commentsLayoutItem,
                                 this.descriptionItem);

            this.ShowLayoutItems(this.codeItem);
        }
        /// <summary>
        /// The dialog opens only for a saved test (Id above zero) of Qualitative or Toxicology type
        /// whose ratio formula is anything other than PositiveNegative; a null record or an Id of 0
        /// skips it.
        /// </summary>
        private void ShowRatioDialogIfNeeded(TestDetails testInfo)
        {
            if (testInfo != null &&
                testInfo.Id > 0
                && (testInfo.Type == TestType.Qualitative || testInfo.Type == TestType.Toxicology)
                && testInfo.RatioFormula != RatioFormula.PositiveNegative)
            {
                // The using block disposes the dialog once ShowDialogTracked returns.
                using (var ptr = new RatioFormulaForm(testInfo.Id))
                {
                    var res = WinFormsHelpers.ShowDialogTracked(ptr, this);
                }
            }
        }
        /// <summary>
        /// Offers every BodyFluidType value, shown by its description and displayed in upper case;
        /// the items are added without clearing the list first.
        /// </summary>
        private void PopulateBodyFluidTypes()
        {
            var bft = Enum.GetValues(typeof(BodyFluidType))
                          .Cast<BodyFluidType>()
                          .Select(x => new EnumItem(x.GetDescription(), x))
                          .ToList();
            this.bodyFluidCombo.Properties.CharacterCasing =
                System.Windows.Forms.CharacterCasing.Upper;
            this.bodyFluidCombo.Properties.Items.AddRange(bft);
        }
        /// <summary>
        /// Only Qualitative and Toxicology produce ratio items; for any other type the list is left
        /// empty after clearing.
        /// </summary>
        private void PopulateRatioFormulas(TestType type = TestType.Quantitative)
        {
            this.cboUnit.Properties.Items.Clear();
            string[] cbk = null;
            switch (type)
            {
                case TestType.Qualitative:
                    cbk = RatioConfiguration.NormalRatios.Select(DelegateCache.Instance.GetRatioFormulaDisplay)
                                            .ToArray();
                    break;
                case TestType.Toxicology:
                    cbk = RatioConfiguration.ToxicologyRatios.Select(DelegateCache.Instance.GetRatioFormulaLabel)
                                            .ToArray();
                    break;
            }
            if (cbk != null)
            {
                this.cboUnit.Properties.Items.AddRange(cbk);
            }
            // When exactly one formula is offered it is selected automatically.
            if (this.cboUnit.Properties.Items.Count == 1)
            {
                this.cboUnit.SelectedIndex = 0;
                return;
            }
            return;
        }
        /// <summary>
        /// The filter follows the test type; for example Serology allows only Alpanumeric, while
        /// Quantitative and any type without its own case allow only Numeric.
        /// </summary>
        private void PopulateResultTypes(TestType type = TestType.Quantitative)
        {
            // The current choice is read before the list is cleared and refilled, so it can be
            // restored if the new type still allows it.
            var capturedResultType = this.SelectedResultType;

            Func<ResultType, bool> results;

            switch (type)
            {
                case TestType.Serology:
                    results = x => x == ResultType.Alpanumeric;
                    break;
                case TestType.Toxicology:
                    results = x => x == ResultType.Numeric || x == ResultType.AlpanumericWithAuto;
                    break;
                case TestType.CopyNumber:
                    results = x => x == ResultType.Numeric || x == ResultType.AlpanumericWithAuto;
                    break;
                case TestType.Culture:
                    results = x => x == ResultType.Alpanumeric || x == ResultType.AlpanumericWithAuto;
                    break;
                default:
                    results = x => x == ResultType.Numeric;
                    break;
            }

            // ResultType.All is never offered, whatever the filter.
            var resultTypes = Enum.GetValues(typeof(ResultType))
                                  .Cast<ResultType>()
                                  .Except(new[] { ResultType.All })
                                  .Where(results)
                                  .Select(x => new EnumItem(x.GetDescription(), x))
                                  .ToList();

            this.resultTypeCombo.Properties.Items.Clear();
            this.resultTypeCombo.Properties.Items.AddRange(resultTypes);

            // Example: switching to Culture while Numeric is selected leaves Alpanumeric and
            // AlpanumericWithAuto, so Numeric is not kept and, with two items, the selection is
            // cleared to -1; switching to Serology leaves one item, which is selected.
            if (resultTypes.Any(x => (ResultType)x.Value == capturedResultType))
            {
                this.SelectedResultType = capturedResultType;
            }
            else
            {
                if (resultTypes.Count == 1)
                {
                    this.resultTypeCombo.SelectedIndex = 0;
                }
                else
                {
                    this.resultTypeCombo.SelectedIndex = -1;
                }
            }
        }
        private void PopulateTestTypes()
        {
            // All and Versions are left out, so Versions can't be picked from this list even
            // though IsStandardTest checks for it.
            var types = Enum.GetValues(typeof(TestType))
                            .Cast<TestType>()
                            .Except(new[] { TestType.All, TestType.Versions })
                            .Select(x => new EnumItem(x.GetDescription(), x))
                            .ToList();

            this.testTypeCombo.Properties.CharacterCasing =
                System.Windows.Forms.CharacterCasing.Upper;

            this.testTypeCombo.Properties.Items.AddRange(types);
        }
        private void LoadTestCategories()
        {
            // The service is kept in a field so the form can use it after loading; categories are
            // fetched once here, when this method runs.
            this.testCategoryServices = this.providerService.Create<TestCategoryServices>();
            var categories = this.testCategoryServices.GetFullyMappedEntities();

            // The lookup gets TestCategoryForm as its form type and the fetched category list as
            // its source.
            this.lookupExtra.RemoveSecondButton()
                .SetFormType(typeof(TestCategoryForm))
                .BindList<TestCategoryDTO>(editor => editor.SetSource(categories));

            this.lookupExtra.Delete();
        }
    }
}
