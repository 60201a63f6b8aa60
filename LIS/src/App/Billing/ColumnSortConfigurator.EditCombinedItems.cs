/*
 * Lets the user change which sensitivities or which procedures a modifier rule combines, through
 * two async handlers that follow the same flow. Each loads the selected rule on a worker thread
 * behind a splash that locks the form, then opens a relation picker seeded with the rule's current
 * ids. On OK it writes the picked ids into the rule and validates it. If the rule is valid, it
 * saves it on a worker thread and refreshes the form's cached id list, a quantity button count and
 * the recalculation mark for the rule.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {
        /// <summary>
        /// Does nothing when no row is selected, so SelectedId.Value below is only read after
        /// HasValue was checked.
        /// </summary>
        private async void EditCombinedSensitivities()
        {
            if (this.SelectedId.HasValue)
            {
                // The splash locks the parent form so it cannot be used while the rule is being
                // fetched.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111607), false, false, ParentFormState.Locked);
                using (var dialog = new RelationDialog())
                {
                    using (var rulesService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>())
                    {
                        // Task.Run keeps the UI thread free during the fetch, and the await
                        // resumes on the UI thread so the dialog and splash calls after it run
                        // there.
                        var rule = await Task.Run(() => rulesService.GetModifierRuleDtoById(this.SelectedId.Value));
                        // The splash must close before the modal picker opens, otherwise it would
                        // cover the picker.
                        SplashHelper.CloseSplash(true);
                        // The picker opens with the rule's current sensitivity ids, keyed by the
                        // rule id, sorted by code, name and status.
                        var filter = new SensitivityRelation() { Id = this.SelectedId.Value, ListIds = rule.CombineSensitivities.ToList() };
                        // The returned selection is only read after the dialog closes with OK, so
                        // the ids reflect the user's final picks.
                        var selection = dialog.ShowBrowserForSource<SensitivityDTO, SensitivityEditForm>(filter, ResourceStrings.GetString2(62490), query => query.SortBy(DelegateCache.Instance.BuildSortExpressions, DevExpress.Data.ColumnSortOrder.Descending).ThenSortBy(DelegateCache.Instance.BuildSortExpressions, DevExpress.Data.ColumnSortOrder.Descending), false);
                        // Any result other than OK leaves the rule untouched and saves nothing.
                        if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                        {
                            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                            var ids = selection.GetIds();
                            // The picked ids are put on the rule before ValidateRule, so
                            // validation sees the edited rule.
                            rule.CombineSensitivities = ids;
                            // When validation fails, nothing is saved and the cached ids and
                            // button count keep their old values.
                            if (this.ValidateRule(rule, false))
                            {
                                await Task.Run(() => rulesService.Update(rule));
                                var selectedIds = selection.GetIds();
                                this.selectedChargeIds = selectedIds.ToList();
                                // The button shows how many ids were picked, so three picked
                                // sensitivities give SelectedAmount 3.
                                this.firstQuantityButton.SelectedAmount = selectedIds.Count();
                                this.MarkChargesForRecalculation(this.SelectedId.Value);
                            }
                            // Reached whether or not validation passed, so the second splash is
                            // always closed.
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the sensitivity editor, but edits CombineProcedures, passes a prebuilt sort
        /// delegate, and updates selectedTestIds and fourthQuantityButton.
        /// </summary>
        private async void EditCombinedProcedures()
        {
            if (this.SelectedId.HasValue)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412650), false, false, ParentFormState.Locked);
                using (var dialog = new RelationDialog())
                {
                    using (var rulesService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>())
                    {
                        var rule = await Task.Run(() => rulesService.GetModifierRuleDtoById(this.SelectedId.Value));
                        SplashHelper.CloseSplash(true);
                        var filter = new LegacyRelation() { Id = this.SelectedId.Value, ListIds = rule.CombineProcedures.ToList() };
                        var selection = dialog.ShowBrowserForSource<TestPanel, ProcedureForm>(filter, ResourceStrings.GetString2(17398), DelegateCache.Instance.ConfigureServiceSort, false);
                        if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                        {
                            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                            var ids = selection.GetIds();
                            // As with sensitivities, the ids are set before validation so
                            // ValidateRule checks the new list.
                            rule.CombineProcedures = ids;
                            if (this.ValidateRule(rule, false))
                            {
                                await Task.Run(() => rulesService.Update(rule));
                                var selectedIds = selection.GetIds();
                                this.selectedTestIds = selectedIds.ToList();
                                this.fourthQuantityButton.SelectedAmount = selectedIds.Count();
                                // Runs only after a successful save, so charges are marked for
                                // recalculation only when the rule actually changed in storage.
                                this.MarkChargesForRecalculation(this.SelectedId.Value);
                            }
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
        }
    }
}
