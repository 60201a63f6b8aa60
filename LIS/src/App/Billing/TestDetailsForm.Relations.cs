/*
 * Lets the user edit one list of related IDs for the current test (pathology prefixes, procedures
 * or sources) and saves the chosen list. All three methods follow the same sequence: stop if
 * RowLimit is null, show a splash that locks the parent form, load IDs on a worker thread into a
 * relation object, close the splash and show a RelationDialog modally, and on OK show a second
 * splash, copy the selected IDs into the context and save them on a worker thread. A context
 * object created for each call carries the owner form, a TestService and the IDs between the load
 * step and the save step.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Shared.Enums;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        /// <summary>
        /// Only this method also checks the test type, so it is the only one of the three that can
        /// end silently for a row that has a value.
        /// </summary>
        private async void EditPathologyPrefixes()
        {
            var context = new PathologyPrefixContext();
            context.Owner = this;

            // Returning here happens before any splash or service exists, so nothing has to be
            // cleaned up. The context built above is simply dropped.
            if (RowLimit == null)
                return;

            // Prefixes apply only to pathology tests. Any other SelectedTestType returns with no
            // splash and no message.
            if (SelectedTestType != TestType.Pathology)
                return;

            // The splash stays up while the IDs load, and ParentFormState.Locked keeps this form
            // from taking input in the meantime.
            SplashHelper.ShowSplashForm(this,
                                        true,
                                        true,
                                        ResourceStrings.GetString2(14725),
                                        ResourceStrings.GetString2(404431),
                                        false,
                                        false,
                                        ParentFormState.Locked);

            using (var progressScope = new RelationDialog())
            {
                var prefixes = new PathologyPrefixesAccessDbRelation();
                // The service is stored on the context and disposed when this block ends. The save
                // is awaited inside the block, so both the load and the save run while the service
                // is still alive.
                using (context.TestService = this.providerService.Create<TestService>())
                {
                    try
                    {
                        // The load runs off the UI thread. The await resumes on the WinForms
                        // synchronization context, so the dialog below is built on the UI thread.
                        prefixes.ListIds = await Task.Run(() => context.GetPathologyPrefixIds());
                    }
                    catch
                    {
                        // The splash is closed before the exception is rethrown, so a failed load
                        // does not leave the locked splash on screen.
                        SplashHelper.CloseSplash(true);
                        throw;
                    }

                    // The type arguments pair the item DTO with the form used for it. The engine
                    // that is returned is kept so that the IDs chosen in the dialog can be read
                    // after it closes.
                    var relationEngine = progressScope.ShowBrowserForSource<PathologyPrefixDTO, PathologyPrefixForm>(prefixes,
                                                                                                                    ResourceStrings.GetString2(404470),
                                                                                                                    DelegateCache.Instance.ApplyPathologySort,
                                                                                                                    false);

                    // The loading splash is closed before the modal dialog opens, so it does not
                    // stay locked over the form while the user works in the dialog.
                    SplashHelper.CloseSplash(true);

                    // Only an OK result leads to a save. Cancelling or closing the dialog leaves
                    // the stored relations unchanged.
                    if (WinFormsHelpers.ShowDialogTracked(progressScope, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(this,
                                                    true,
                                                    true,
                                                    ResourceStrings.GetString2(14725),
                                                    ResourceStrings.GetString2(404507),
                                                    false,
                                                    false,
                                                    ParentFormState.Locked);
                        // The IDs are read from the engine after the dialog has closed, so they
                        // reflect the user's final selection. They are handed to the context
                        // before the save starts.
                        context.prefixIds = relationEngine.GetIds();

                        // If the save throws, the finally below still closes the saving splash.
                        try
                        {
                            await Task.Run(() => context.SavePathologyPrefixes());
                        }
                        finally
                        {
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same load, edit and save sequence as the prefix editor but checks no test
        /// type, so it runs for any row whenever RowLimit has a value.
        /// </summary>
        private async void EditProcedures()
        {
            var context = new ProcedureContext();
            context.Owner = this;

            // A null RowLimit ends the method before the splash or the service is created.
            if (RowLimit == null)
                return;

            SplashHelper.ShowSplashForm(this,
                                        true,
                                        true,
                                        ResourceStrings.GetString2(14725),
                                        ResourceStrings.GetString2(404544),
                                        false,
                                        false,
                                        ParentFormState.Locked);

            using (var progressScope = new RelationDialog())
            {
                var procedures = new ProcedureRelation();
                using (context.TestService = this.providerService.Create<TestService>())
                {
                    try
                    {
                        // The context supplies the IDs that seed the relation object before the
                        // dialog is built. If the load fails, the catch below closes the splash
                        // and rethrows.
                        procedures.ListIds = await Task.Run(() => context.GetProcedureIds());
                    }
                    catch
                    {
                        SplashHelper.CloseSplash(true);
                        throw;
                    }

                    var relationEngine = progressScope.ShowBrowserForSource<ProcedureDTO, ProcedureForm>(procedures,
                                                                                                        ResourceStrings.GetString2(17398),
                                                                                                        DelegateCache.Instance.ApplyProcedureSort,
                                                                                                        false);

                    // The splash closes before the dialog so the parent form is not left locked
                    // behind it.
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(progressScope, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(this,
                                                    true,
                                                    true,
                                                    ResourceStrings.GetString2(14725),
                                                    ResourceStrings.GetString2(404587),
                                                    false,
                                                    false,
                                                    ParentFormState.Locked);
                        // The selection is copied into procedureIds only on OK, and this happens
                        // before SaveProcedures runs on the worker thread.
                        context.procedureIds = relationEngine.GetIds();

                        try
                        {
                            await Task.Run(() => context.SaveProcedures());
                        }
                        finally
                        {
                            // Closing the splash in finally means it goes away whether the save
                            // succeeds or throws.
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same sequence for sources. Here the context loads IDs through LoadSourceIds
        /// and stores the selection in SourceIds.
        /// </summary>
        private async void EditSources()
        {
            var context = new SourceContext();
            context.Owner = this;

            if (RowLimit == null)
                return;

            SplashHelper.ShowSplashForm(this,
                                        true,
                                        true,
                                        ResourceStrings.GetString2(14725),
                                        ResourceStrings.GetString2(246784),
                                        false,
                                        false,
                                        ParentFormState.Locked);

            using (var progressScope = new RelationDialog())
            {
                var sources = new SourceRelation();
                using (context.TestService = this.providerService.Create<TestService>())
                {
                    try
                    {
                        // The load awaits on a worker thread while the splash is shown. Its result
                        // becomes the relation object's ListIds.
                        sources.ListIds = await Task.Run(() => context.LoadSourceIds());
                    }
                    catch
                    {
                        SplashHelper.CloseSplash(true);
                        throw;
                    }

                    // Source items are shown with SourceEditForm and sorted by ApplySourceSort
                    // from DelegateCache.
                    var relationEngine = progressScope.ShowBrowserForSource<SourceDTO, SourceEditForm>(sources,
                                                                                                      ResourceStrings.GetString2(17419),
                                                                                                      DelegateCache.Instance.ApplySourceSort,
                                                                                                      false);

                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(progressScope, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(this,
                                                    true,
                                                    true,
                                                    ResourceStrings.GetString2(14725),
                                                    ResourceStrings.GetString2(404628),
                                                    false,
                                                    false,
                                                    ParentFormState.Locked);
                        // The IDs chosen in the dialog replace SourceIds on the context just
                        // before the save.
                        context.SourceIds = relationEngine.GetIds();

                        try
                        {
                            // The save runs off the UI thread while the TestService created above
                            // is still open. The finally then closes the saving splash even if the
                            // save fails.
                            await Task.Run(() => context.SaveSources());
                        }
                        finally
                        {
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
        }
    }
}
