/*
 * Provides three actions on the selected call rule: editing its call hours, reloading its contact
 * info, and choosing its patients. The hours and patient actions share one pattern. A loader gets
 * a CallRuleService that is disposed when its using block ends, and it loads data off the UI
 * thread. A modal dialog then runs, and a saver that takes the loader as its Context stores the
 * result inside that same using block. Cancelling a dialog returns without saving.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.Clients;
using MIVITIX.Core.BusinessLogic.Services.Rules.Calls;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.ComplexTypes;

#endregion Using Directives

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        private async void EditCallHours()
        {
            var loader = new CallHoursLoader { Owner = this };

            // The id must be set and positive; otherwise the method returns before any splash or
            // service is created.
            if (SelectedId.HasValue && !(SelectedId <= 0))
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406312), false, false, ParentFormState.Locked);

                using (loader.Service = providerService.Create<CallRuleService>())
                {
                    TimeRange hours = await Task.Run(() => loader.GetCallHours());

                    var saver = new CallHoursSaver { Context = loader };

                    using (saver.Hours = new TimeRangeEditorForm(hours, ResourceStrings.GetString2(406355)))
                    {
                        // The loading splash is closed before the dialog opens, so a cancel
                        // returns with no splash left open.
                        SplashHelper.CloseSplash(true);

                        if (WinFormsHelpers.ShowDialogTracked(saver.Hours, this) != DialogResult.OK)
                        {
                            return;
                        }

                        // A second splash covers the save, which runs on a worker thread while the
                        // editor form is still alive.
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308262), false, false, ParentFormState.Locked);

                        await Task.Run(() => saver.SaveCallHours());

                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }

        private async void ReloadContactInfo()
        {
            // Does nothing when no row is selected.
            if (SelectedId.HasValue)
            {
                await ShowContactSelectionAsync(SelectedId.Value, global::LIS.Express.Controls.Clients.ExpressContactInfo.ContactType.None);
            }
        }

        private async void SelectPatients()
        {
            var loader = new PatientLoader { Owner = this };

            // Unlike EditCallHours, only a missing id is rejected here; zero or negative ids go on
            // to load.
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(292342), false, false, ParentFormState.Locked);

            using (var searchForm = new RelationSearchForm())
            {
                // The splash closes as soon as the search form exists, so the rule load below runs
                // without it.
                SplashHelper.CloseSplash(true);

                using (loader.Service = providerService.Create<CallRuleService>())
                {
                    CallRuleDTO rule = await Task.Run(() => loader.LoadRuleForPatients());
                    // The rule's current patient ids are copied into a list and handed to the
                    // search dialog.
                    List<int> patientIds = rule.Patients.ToList();

                    IRelationDiagram diagram = searchForm.ShowSearchDialog<PatientDTO, PatientModel2, PatientForm>(patientIds, ResourceStrings.GetString2(18050), CachedDelegates.Instance.SortPatients, false);

                    // On cancel nothing is saved and the button's count stays as it was.
                    if (WinFormsHelpers.ShowDialogTracked(searchForm, this) != DialogResult.OK)
                    {
                        return;
                    }

                    var saver = new PatientSaver { Context = loader };

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                    // The selection is read from the diagram only after the dialog has closed with
                    // OK.
                    saver.PatientIds = diagram.GetSelectedIds().ToList();

                    // The button count changes only when SavePatients reports true, for example 3
                    // selected ids set it to 3.
                    if (await Task.Run(() => saver.SavePatients()))
                    {
                        patientsButton.SelectedAmount = saver.PatientIds.Count;
                    }

                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
