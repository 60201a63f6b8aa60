/*
 * These handlers copy edits from the result details panel and the comment section back into the
 * MicrobiologyResultModel rows held by ResultData. CommitResultComments and ApplySlowGrowth change
 * only the first row, while the finding, organism and antibiotic handlers update every row that
 * holds a matching id. Grid selection changes and both refresh handlers rebuild the details tab
 * through UpdateDetailsTab. The Bind handlers pass the sender's binding list to
 * ReplaceFlaggedItems, together with a selector for the model collection and the key to match
 * items by.
 */
using LIS.Express.Forms.Results.Microbiology;
using LIS.Express.Forms.Results.Microbiology.InterfaceResults;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        /// <summary>
        /// Saves the comment section's content into the first row, into the part chosen by the
        /// active details tab; the workflow and final-result branches only write when the panel's
        /// selected item is found in that row.
        /// </summary>
        private void CommitResultComments(object sender, EventArgs e)
        {
            var currentVisit = ResultData.GetRows<MicrobiologyResultModel>().FirstOrDefault();

            // With no row there is nothing to write, and this return comes before the splash is
            // shown, so no splash is left open.
            if (currentVisit == null)
            {
                return;
            }

            // The splash stays up while the switch runs and is closed after it, whichever tab is
            // active.
            SplashHelper.ShowSplashForm(this, true, true, MIVITIX_Common_Constants.LOADING, null, false, false, ParentFormState.Locked);
            ProcedureAction currentProcedure;
            switch (resultDetails.GetCurrentDetailsTabPage())
            {
                // Only the panel's first procedure is used; with no procedures currentProcedure is
                // null and the lookup compares against a null id.
                case DetailsTabSelectedPage.MicrobiologyWorkflow:
                    currentProcedure = resultDetails.GetProcedures().FirstOrDefault();
                    var workFlowProcedure = currentVisit.Procedures.FirstOrDefault(x => x.Id == currentProcedure?.Id);
                    if (workFlowProcedure != null)
                    {
                        var workFlowComments = commentSection.GetSelectionKey();
                        workFlowProcedure.Comments = workFlowComments;
                    }
                    break;
                // The preliminary comment belongs to the visit itself, so no item lookup is
                // needed.
                case DetailsTabSelectedPage.PreliminaryResult:
                    var preliminaryResultComment = commentSection.GetSelectionKey();
                    currentVisit.PreliminaryResultComment = preliminaryResultComment;
                    break;
                // The visit-level final comment is always written; organism and antibiotic
                // comments follow only when the panel's first organism exists in the row, and the
                // antibiotic step runs only inside that case.
                case DetailsTabSelectedPage.FinalResult:
                    var procedureComment = commentSection.GetFieldValue(ResourceStrings.GetString2(248654));
                    currentVisit.FinalResultComment = procedureComment;
                    List<OrganismFinalResultDetails> currentOrganismFinalResultsComments = resultDetails.GetOrganisms().ToList();
                    List<AntibioticOrganismFinalResultDetails> currentOrganismAntibioticFinalResultsComments = resultDetails.GetAntibioticOrganisms().ToList();
                    if (currentOrganismFinalResultsComments.Any())
                    {
                        var currentOrganism = currentOrganismFinalResultsComments.FirstOrDefault();
                        var finalResultOrganism = currentVisit.Organisms.FirstOrDefault(x => x.Organism.Id == currentOrganism?.Organism.Id);
                        if (finalResultOrganism != null)
                        {
                            var currentOrganismComment = commentSection.GetFieldLabel(ResourceStrings.GetString2(247609));
                            finalResultOrganism.Comments = currentOrganismComment;

                            if (currentOrganismAntibioticFinalResultsComments.Any())
                            {
                                var currentAntibiotic = currentOrganismAntibioticFinalResultsComments.FirstOrDefault();
                                // Repeats the organism lookup from above, then searches its
                                // antibiotics for the panel's first antibiotic; the ?. yields null
                                // when no organism matches.
                                var finalResultAntibiotic =
                                    currentVisit.Organisms
                                        .FirstOrDefault(x => x.Organism.Id == currentOrganism?.Organism.Id)
                                        ?.Antibiotics
                                        .FirstOrDefault(x => x.Antibiotic.Id == currentAntibiotic?.Antibiotic.Id);
                                if (finalResultAntibiotic != null)
                                {
                                    var currentAntibioticComment = commentSection.GetFieldLabel(ResourceStrings.GetString2(248699));
                                    finalResultAntibiotic.Comments = currentAntibioticComment;
                                }
                            }
                        }
                    }
                    break;
            }
            SplashHelper.CloseSplash(true);
        }

        private void HandleRefreshClick()
        {
            UpdateDetailsTab();
        }

        private void HandleRefreshSelection()
        {
            UpdateDetailsTab();
        }

        /// <summary>
        /// The base handler runs first, then the details tab is rebuilt for the new selection.
        /// </summary>
        protected override void OnGridSelectionChangedAsync(object sender, SelectedRowsEventArgs e)
        {
            base.OnGridSelectionChangedAsync(sender, e);
            UpdateDetailsTab();
        }

        private void ApplyResultItems(object sender, IEnumerable<MicrobiologyTestDetails> items)
        {
            // The closure carries the items and this form, so ApplyResultChanges can reach both
            // when it runs through InvokeOnUiThread3.
            InvokeOnUiThread3(new CollectionSitesBindingClosure { SourceItems = items, Owner = this }.ApplyResultChanges);
        }

        private void BindCollectionSites(object sender, EventArgs e)
        {
            // The as cast passes null when the sender is not a BindingList of CollectionSiteDTO;
            // ReplaceFlaggedItems receives that value as it is.
            ReplaceFlaggedItems<CollectionSiteDTO>(x => x.CollectionSites, sender as BindingList<CollectionSiteDTO>, x => x.Id);
        }

        private void ApplyPreliminaryCultureQuantity(object sender, EventArgs e)
        {
            var currentVisits = ResultData.GetRows<MicrobiologyResultModel>().ToList();

            // The pattern both checks the sender's type and binds it, so a sender of any other
            // type ends the handler with nothing written.
            if (!currentVisits.Any() || !(sender is FindingPreliminaryResultDetails findingResult))
            {
                return;
            }

            // Every row gets the same culture quantity, but only the first finding with a matching
            // id in each row.
            foreach (var visit in currentVisits)
            {
                var finding = visit.Findings.FirstOrDefault(x => x.Finding.Id == findingResult.Finding.Id);
                if (finding != null)
                {
                    finding.CultureQuantityId = findingResult.CultureQuantityId;
                }
            }
        }

        /// <summary>
        /// Findings are keyed by their Finding.Id, not by an Id of their own.
        /// </summary>
        private void BindFindings(object sender, EventArgs e)
        {
            ReplaceFlaggedItems<FindingPreliminaryResultDetails>(x => x.Findings, sender as BindingList<FindingPreliminaryResultDetails>, x => x.Finding.Id);
        }

        private void ApplyOrganismComments(object sender, EventArgs e)
        {
            var currentVisits = ResultData.GetRows<MicrobiologyResultModel>().ToList();

            if (!currentVisits.Any() || !(sender is OrganismFinalResultDetails organismFinalResult))
            {
                return;
            }

            foreach (var visit in currentVisits)
            {
                // Organisms are matched by Organism.Id, the same key BindOrganisms uses.
                var organism = visit.Organisms.FirstOrDefault(x => x.Organism.Id == organismFinalResult.Organism.Id);
                if (organism != null)
                {
                    organism.CultureQuantityId = organismFinalResult.CultureQuantityId;
                    // The culture quantity is overwritten, but comments go through MergeNotes with
                    // the stored comment first, so the result depends on what that method does
                    // with both.
                    organism.Comments = MergeNotes(organism.Comments, organismFinalResult.Comments);
                }
            }
        }

        private void BindOrganisms(object sender, EventArgs e)
        {
            ReplaceFlaggedItems<OrganismFinalResultDetails>(x => x.Organisms, sender as BindingList<OrganismFinalResultDetails>, x => x.Organism.Id);
        }

        private void ApplyAntibioticChange(object sender, AntibioticOrganismChangeEventArgs e)
        {
            var currentVisits = ResultData.GetRows<MicrobiologyResultModel>().ToList();
            // The null-conditional guards a missing event argument; without both details objects
            // no row is touched.
            if (!currentVisits.Any() || e?.OrganismFinalResultDetails == null || e.AntibioticOrganismFinalResultDetails == null)
            {
                return;
            }

            foreach (var visit in currentVisits)
            {
                var organism = visit.Organisms.FirstOrDefault(x => x.Organism.Id == e.OrganismFinalResultDetails.Organism.Id);
                if (organism != null)
                {
                    // A null interpretation removes the antibiotic from the organism; any value
                    // adds it or updates it in place.
                    if (e.AntibioticOrganismFinalResultDetails.InterpretationType == null)
                    {
                        organism.Antibiotics.RemoveAll(x =>
                                x.Antibiotic.Id == e.AntibioticOrganismFinalResultDetails.Antibiotic.Id);
                    }
                    else
                    {
                        // For example, antibiotic 7 with an interpretation set but absent from the
                        // organism gets a new Active entry, which then receives the
                        // interpretation, dosage and MIC below.
                        var organismFinalResult = organism.Antibiotics.FirstOrDefault(x =>
                            x.Antibiotic.Id == e.AntibioticOrganismFinalResultDetails.Antibiotic.Id);
                        if (organismFinalResult == null)
                        {
                            organismFinalResult = new AntibioticOrganismFinalResultDetails()
                            {
                                Antibiotic = e.AntibioticOrganismFinalResultDetails.Antibiotic,
                                Active = true
                            };
                            organism.Antibiotics.Add(organismFinalResult);
                        }

                        // These three values are copied for new and existing entries alike, so an
                        // update replaces all of them.
                        organismFinalResult.InterpretationType = e.AntibioticOrganismFinalResultDetails
                            .InterpretationType;
                        organismFinalResult.Dossage = e.AntibioticOrganismFinalResultDetails.Dossage;
                        organismFinalResult.Mic = e.AntibioticOrganismFinalResultDetails.Mic;
                    }
                }
            }
        }

        private void ApplySlowGrowth(object sender, EventArgs e)
        {
            MicrobiologyResultModel currentProcedure = ResultData.GetRows<MicrobiologyResultModel>().FirstOrDefault();
            // The sender must be a boxed bool, and only the first row takes the value, unlike the
            // handlers above that update every row.
            if (currentProcedure == null || !(sender is bool slowGrowthChecked)) return;
            currentProcedure.SlowGrowth = slowGrowthChecked;
        }
    }
}
