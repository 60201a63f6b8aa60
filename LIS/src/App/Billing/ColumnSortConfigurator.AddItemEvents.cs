/*
 * Lets the user choose which tests and which travel fees a modifier rule is combined with. Each
 * handler loads the rule for SelectedId on a worker thread behind a splash screen. It then opens a
 * relation dialog seeded with the rule's current id list. On OK, the chosen ids replace that list.
 * The rule is saved only if ValidateRule accepts it; after saving, the matching quantity button
 * and cached id list are refreshed and the rule's charges are marked for recalculation.
 */
namespace App.Billing;

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.LIS.Environment;

partial class ColumnSortConfigurator : GridForm {
    private async void OnItemAddTestClick(object sender, EventArgs e) {
        // With no selected rule there is nothing to edit, so no splash or dialog is shown.
        if (!SelectedId.HasValue) return;
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(244979), false, false, ParentFormState.Locked);
        using (var dialog = new RelationDialog()) {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>()) {
                // The rule is read off the UI thread, and the splash is closed before the dialog
                // opens because the splash locks the parent form.
                ModifierRuleDTO response = await Task.Run(() => service.GetModifierRuleDtoById(SelectedId.Value));
                SplashHelper.CloseSplash(true);
                ActiveOrderEntryQuery parameters = new ActiveOrderEntryQuery() {
                    Id = SelectedId.Value,
                    ListIds = response.CombineTests.ToList()
                };
                // The returned engine is kept so the user's selection can still be read after the
                // modal dialog closes.
                IRelationEngine viewSelect = dialog.ShowBrowserForSource<TestItem, TestDetailsForm>(parameters, ResourceStrings.GetString2(18281), DelegateCache.Instance.SortByCodeAndDisplay, false);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK) {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                    int[] selectIds = viewSelect.GetIds();
                    // The selection replaces the list wholesale, so confirming with nothing
                    // selected clears every combined test.
                    response.CombineTests = selectIds;
                    // A rejected rule is not saved, and the button count and cached ids keep their
                    // old values; the splash is still closed below.
                    if (ValidateRule(response, false)) {
                        await Task.Run(() => service.Update(response));
                        int[] selectedIds = viewSelect.GetIds();
                        // The button shows how many tests are linked, e.g. picking three tests
                        // sets it to 3.
                        sixthQuantityButton.SelectedAmount = selectedIds.Count();
                        selectedProcedureIds = selectedIds.ToList();
                        MarkChargesForRecalculation(SelectedId.Value);
                    }
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }

    /// <summary>
    /// Follows the same flow as the test handler, but for the rule's travel fees, which are sorted
    /// with ApplyTravelFeeSort.
    /// </summary>
    private async void OnItemAddTravelFeeClick(object sender, EventArgs e) {
        if (!SelectedId.HasValue) return;
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111560), false, false, ParentFormState.Locked);
        using (var dialog = new RelationDialog()) {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>()) {
                ModifierRuleDTO response = await Task.Run(() => service.GetModifierRuleDtoById(SelectedId.Value));
                SplashHelper.CloseSplash(true);
                TravelFeeRelation parameters = new TravelFeeRelation() {
                    Id = SelectedId.Value,
                    ListIds = response.CombineTravelFees.ToList()
                };
                IRelationEngine viewSelect = dialog.ShowBrowserForSource<TravelFeeDTO, TravelFeeForm>(parameters, ResourceStrings.GetString2(121997), ApplyTravelFeeSort, false);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK) {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                    int[] selectIds = viewSelect.GetIds();
                    response.CombineTravelFees = selectIds;
                    if (ValidateRule(response, false)) {
                        await Task.Run(() => service.Update(response));
                        int[] selectedIds = viewSelect.GetIds();
                        // Here the selection refreshes selectedBillTypeIds and thirdQuantityButton
                        // rather than the test counters.
                        selectedBillTypeIds = selectedIds.ToList();
                        thirdQuantityButton.SelectedAmount = selectedIds.Count();
                        MarkChargesForRecalculation(SelectedId.Value);
                    }
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
