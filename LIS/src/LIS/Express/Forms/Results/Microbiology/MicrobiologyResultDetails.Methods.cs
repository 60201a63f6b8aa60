/*
 * Keeps the form's organism and antibiotic result lists in step with the user's choices.
 * AssignOrganismFinalResults shows a search dialog limited by a caller-supplied filter. It then
 * removes deselected organisms from organismFinalResults, adds newly chosen ones and notifies
 * organismListHandlers. AssignAntibioticsPerOrganism rebuilds antibioticFinalResults from the
 * organism rows in detailGrid, but only when there is exactly one. Both methods cache service
 * lookups by organism id, in organismsById and antibioticsByOrganism, and run service queries
 * through Task.Run.
 */
using App.Billing;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.Shared.Resources.Strings;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails
    {
        #region Methods
        private async Task AssignAntibioticsPerOrganism()
        {
            // Clearing first means zero or several organism rows leave the antibiotic list empty.
            antibioticFinalResults.Clear();
            List<OrganismFinalResultDetails> organismResults = detailGrid.GetItems<OrganismFinalResultDetails>().ToList();
            if (organismResults.Count == 1)
            {
                var organismResult = organismResults.First();
                List<AntibioticDTO> availableAntibiotics;

                // A cache miss queries the service once and stores the list, so later calls for
                // the same organism skip the query.
                if (!antibioticsByOrganism.TryGetValue(organismResult.Organism.Id, out availableAntibiotics))
                {
                    using OrganismServices service = providerService.Create<OrganismServices>();
                    availableAntibiotics = await Task.Run(() => service.GetAntibiotics(organismResult.Organism.Id).ToList());
                    antibioticsByOrganism[organismResult.Organism.Id] = availableAntibiotics;
                }

                foreach (AntibioticDTO antibiotic in availableAntibiotics)
                {
                    // No saved result gives null, so the new line gets Id 0 and empty values; two
                    // saved results for one antibiotic make SingleOrDefault throw.
                    AntibioticOrganismFinalResultDetails antibioticResult = organismResult.Antibiotics.SingleOrDefault(ant => ant.Antibiotic.Id == antibiotic.Id);
                    // Every available antibiotic gets an active line; e.g. three available with
                    // one saved gives three lines, one carrying the saved Id, interpretation,
                    // dosage and MIC.
                    var antibioticLine = new AntibioticOrganismFinalResultDetails()
                    {
                        Id = antibioticResult?.Id ?? 0,
                        InterpretationType = antibioticResult?.InterpretationType,
                        Dossage = antibioticResult?.Dossage,
                        Mic = antibioticResult?.Mic,
                        Antibiotic = antibiotic,
                        Active = true

                    };
                    antibioticFinalResults.Add(antibioticLine);
                }
            }
        }
        private async Task AssignOrganismFinalResults(Expression<Func<OrganismDTO, bool>> organismFilter)
        {
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, Strings.WaitForm.PROCESSING, Strings.WaitForm.CALCULATING, false, false, ParentFormState.Unlocked);
            using var dialog = new RelationSearchForm();

            // The splash covers only the dialog's creation and is closed before the dialog is
            // shown.
            SplashHelper.CloseSplash(true);
            List<int> organismIds = organismFinalResults.Select(org => org.Organism.Id).ToList();
            IRelationDiagram relations = dialog.ShowSearchDialog<OrganismDTO, OrganismGlassDTO, OrganismEditForm>(organismIds, ResourceStrings.GetString2(17379), query => query.WhereMatches(organismFilter), false);
            // Cancelling leaves organismFinalResults unchanged and raises no event.
            if (WinFormsHelpers.ShowDialogTracked(dialog, this.ParentForm) != DialogResult.OK)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this.ParentForm, true, true, Strings.WaitForm.PROCESSING, ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
            List<OrganismGlassDTO> glassList = relations.GetActiveItems<OrganismGlassDTO>().ToList();
            List<int> currentIds = organismFinalResults.Select(org => org.Organism.Id).ToList();
            // selectedIds holds current ids missing from the dialog's active items, which are
            // removed; pendingIds holds the reverse, which are added. E.g. current {1,2}, active
            // {2,3} gives selectedIds {1} and pendingIds {3}.
            List<int> selectedIds = currentIds.Except(glassList.Select(glass => glass.Id)).ToList();
            List<int> pendingIds = glassList.Select(glass => glass.Id).Except(currentIds).ToList();

            foreach (int organismId in selectedIds)
            {
                OrganismFinalResultDetails organismResult = organismFinalResults.FirstOrDefault(org => org.Organism.Id == organismId);
                if (organismResult != null)
                {
                    organismFinalResults.Remove(organismResult);
                }
            }

            // Only ids not already in organismsById are fetched; GetAll loads every organism and
            // filters in memory on a background thread.
            List<int> missingIds = pendingIds.Where(id => !organismsById.ContainsKey(id)).ToList();
            if (missingIds.Any())
            {
                using var service = providerService.Create<OrganismServices>();
                List<OrganismDTO> organisms = await Task.Run(() => service.GetAll().Where(org => missingIds.Contains(org.Id)).ToList());

                organisms.ForEach(org =>
                {
                    organismsById[org.Id] = org;
                });
            }

            if (pendingIds.Any())
            {
                foreach (OrganismGlassDTO glass in glassList.Where(glass => pendingIds.Contains(glass.Id)))
                {
                    // An id the service did not return is skipped without an error.
                    if (organismsById.TryGetValue(glass.Id, out OrganismDTO organism))
                    {
                        organismFinalResults.Add(new OrganismFinalResultDetails() { Organism = organism, Active = true });
                    }
                }
            }

            // Handlers fire only when the list actually changed, so confirming the same selection
            // raises nothing.
            if (selectedIds.Any() || pendingIds.Any())
            {
                organismListHandlers?.Invoke(organismFinalResults, EventArgs.Empty);
            }

            // Closes the splash opened after the dialog was confirmed.
            SplashHelper.CloseSplash(true);
        }
        #endregion
    }
}
