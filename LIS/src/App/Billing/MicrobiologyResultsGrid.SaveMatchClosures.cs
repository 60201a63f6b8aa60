/*
 * Declares small sealed helper classes nested in the results grid; each holds captured values in
 * public fields and exposes an instance method that callers pass as a predicate or action once
 * those fields are set. Most of them compare one Id, of an order, procedure, organism, finding or
 * antibiotic, with the Id of a stored item. The main logic is in CollectionSitesBindingClosure,
 * which turns incoming test details into an Id list and narrows the owner's OrderDataSource
 * results to those Ids. It then overwrites each matched result's working lists and values and
 * their Source copies, and marks it loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Forms.Results.Microbiology;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        /// <summary>
        /// Saves a set of internal comments through the order services.
        /// </summary>
        private sealed class CommentSaveContext
        {
            /// <summary>
            /// Must be assigned, together with CommentServices, before SaveComments runs, because
            /// the method reads both fields without checks.
            /// </summary>
            public List<OrderInternalCommentDTO> Comments;
            public IOrderServices CommentServices;

            internal void SaveComments()
            {
                // The whole list goes to the service in one call rather than one call per comment.
                CommentServices.AddOrUpdateInternalComments(Comments);
            }
        }

        /// <summary>
        /// Saves a set of microbiology results through the result services.
        /// </summary>
        private sealed class ResultImportContext
        {
            public IMicrobiologyResultServices ResultServices;
            public IEnumerable<MicrobiologyResultTestDTO> Results;

            internal void SaveResults()
            {
                // Results is passed as it is, so any deferred query behind it runs inside Save.
                ResultServices.Save(Results);
            }
        }

        private sealed class FirstTestContext
        {
            public EditableResult Order;

            internal bool MatchesOrder(PatientOrder order)
            {
                // Order must be set first; a null Order throws here instead of returning false.
                return order.Id == Order.OrderId;
            }
        }

        private sealed class ProcedureMatchContext
        {
            public ProcedureAction Procedure;

            internal bool MatchesProcedure(ProcedureAction action)
            {
                // The null-conditional lets a null Procedure be compared without throwing, which
                // leaves null on the right-hand side of the comparison.
                return action.Procedure.Id == Procedure?.Procedure.Id;
            }
        }

        private sealed class OrganismDetailsMatchContext
        {
            public OrganismFinalResultDetails Organism;

            internal bool MatchesOrganismId(OrganismFinalResultDetails details)
            {
                return details.Organism.Id == Organism?.Organism.Id;
            }

            /// <summary>
            /// Runs the same test as MatchesOrganismId, so either can serve as the predicate.
            /// </summary>
            internal bool MatchesOrganismIdAlt(OrganismFinalResultDetails details)
            {
                return details.Organism.Id == Organism?.Organism.Id;
            }
        }

        private sealed class AntibioticFilter
        {
            public AntibioticOrganismFinalResultDetails AntibioticDetails;

            internal bool MatchesAntibiotic(AntibioticOrganismFinalResultDetails details)
            {
                // Only Antibiotic.Id is compared, so two entries for the same antibiotic count as
                // a match whatever their other values are.
                return details.Antibiotic.Id == AntibioticDetails?.Antibiotic.Id;
            }
        }

        private sealed class ProcedureLookupContext
        {
            public ProcedureAction Procedure;

            internal bool MatchesProcedure(ProcedureAction action)
            {
                return action.Procedure.Id == Procedure?.Procedure.Id;
            }
        }

        private sealed class OrganismPairMatchContext
        {
            public OrganismFinalResultDetails Organism;

            internal bool MatchesOrganism(OrganismFinalResultDetails details)
            {
                return details.Organism.Id == Organism?.Organism.Id;
            }

            /// <summary>
            /// Identical to MatchesOrganism; both compare only Organism.Id.
            /// </summary>
            internal bool MatchesOrganismPair(OrganismFinalResultDetails details)
            {
                return details.Organism.Id == Organism?.Organism.Id;
            }
        }

        private sealed class AntibioticMatchContext
        {
            public AntibioticOrganismFinalResultDetails AntibioticDetails;

            internal bool MatchesAntibiotic(AntibioticOrganismFinalResultDetails details)
            {
                return details.Antibiotic.Id == AntibioticDetails?.Antibiotic.Id;
            }
        }

        /// <summary>
        /// Copies freshly loaded test details into the matching results of the order data source.
        /// </summary>
        private sealed class CollectionSitesBindingClosure
        {
            /// <summary>
            /// Enumerated once by ToList in ApplyResultChanges, so a lazy sequence is not re-run
            /// for the Id list and the copy loop.
            /// </summary>
            public IEnumerable<MicrobiologyTestDetails> SourceItems;
            /// <summary>
            /// Supplies OrderDataSource, the pool of results that get updated.
            /// </summary>
            public MicrobiologyResultsGrid Owner;

            internal void ApplyResultChanges()
            {
                var idsContext = new CollectedIdsContext();
                List<MicrobiologyTestDetails> items = SourceItems.ToList();

                // The Ids come from DelegateCache.GetLookupId and not from item.Id, yet ContainsId
                // later tests them against result.Id.
                idsContext.Ids = items.Select(item => DelegateCache.Instance.GetLookupId(item)).ToList();

                // Flattens each order's result items, keeps those whose Id is in the collected
                // list and casts them. For example, if the lookup Ids are 5 and 9 and the orders
                // hold results 3, 5 and 9, the list holds results 5 and 9.
                List<MicrobiologyResultModel> results = Owner.OrderDataSource
                    .SelectMany(order => DelegateCache.Instance.GetResultItems(order))
                    .Where(result => idsContext.ContainsId(result))
                    .Cast<MicrobiologyResultModel>()
                    .ToList();

                foreach (MicrobiologyTestDetails item in items)
                {
                    // A new context per item gives MatchesId a fixed Result to compare with.
                    var match = new ResultMatchContext { Result = item };

                    // Takes the first result with the same Id; any later result with that Id is
                    // not updated.
                    MicrobiologyResultModel target = results.FirstOrDefault(match.MatchesId);

                    // An item with no matching result is skipped and has no effect.
                    if (target != null)
                    {
                        // Each list is cleared before AddRange, so it is replaced and not appended
                        // to.
                        target.Sources.Clear();
                        target.Sources.AddRange(match.Result.Sources);
                        target.Procedures.Clear();
                        target.Procedures.AddRange(match.Result.Procedures);
                        target.CollectionSites.Clear();
                        target.CollectionSites.AddRange(match.Result.CollectionSites);
                        target.Findings.Clear();
                        target.Findings.AddRange(match.Result.Findings);
                        target.Organisms.Clear();
                        target.Organisms.AddRange(match.Result.Organisms);
                        target.SlowGrowth = match.Result.SlowGrowth;
                        target.FinalResultComment = match.Result.FinalResultComment;
                        target.PreliminaryResultComment = match.Result.PreliminaryResultComment;
                        target.RemindMeLaterFlag = match.Result.RemindMeLaterFlag;

                        // The Source copies are filled the same way, but procedures, findings and
                        // organisms pass through DelegateCache methods before they are added.
                        // Sources and collection sites are added as they are.
                        target.SourcesSource.Clear();
                        target.SourcesSource.AddRange(match.Result.Sources);
                        target.ProceduresSource.Clear();
                        target.ProceduresSource.AddRange(
                            match.Result.Procedures
                                .Select(procedure => DelegateCache.Instance.CloneItem(procedure))
                                .Cast<ProcedureAction>());
                        target.CollectionSitesSource.Clear();
                        target.CollectionSitesSource.AddRange(match.Result.CollectionSites);
                        target.FindingSource.Clear();
                        target.FindingSource.AddRange(
                            match.Result.Findings
                                .Select(finding => DelegateCache.Instance.ClonePreliminaryFinding(finding))
                                .Cast<FindingPreliminaryResultDetails>());
                        target.OrganismSource.Clear();
                        target.OrganismSource.AddRange(
                            match.Result.Organisms
                                .Select(organism => DelegateCache.Instance.CloneFinalOrganism(organism))
                                .Cast<OrganismFinalResultDetails>());
                        target.SlowGrowthSource = match.Result.SlowGrowth;
                        target.FinalResultCommentSource = match.Result.FinalResultComment;
                        target.PreliminaryResultCommentSource = match.Result.PreliminaryResultComment;
                        target.RemindMeLaterFlagSource = match.Result.RemindMeLaterFlag;
                        // Set last, after every list and value has been copied.
                        target.IsLoaded = true;
                    }
                }
            }
        }

        private sealed class CollectedIdsContext
        {
            /// <summary>
            /// Searched with List.Contains, so each lookup checks items in order; repeated Ids do
            /// no harm.
            /// </summary>
            public List<int> Ids;

            internal bool ContainsId(EditableResult result)
            {
                return Ids.Contains(result.Id);
            }
        }

        private sealed class ResultMatchContext
        {
            public MicrobiologyTestDetails Result;

            /// <summary>
            /// Compares only Id; Result must be set before use.
            /// </summary>
            internal bool MatchesId(MicrobiologyResultModel model)
            {
                return model.Id == Result.Id;
            }
        }

        private sealed class FindingMatchContext
        {
            public FindingPreliminaryResultDetails Finding;
            /// <summary>
            /// The field is not read by MatchesFinding; it only keeps a delegate next to the
            /// finding.
            /// </summary>
            public Func<FindingPreliminaryResultDetails, bool> FindingFilter;

            internal bool MatchesFinding(FindingPreliminaryResultDetails details)
            {
                // Finding must be set, since it is dereferenced with no null check.
                return details.Finding.Id == Finding.Finding.Id;
            }
        }

        private sealed class OrganismCommentClosure
        {
            public OrganismFinalResultDetails Organism;
            /// <summary>
            /// OrganismFilter is held here but is not used by MatchesOrganism.
            /// </summary>
            public Func<OrganismFinalResultDetails, bool> OrganismFilter;

            internal bool MatchesOrganism(OrganismFinalResultDetails details)
            {
                return details.Organism.Id == Organism.Organism.Id;
            }
        }

        private sealed class AntibioticChangeClosure
        {
            public AntibioticOrganismChangeEventArgs ChangeArgs;
            public Func<OrganismFinalResultDetails, bool> OrganismFilter;
            /// <summary>
            /// Holds both a Predicate and a Func of the same shape, for callers that need one
            /// delegate type or the other.
            /// </summary>
            public Predicate<AntibioticOrganismFinalResultDetails> AntibioticPredicate;
            public Func<AntibioticOrganismFinalResultDetails, bool> AntibioticFilter;

            internal bool MatchesOrganism(OrganismFinalResultDetails details)
            {
                // Matches on the organism carried by the event arguments, so ChangeArgs must be
                // set first.
                return details.Organism.Id == ChangeArgs.OrganismFinalResultDetails.Organism.Id;
            }

            internal bool MatchesAntibioticDetails(AntibioticOrganismFinalResultDetails details)
            {
                return details.Antibiotic.Id == ChangeArgs.AntibioticOrganismFinalResultDetails.Antibiotic.Id;
            }

            internal bool MatchesAntibioticFilter(AntibioticOrganismFinalResultDetails details)
            {
                // Same test as MatchesAntibioticDetails; both compare only the antibiotic Id from
                // ChangeArgs.
                return details.Antibiotic.Id == ChangeArgs.AntibioticOrganismFinalResultDetails.Antibiotic.Id;
            }
        }

        private sealed class ActionDateClosure
        {
            public ProcedureAction ProcedureDetails;
            public Func<ProcedureAction, bool> ProcedureFilter;

            internal bool MatchesProcedure(ProcedureAction action)
            {
                // ProcedureDetails must be set; unlike ProcedureMatchContext, a null here throws.
                return action.Procedure.Id == ProcedureDetails.Procedure.Id;
            }
        }

        private sealed partial class CollectionSiteAssigner
        {
            /// <summary>
            /// The lists handed to the assigner; its remaining members are declared in the other
            /// part of this partial class.
            /// </summary>
            public List<OrderResultBase> Items;
            public MicrobiologyResultsGrid Loader;
        }
    }
}
