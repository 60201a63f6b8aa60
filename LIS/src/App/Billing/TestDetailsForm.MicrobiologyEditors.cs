/*
 * Lets the user edit which culture quantities, findings or organism groups are linked to the
 * current test, with one async handler per kind. The three handlers follow the same sequence. Each
 * creates a context owned by this form and does nothing unless RowLimit has a value. It then loads
 * the currently linked ids through a TestService on a worker thread and shows them in a
 * RelationDialog browser. If the user confirms, it writes the chosen ids back through the same
 * service. A locked splash covers the form during both the load and the save.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using LIS.Express.AccessDbRelation;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        /// <summary>
        /// Runs the shared sequence with CultureMoveContext, the CultureQuantityDTO and
        /// CultureQuantityForm browser, and the culture-quantity sort delegate.
        /// </summary>
        private async void EditCultureQuantities()
        {
            var context = new CultureMoveContext();
            context.Owner = this;
            // When RowLimit is null, the method returns without showing a splash, a dialog or
            // anything else.
            if (RowLimit.HasValue)
            {
                SplashHelper.ShowSplashForm(
                    this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404174), false, false,
                    ParentFormState.Locked
                );
                using (var relationDialog = new RelationDialog())
                {
                    var dto_Dependency_Container = new CultureQuantityDbRelation();
                    // The service is stored on the context so that the context's load and save
                    // calls can use it. The using block disposes it only after the save, so both
                    // background calls must stay inside this block.
                    using (context.TestService = providerService.Create<TestService>())
                    {
                        // Task.Run keeps the UI thread free while the ids load. The await then
                        // resumes on the form's thread before the dialog is built.
                        dto_Dependency_Container.ListIds = await Task.Run(() => context.GetCultureQuantityIds());
                        var relationEngine = relationDialog.ShowBrowserForSource
                            <CultureQuantityDTO, CultureQuantityForm>(dto_Dependency_Container,
                            ResourceStrings.GetString2(17251),
                            DelegateCache.Instance.SortCultureQuantities, false
                        );
                        // The splash is closed before the modal dialog opens, so the user can work
                        // with the browser.
                        SplashHelper.CloseSplash(true);
                        // Any result other than OK skips the save, so the existing links are left
                        // untouched.
                        if (WinFormsHelpers.ShowDialogTracked(relationDialog, this) == DialogResult.OK)
                        {
                            SplashHelper.ShowSplashForm(
                                this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404233), false, false,
                                ParentFormState.Locked
                            );
                            // The selection is copied into the context before the background save
                            // starts.
                            context.quantityIds = relationEngine.GetIds();
                            await Task.Run(() => context.SaveCultureQuantities());
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same sequence as the culture-quantity editor, using FindingSync, the FindingDTO
        /// and FindingEditForm browser, and the findings sort delegate.
        /// </summary>
        private async void EditFindings()
        {
            var context = new FindingSync();
            context.Owner = this;
            if (RowLimit.HasValue)
            {
                SplashHelper.ShowSplashForm(
                    this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(246745), false, false,
                    ParentFormState.Locked
                );
                using (var relationDialog = new RelationDialog())
                {
                    var dto_Dependency_Container = new FindingRelation();
                    // The service must stay alive through both GetFindingIds and SaveFindings,
                    // which is why both calls are inside this using block.
                    using (context.TestService = providerService.Create<TestService>())
                    {
                        dto_Dependency_Container.ListIds = await Task.Run(() => context.GetFindingIds());
                        var relationEngine = relationDialog.ShowBrowserForSource
                            <FindingDTO, FindingEditForm>(dto_Dependency_Container,
                            ResourceStrings.GetString2(17331),
                            DelegateCache.Instance.SortFindings, false
                        );
                        SplashHelper.CloseSplash(true);
                        // On cancel, nothing is saved and the service is disposed when the using
                        // block ends.
                        if (WinFormsHelpers.ShowDialogTracked(relationDialog, this) == DialogResult.OK)
                        {
                            SplashHelper.ShowSplashForm(
                                this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404290), false, false,
                                ParentFormState.Locked
                            );
                            // The chosen finding ids are placed on the context before SaveFindings
                            // runs on the worker thread.
                            context.findingIds = relationEngine.GetIds();
                            await Task.Run(() => context.SaveFindings());
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same sequence again, using OrganismGroupSync, the OrganismGroupDTO and
        /// OrganismGroupForm browser, and the organism-group sort delegate.
        /// </summary>
        private async void EditOrganismGroups()
        {
            var context = new OrganismGroupSync();
            context.Owner = this;
            if (RowLimit.HasValue)
            {
                SplashHelper.ShowSplashForm(
                    this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404327), false, false,
                    ParentFormState.Locked
                );
                using (var relationDialog = new RelationDialog())
                {
                    var dto_Dependency_Container = new OrganismGroupRelation();
                    using (context.TestService = providerService.Create<TestService>())
                    {
                        // Loads the currently linked organism group ids off the UI thread, so the
                        // browser opens with them already in place.
                        dto_Dependency_Container.ListIds = await Task.Run(() => context.GetOrganismGroupIds());
                        var relationEngine = relationDialog.ShowBrowserForSource
                            <OrganismGroupDTO, OrganismGroupForm>(dto_Dependency_Container,
                            ResourceStrings.GetString2(17379),
                            DelegateCache.Instance.SortOrganismGroups, false
                        );
                        SplashHelper.CloseSplash(true);
                        // Only an OK result leads on to the save steps below.
                        if (WinFormsHelpers.ShowDialogTracked(relationDialog, this) == DialogResult.OK)
                        {
                            SplashHelper.ShowSplashForm(
                                this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404380), false, false,
                                ParentFormState.Locked
                            );
                            // The selected ids are stored on the context before SaveOrganismGroups
                            // runs.
                            context.organismGroupIds = relationEngine.GetIds();
                            await Task.Run(() => context.SaveOrganismGroups());
                            // The splash is closed once the save has finished.
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
        }
    }
}
