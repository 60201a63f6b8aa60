/*
 * Lets the user change which additional fees a modifier rule is combined with. It loads the
 * selected rule on a background task, opens a fee picker seeded with the rule's current fee ids,
 * and on OK validates and saves the new list. After a save it refreshes the button count and the
 * cached id list, then marks charges for recalculation.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    partial class ColumnSortConfigurator : GridForm
    {
        private async void SelectAdditionalFees()
        {
            // With no selected row there is no rule to load, so nothing opens.
            if (!SelectedId.HasValue)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110969), false, false, ParentFormState.Unlocked);
            using (var feeSelector = new RelationDialog())
            {
                #region ModifierRulesService
                using (var rulesService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>())
                {
                    // The service stays open across both awaits because the same instance saves
                    // the rule later.
                    var rule = await Task.Run(() => rulesService.GetById(SelectedId.Value));
                    {
                        // The splash closes before the picker opens, so it does not cover the
                        // picker.
                        SplashHelper.CloseSplash(true);
                        var feeRelation = new AdditionalFeeRelation()
                        {
                            Id = SelectedId.Value,
                            ListIds = rule.CombineAdditionalFees.ToList(),
                        };
                        var selection = feeSelector.ShowBrowserForSource<AditionalFeeDTO, AdditionalFeeForm>(feeRelation, ResourceStrings.GetString2(19044), DelegateCache.Instance.SortFeeByCodeAndName, false);
                        if (WinFormsHelpers.ShowDialogTracked(feeSelector, this) == DialogResult.OK)
                        {
                            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                            var selectedIds = selection.GetIds();
                            // The rule takes the new ids before validation. If ValidateRule
                            // rejects the rule, nothing is saved and the count stays as it was.
                            rule.CombineAdditionalFees = selectedIds;
                            if (ValidateRule(rule, false))
                            {
                                var updatedRule = await Task.Run(() => rulesService.Update(rule));
                                var savedIds = selection.GetIds();
                                selectedOrganismIds = savedIds.ToList();
                                // Three picked fees set the button to 3.
                                additionalFeesButton.SelectedAmount = savedIds.Count();
                                MarkChargesForRecalculation(SelectedId.Value);
                            }
                            // This runs whether or not validation passed. On Cancel, no second
                            // splash was opened.
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
                #endregion
            }
        }
    }

}
