/*
 * Lets the user choose organisms in a search dialog and then brings the form's organism result
 * list into line with that choice. The ids already in the list are passed to the dialog, and the
 * dialog's relation diagram is read back once the user confirms. Ids that are no longer chosen are
 * removed from the list. Newly chosen ids are looked up in the organismsById cache, and any that
 * are missing are loaded through OrganismServices. A locking splash screen covers the form while
 * the dialog is built and again while the list is updated.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm : ScannerForm
    {
        private async Task LoadOrganisms(Expression<Func<OrganismDTO, bool>> filter)
        {
            // The splash locks the parent form while the search form is built, and it is closed
            // before the dialog appears.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397765), false, false, ParentFormState.Locked);

            using (var searchForm = new RelationSearchForm())
            {
                SplashHelper.CloseSplash(true);

                var selectedIds = this.organismFinalResults.Select(x => x.Organism.Id).ToList();

                // The caller's filter narrows the dialog's query, and the returned diagram is kept
                // so the selection can be read after the dialog closes.
                IRelationDiagram diagram = searchForm.ShowSearchDialog<OrganismDTO, OrganismGlassDTO, OrganismEditForm>(
                    selectedIds,
                    ResourceStrings.GetString2(17379),
                    query => query.WhereMatches(filter),
                    false);

                // Any result other than OK returns without touching the list.
                if (WinFormsHelpers.ShowDialogTracked(searchForm, this) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                try
                {
                    var glasses = diagram.GetActiveItems<OrganismGlassDTO>().ToList();

                    var existingIds = this.organismFinalResults.Select(x => x.Organism.Id).ToList();

                    // For example, existing {1,2} and chosen {2,3} give removals {1} and new ids
                    // {3}, while id 2 keeps its current entry.
                    var recordsToRemove = existingIds.Except(glasses.Select(x => x.Id)).ToList();

                    var newIds = glasses.Select(x => x.Id).Except(existingIds).ToList();

                    foreach (var item in recordsToRemove)
                    {
                        var itemDetails = this.organismFinalResults.FirstOrDefault(x => x.Organism.Id == item);
                        if (itemDetails != null)
                        {
                            this.organismFinalResults.Remove(itemDetails);
                        }
                    }

                    // Only uncached ids are fetched, and cached organisms are reused.
                    var idsToLoad = newIds.Where(id => !this.organismsById.ContainsKey(id)).ToList();

                    if (idsToLoad.Any())
                    {
                        using (var organismService = this.providerService.Create<OrganismServices>())
                        {
                            // The load runs on a worker thread so the UI stays responsive, and the
                            // cache is filled after the await.
                            var organisms = await Task.Run(() => organismService.LoadByIds(idsToLoad));

                            foreach (var item in organisms)
                            {
                                this.organismsById[item.Id] = item;
                            }
                        }
                    }

                    if (newIds.Any())
                    {
                        foreach (var item in glasses.Where(x => newIds.Contains(x.Id)))
                        {
                            // A new id that is missing from the cache after the load gets no
                            // entry.
                            if (this.organismsById.TryGetValue(item.Id, out var organism))
                            {
                                this.organismFinalResults.Add(new OrganismFinalResultDetails
                                {
                                    Organism = organism,
                                    Active = true
                                });
                            }
                        }
                    }
                }
                finally
                {
                    // The splash closes even if loading throws.
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
