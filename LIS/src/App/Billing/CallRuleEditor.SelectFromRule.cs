/*
 * Lets the user edit which physicians, units and tests belong to the selected call rule, each
 * through a modal relation search dialog. The three methods share one flow: a context owned by
 * this form gets a CallRuleService, the rule is loaded on a background thread, and its current
 * members preselect the dialog. When the dialog ends with OK, a saver built on the same context
 * stores the chosen ids in the background. The matching counter button then shows the new total,
 * but only if the save reports success.
 */
namespace App.Billing
{
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.XtraSplashScreen;

    using LIS.Express.ViewModels;
    using LIS.Express.ViewModels.Physicians;

    using MIVITIX.Core.BusinessLogic.Services.Rules.Calls;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.DataTransferObjects.Rules.Calls;

    internal partial class CallRuleEditor : GridForm
    {
        /// <summary>
        /// Physician flow; loads the rule through LoadRuleForPhysicians, where the unit and test
        /// flows use LoadRule.
        /// </summary>
        private async void GetSelectedPhysiciansFromRule()
        {
            PhysicianContext physicianContext = new() { Owner = this };

            // Without a selected rule, nothing is shown, created or loaded.
            if (SelectedId.HasValue is false)
            {
                return;
            }

            // The locked splash covers only the construction of the search form and is closed
            // right after it.
            SplashHelper.ShowSplashForm(
                this, true, true, "", "/|*/\"", false, false, ParentFormState.Locked);

            using RelationSearchForm selectPhysiciansForm = new();

            SplashHelper.CloseSplash(true);

            using CallRuleService service = physicianContext.Service = providerService.Create<CallRuleService>();

            // The service is disposed when the method returns, so it stays alive through both the
            // load and the later save that reach it via the shared context.
            CallRuleDTO rule = await Task.Run<CallRuleDTO>(physicianContext.LoadRuleForPhysicians);

            // The rule's current physicians become the dialog's preselected ids.
            var selectedIds = rule.RulePhysicians.ToList();

            // The dialog is configured here but shown below; the returned selection is read only
            // after it closes with OK.
            IRelationDiagram selection = selectPhysiciansForm.ShowSearchDialog<PhysicianDTO, PhysicianGlassDTO, ContactFilterBuilder>(
                selectedIds, "#/||\"", CachedDelegates.Instance.SortPhysicians, false);

            // Any result other than OK skips the save and leaves the rule and counter as they
            // were.
            if (WinFormsHelpers.ShowDialogTracked(selectPhysiciansForm, this) == DialogResult.OK)
            {
                // The saver reuses the loading context, and with it the same service and owner.
                PhysicianSaver saver = new() { Context = physicianContext };

                SplashHelper.ShowSplashForm(
                    this, true, true, "", "/|*(\"", false, false, ParentFormState.Locked);

                saver.PhysicianIds = selection.GetSelectedIds().ToList();

                // If the save returns false the counter keeps its old value, but the splash is
                // still closed.
                if (await Task.Run<bool>(saver.SavePhysicians))
                {
                    // The counter shows how many physicians were saved, e.g. 4 selected ids give
                    // 4.
                    physiciansButton.SelectedAmount = saver.PhysicianIds.Count;
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Unit flow; loads the rule with LoadRule, sorts with the context's unit sort and saves
        /// through SaveUnits.
        /// </summary>
        private async void AddClientsFromRuleToRegCons()
        {
            UnitContext unitContext = new() { Owner = this };

            if (SelectedId.HasValue is false)
            {
                return;
            }

            SplashHelper.ShowSplashForm(
                this, true, true, "", "/|*/+", false, false, ParentFormState.Locked);

            using RelationSearchForm selectClientsForm = new();

            SplashHelper.CloseSplash(true);

            using CallRuleService service = unitContext.Service = providerService.Create<CallRuleService>();

            CallRuleDTO rule = await Task.Run<CallRuleDTO>(unitContext.LoadRule);

            var selectedIds = rule.Units.ToList();

            IRelationDiagram selection = selectClientsForm.ShowSearchDialog<UnitDTO, UnitGlassDTO, UnitEditForm>(
                selectedIds, "#/||),)#((&/$/\"", unitContext.ApplyUnitGridSort, false);

            if (WinFormsHelpers.ShowDialogTracked(selectClientsForm, this) == DialogResult.OK)
            {
                UnitSaver saver = new() { Context = unitContext };

                SplashHelper.ShowSplashForm(
                    this, true, true, "", "/|*(,", false, false, ParentFormState.Locked);

                saver.UnitIds = selection.GetSelectedIds().ToList();

                if (await Task.Run<bool>(saver.SaveUnits))
                {
                    // quantityButtonSecond carries the unit count.
                    quantityButtonSecond.SelectedAmount = saver.UnitIds.Count;
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Test flow; unlike the others, it sets a test filter on the context before the dialog is
        /// configured.
        /// </summary>
        private async void GetSelectedTestsFromRule()
        {
            TestContext testContext = new() { Owner = this };

            if (SelectedId.HasValue is false)
            {
                return;
            }

            SplashHelper.ShowSplashForm(
                this, true, true, "", "/|*(/*", false, false, ParentFormState.Locked);

            using RelationSearchForm selectTestsForm = new();

            SplashHelper.CloseSplash(true);

            using CallRuleService service = testContext.Service = providerService.Create<CallRuleService>();

            CallRuleDTO rule = await Task.Run<CallRuleDTO>(testContext.LoadRule);

            var selectedIds = rule.Tests.ToList();

            // GetTestFilter is taken after the rule has loaded and before the dialog is built, so
            // the dialog's sort and search can use it through the context.
            testContext.TestFilter = GetTestFilter();

            IRelationDiagram selection = selectTestsForm.ShowSearchDialog<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(
                selectedIds, "\"\"9\"/&%)*(1/", testContext.ApplyTestGridSort, false);

            if (WinFormsHelpers.ShowDialogTracked(selectTestsForm, this) == DialogResult.OK)
            {
                TestSaver saver = new() { Context = testContext };

                SplashHelper.ShowSplashForm(
                    this, true, true, "", "/|*(**", false, false, ParentFormState.Locked);

                saver.TestIds = selection.GetSelectedIds().ToList();

                if (await Task.Run<bool>(saver.SaveTests))
                {
                    // quantityButtonFirst carries the test count.
                    quantityButtonFirst.SelectedAmount = saver.TestIds.Count;
                }

                SplashHelper.CloseSplash(true);
            }
        }
    }
}
