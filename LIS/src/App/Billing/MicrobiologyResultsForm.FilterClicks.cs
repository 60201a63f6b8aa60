/*
 * Handles the toolbar clicks on the microbiology results form. Findings and sources are chosen
 * through a search dialog, filtered by the current requestId or not. The form's content panel can
 * be shown in a maximized host window, and each grid's column filter can be applied. LoadFindings
 * and LoadSources both show a locked splash, open a RelationSearchForm with the ids already on the
 * form, and, on OK, rebuild the findingPreliminaryResults or sources collection from the dialog's
 * active items. Column filter clicks pass each grid's collection and id selector to
 * ApplyColumnFilter.
 */
using LIS.Automapper;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm : ScannerForm
    {
        /// <summary>
        /// Merges the selection into the existing rows instead of replacing them, so rows for
        /// findings still selected keep their state. For example, current ids {1,2,3} and selected
        /// ids {2,3,4} give removedIds {1} and addedIds {4}, while the rows for 2 and 3 are left as
        /// they were.
        /// </summary>
        private void LoadFindings(Expression<Func<FindingDTO, bool>> predicate = null)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(246745), false, false, ParentFormState.Locked);

            using (var formSelector = new RelationSearchForm())
            {
                // The splash is closed before the dialog is shown so that the locked splash does
                // not stay up over the modal search dialog.
                SplashHelper.CloseSplash(true);

                var existingIds = findingPreliminaryResults.Select(x => x.Finding.Id).ToList();

                var dataSource = formSelector.ShowSearchDialog<FindingDTO, FindingSource, FindingEditForm>(
                    existingIds, ResourceStrings.GetString2(17331), query => query.WhereMatches(predicate), false);

                // Only OK changes the collection; cancelling leaves the findings as they were.
                if (WinFormsHelpers.ShowDialogTracked(formSelector, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                    var selectedFindings = dataSource.GetActiveItems<FindingSource>().ToList();
                    var currentIds = findingPreliminaryResults.Select(x => x.Finding.Id).ToList();
                    var removedIds = currentIds.Except(selectedFindings.Select(x => x.Id)).ToList();
                    var addedIds = selectedFindings.Select(x => x.Id).Except(currentIds).ToList();

                    foreach (var id in removedIds)
                    {
                        // Only the first row with a matching id is removed, and a missing row is
                        // skipped.
                        var finding = findingPreliminaryResults.FirstOrDefault(x => x.Finding.Id == id);

                        if (finding != null)
                            findingPreliminaryResults.Remove(finding);
                    }

                    if (addedIds.Any())
                    {
                        foreach (var item in selectedFindings.Where(x => addedIds.Contains(x.Id)))
                        {
                            // Each new finding is mapped from the dialog's FindingSource item and
                            // added as active.
                            var finding = LISMapper.Instance.Mapper.Map<FindingDTO>(item);
                            findingPreliminaryResults.Add(new FindingPreliminaryResultDetails
                            {
                                Finding = finding,
                                Active = true
                            });
                        }
                    }

                    // This close pairs with the second splash; the first one was already closed
                    // before the dialog opened.
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Unlike LoadFindings, this replaces the whole sources collection. Every source is
        /// re-mapped from SourceGlassDTO, so the existing SourceDTO objects are dropped.
        /// </summary>
        private void LoadSources(Expression<Func<SourceDTO, bool>> predicate = null)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(246784), false, false, ParentFormState.Locked);

            using (var formSelector = new RelationSearchForm())
            {
                SplashHelper.CloseSplash(true);

                var existingIds = sources.Select(x => x.Id).ToList();

                var dataSource = formSelector.ShowSearchDialog<SourceDTO, SourceGlassDTO, SourceEditForm>(
                    existingIds, ResourceStrings.GetString2(17419), query => query.WhereMatches(predicate), false);

                if (WinFormsHelpers.ShowDialogTracked(formSelector, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                    var selectedSources = dataSource.GetActiveItems<SourceGlassDTO>().ToList();

                    // If nothing is selected, sources ends up empty.
                    sources.Clear();

                    foreach (var item in selectedSources)
                        sources.Add(LISMapper.Instance.Mapper.Map<SourceDTO>(item));

                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        ///     Setting this event handler delegate to general adds findings based in the Tests Planned
        /// </summary>
        private void OnFindingsFilterClick(object sender, ItemClickEventArgs e)
        {
            // Keeps only findings whose Tests include the form's current requestId.
            Expression<Func<FindingDTO, bool>> predicate = x => x.Tests.Contains(requestId);

            LoadFindings(predicate);
        }

        private void OnSourcesFilterClick(object sender, ItemClickEventArgs e)
        {
            // Keeps only sources that have at least one test equal to requestId.
            Expression<Func<SourceDTO, bool>> predicate = x => x.Tests.Any(t => t == requestId);

            LoadSources(predicate);
        }

        private void OnOpenEntryFormClick(object sender, ItemClickEventArgs e)
        {
            var hostForm = new EmbeddedHostForm
            {
                CallerForm = this,
                Text = ResourceStrings.GetString2(219016),
                WindowState = FormWindowState.Maximized
            };

            // The content panel is embedded into the host window, which is opened maximized.
            hostForm.EmbedControl(contentPanel);

            // Hides localizedText10 in the organism column filter while the host dialog is open
            // and sets it back to Always after the dialog closes. If the dialog call throws, the
            // item stays hidden.
            organismColumnFilter.SetItemVisibility(BarItemVisibility.Never, new[] { localizedText10 });
            WinFormsHelpers.ShowDialogTracked(hostForm, this);
            organismColumnFilter.SetItemVisibility(BarItemVisibility.Always, new[] { localizedText10 });
        }

        private void OnFindingColumnFilterClick(object sender, ItemClickEventArgs e)
        {
            // Filters the findings grid by each row's Finding.Id.
            ApplyColumnFilter<FindingPreliminaryResultDetails>(findingColumnFilter, findingPreliminaryResults,
                x => x.Finding.Id);
        }

        private void OnOrganismColumnFilterClick(object sender, ItemClickEventArgs e)
        {
            // Filters the organisms grid by each row's Organism.Id.
            ApplyColumnFilter<OrganismFinalResultDetails>(organismColumnFilter, organismFinalResults,
                x => x.Organism.Id);
        }

        private void OnSourceColumnFilterClick(object sender, ItemClickEventArgs e)
        {
            ApplyColumnFilter<SourceDTO>(sourceColumnFilter, sources, x => x.Id);
        }

        private void OnLoadFindingsClick(object sender, ItemClickEventArgs e)
        {
            // Passes no predicate, so the requestId restriction used by the filter click is not
            // applied.
            LoadFindings(null);
        }

        private void OnLoadSourcesClick(object sender, ItemClickEventArgs e)
        {
            LoadSources(null);
        }
    }
}
