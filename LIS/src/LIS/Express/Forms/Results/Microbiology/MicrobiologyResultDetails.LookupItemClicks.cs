/*
 * Handles the toolbar item clicks of the microbiology result details control. Filter handlers pass
 * predicates built from the shared selectedIndex and changedSiteIds state to the list loaders, and
 * clear handlers pass null. Source selection goes through a search dialog whose confirmed picks
 * replace the sources list, and listeners are then notified through sourceListHandlers. Each bind
 * handler pairs a grid with its backing list, key selector and change event and hands them to
 * RefreshGridList. One handler shows the workflow panel in a maximized host dialog.
 */
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Controls;
using LIS.Express.ViewModels.Results.Microbiology;
using LIS.Express.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Windows.Forms;
using SourceDTO = MIVITIX.Core.DataTransferObjects.Results.Microbiology.SourceDTO;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails : ExpressControlBase
    {
        /// <summary>
        /// A null filter comes from ClearSourceFilter and is stored unchanged on the SourceFilter.
        /// The first splash covers only the creation of the search form and is closed before the
        /// dialog opens.
        /// </summary>
        private void LoadSourcesByFilter(Expression<Func<SourceDTO, bool>> filter = null)
        {
            var sourceFilter = new SourceFilter();
            sourceFilter.Filter = filter;
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(246784), false, false, ParentFormState.Unlocked);
            using (var dialog = new RelationSearchForm())
            {
                SplashHelper.CloseSplash(true);
                // The ids of the current sources are passed to the search dialog as the already
                // selected ids.
                var selectedSourceIds = sources.Select(source => source.Id).ToList();
                IRelationDiagram diagram = dialog.ShowSearchDialog<SourceDTO, SourceGlassDTO, SourceEditForm>(selectedSourceIds, ResourceStrings.GetString2(17419), sourceFilter.ApplySourceSort, false);
                // Only an OK result touches the sources list, so cancelling leaves it as it was.
                if (WinFormsHelpers.ShowDialogTracked(dialog, this.ParentForm) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                    var selectedViewModels = diagram.GetActiveItems<SourceGlassDTO>().ToList();

                    // The list is rebuilt from the dialog's active items rather than merged with
                    // them, so any source left unselected in the dialog is dropped.
                    sources.Clear();

                    foreach (SourceGlassDTO sourceGlassDTO in selectedViewModels)
                    {
                        sources.Add(LISMapper.Instance.Mapper.Map<SourceDTO>(sourceGlassDTO));
                    }
                    // Listeners fire only after every item has been mapped. The list itself is
                    // passed as the sender.
                    this.sourceListHandlers?.Invoke(sources, EventArgs.Empty);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Works on the first selected organism row only. With no selection it raises nothing and
        /// returns an empty sequence. Otherwise it returns a one-element array holding the changed
        /// antibiotic item's id.
        /// </summary>
        private IEnumerable<int> RaiseAntibioticOrganismChanged(IndexedItem<AntibioticOrganismFinalResultDetails> item)
        {
            var organismToUpdate = detailGrid.GetSelectedRowObjects<OrganismFinalResultDetails>().FirstOrDefault();
            if (organismToUpdate == null)
            {
                return Enumerable.Empty<int>();
            }

            sensitivityHandlers?.Invoke(organismToUpdate, new AntibioticOrganismChangeEventArgs()
            {
                OrganismFinalResultDetails = organismToUpdate,
                AntibioticOrganismFinalResultDetails = item.Item
            });
            return new[] { item.Item.Id };
        }

        private void FilterCollectionSitesByIds(object s, ItemClickEventArgs e)
        {
            // Only collection sites whose id appears in changedSiteIds are kept.
            LoadCollectionSites(p => changedSiteIds.Contains(p.Id));
        }

        private void FilterFindingsByTests(object s, ItemClickEventArgs e)
        {
            // selectedIndex is compared against each finding's test ids.
            LoadFindings(p => p.Tests.Contains(selectedIndex));
        }

        private void FilterProceduresByTests(object s, ItemClickEventArgs e)
        {
            LoadProcedures(p => p.Tests.Any(t => t == selectedIndex));
        }

        private void FilterSourcesByTests(object s, ItemClickEventArgs e)
        {
            // Keeps only the sources linked to the test in selectedIndex. The result goes through
            // the same search dialog as an unfiltered load.
            LoadSourcesByFilter(source => source.Tests.Any(tId => tId == selectedIndex));
        }

        private void OpenCaseDetailsForm(object s, ItemClickEventArgs e)
        {
            EmbeddedHostForm hostForm = new EmbeddedHostForm
            {
                CallerForm = this.ParentForm
            };
            hostForm.Text = ResourceStrings.GetString2(219016);
            hostForm.WindowState = FormWindowState.Maximized;
            // The workflow panel is moved into the host form for as long as the dialog is open.
            hostForm.EmbedControl(workflowPanel);

            // The two grid items stay hidden while the modal host form is shown. They are restored
            // to Always once ShowDialogTracked returns.
            detailGrid.SetItemVisibility(BarItemVisibility.Never, new[] { LocalizedText16 });
            antibioticOrganismGrid.SetItemVisibility(BarItemVisibility.Never, new[] { LocalizedText17 });

            WinFormsHelpers.ShowDialogTracked(hostForm, this.ParentForm);

            detailGrid.SetItemVisibility(BarItemVisibility.Always, new[] { LocalizedText16 });
            antibioticOrganismGrid.SetItemVisibility(BarItemVisibility.Always, new[] { LocalizedText17 });
        }

        private void BindCollectionSiteLookup(object s, ItemClickEventArgs e)
        {
            var gridControl = collectionSiteGrid;
            var list = collectionSites;
            // The same RefreshGridList call serves every bind handler. Only the grid, list, id
            // selector and event differ, and here the key is the site's own id.
            this.RefreshGridList(gridControl, list, p => p.Id, collectionSiteListHandlers);
        }

        private void BindFindingLookup(object s, ItemClickEventArgs e)
        {
            var gridControl = preliminaryFindingGrid;
            var list = findingPreliminaryResults;
            this.RefreshGridList(gridControl, list, p => p.Finding.Id, findingListHandlers);
        }

        private void BindOrganismLookup(object s, ItemClickEventArgs e)
        {
            var gridControl = detailGrid;
            var list = organismFinalResults;
            this.RefreshGridList(gridControl, list, p => p.Organism.Id, organismListHandlers);
        }

        private void BindProcedureLookup(object s, ItemClickEventArgs e)
        {
            var gridControl = antibioticGrid;
            var list = microbiologyResults;
            // The procedure key is read through p.Procedure.Id, and the event used is
            // procedureEntriesChanged, unlike the list-handler events of the other bind handlers.
            this.RefreshGridList(gridControl, list, p => p.Procedure.Id, procedureEntriesChanged);
        }

        private void BindSourceLookup(object s, ItemClickEventArgs e)
        {
            var gridControl = cultureGrid;
            var list = sources;
            this.RefreshGridList(gridControl, list, p => p.Id, sourceListHandlers);
        }

        private void ClearCollectionSiteFilter(object s, ItemClickEventArgs e)
        {
            // Passing null reloads the collection sites without any filter.
            LoadCollectionSites(null);
        }

        private void ClearFindingFilter(object s, ItemClickEventArgs e)
        {
            LoadFindings(null);
        }

        private void ClearProcedureFilter(object s, ItemClickEventArgs e)
        {
            LoadProcedures(null);
        }

        private void ClearSourceFilter(object s, ItemClickEventArgs e)
        {
            LoadSourcesByFilter(null);
        }

        private void OnCheckedChanged(object s, EventArgs e)
        {
            // The checkbox state is passed as the sender, so handlers read it from there rather
            // than from the event args.
            this.organismSlowGrowthHandlers?.Invoke(allowEditCheck.Checked, EventArgs.Empty);
        }
    }
}
