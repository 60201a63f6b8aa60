/*
 * Lets the user edit which frequent tests, physicians and result-entry tests are linked to a
 * client. All three methods follow the same sequence. They show a locked splash and open a
 * service. They load the current ids on a background task and prepare a dialog with them. They
 * close the splash, disable this form and show the dialog modally. On OK they show a saving
 * splash, save the chosen ids in the background, optionally copy the count onto a quantity button,
 * and close the splash. The form is re-enabled once the dialog closes, whether or not it was
 * accepted.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.LIS.Environment;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        private async Task EditFrequentTestsAsync(int clientId, bool updateSelectedAmount)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
            using (var dialog = new RelationDialog())
            {
                var query = new ActiveOrderEntryQuery
                {
                    Id = clientId,
                    ListIds = await Task.Run(() => LoadFrequentTestIds(service, clientId))
                };
                // The returned relations object stays linked to the dialog and is read for the
                // chosen ids only after OK.
                var relations = dialog.ShowBrowserForSource<TestItem, TestDetailsForm>(query, ResourceStrings.GetString2(405344), catalog => DelegateCache.Instance.ApplyCatalogSort(catalog), false);
                SplashHelper.CloseSplash(true);
                // Disabling the form blocks input to it while the modal dialog is open; the
                // matching enable comes after the OK branch.
                SetFormEnabled(false);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);
                    // The ids are taken once, before the background save, so the saved list and
                    // the count shown on the button agree.
                    var ids = relations.GetIds();
                    await Task.Run(() => SaveFrequentTests(service, clientId, ids));
                    if (updateSelectedAmount) quantityButtonOne.SelectedAmount = ids.Length;
                    SplashHelper.CloseSplash(true);
                }
                SetFormEnabled(true);
            }
        }

        private async Task EditPhysiciansAsync(int clientId, bool updateSelectedAmount)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
            using (var form = new PhysicianGridForm())
            {
                // Physician ids load in the background first and are then handed to the grid form,
                // which loads the physicians themselves asynchronously.
                var physicianIds = await Task.Run(() => LoadPhysicianIds(service, clientId));
                await form.LoadPhysiciansAsync(physicianIds);
                SplashHelper.CloseSplash(true);
                SetFormEnabled(false);

                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);
                    var ids = form.GetAllIds().ToList();
                    await Task.Run(() => SavePhysicians(service, clientId, ids));
                    if (updateSelectedAmount) firstQuantityButton.SelectedAmount = ids.Count;
                    SplashHelper.CloseSplash(true);
                }
                SetFormEnabled(true);
            }
        }

        private async Task EditResultEntryTestsAsync(int clientId, bool updateSelectedAmount)
        {
            // Returning here, before any splash is shown, means no splash is left open when no row
            // is selected.
            if (!SelectedId.HasValue) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(244979), false, false, ParentFormState.Locked);
            using (var form = new RelationSearchForm())
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientServices>())
            {
                var testIds = await Task.Run(() => LoadResultEntryTestIds(service, clientId));
                // The search result is read after the dialog closes to get the selected ids.
                var diagram = form.ShowSearchDialog<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(testIds, ResourceStrings.GetString2(18281), tests => DelegateCache.Instance.ApplyLisSort(tests), false);
                SplashHelper.CloseSplash(true);
                SetFormEnabled(false);

                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                    var ids = diagram.GetSelectedIds().ToList();
                    await Task.Run(() => SaveResultEntryTests(service, clientId, ids));
                    // Only when requested does the button count change, here to the number of
                    // saved ids.
                    if (updateSelectedAmount) eighthQuantityButton.SelectedAmount = ids.Count;
                    SplashHelper.CloseSplash(true);
                }
                SetFormEnabled(true);
            }
        }
    }
}
