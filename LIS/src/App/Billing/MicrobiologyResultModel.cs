/*
 * Holds an editable microbiology result in two copies: the current values and a snapshot of each
 * one in a matching *Source property. Every Has*Change property compares one current value with
 * its snapshot. HasChanges combines all of them with the base class's own check. RevertChanges
 * copies the snapshot back into the current values. The two PendingForMicroFlag properties use
 * these checks, together with whether organisms or findings exist, to tell whether the micro flag
 * still needs to be set or recalculated.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace App.Billing
{
    internal class MicrobiologyResultModel : EditableResult
    {                        
        public List<CollectionSiteDTO> CollectionSites { get; set; }
        public string FinalResultComment { get; set; }
        public List<FindingPreliminaryResultDetails> Findings { get; set; }
        public List<int> OrderCollectionSites { get; set; }
        public List<OrganismFinalResultDetails> Organisms { get; set; }
        public string PreliminaryResultComment { get; set; }
        public List<ProcedureAction> Procedures { get; set; }
        public bool RemindMeLaterFlag { get; set; }
        public List<SourceDTO> Sources { get; set; }
        public bool SlowGrowth { get; set; }
        public override string ToString()
        {
            // Format index 2 (MicroFlag) is used twice, so TestCode "C1", TestName "Urine",
            // MicroFlag "A" and Status "Final" give "[C1A] UrineA =  Final".
            return string.Format("[{0}{2}] {1}{2} =  {3}", TestCode, TestName, MicroFlag, Status);
        }
       
        /// <summary>
        /// The *Source properties below are the baseline that the change checks compare against and
        /// that RevertChanges restores from.
        /// </summary>
        public List<FindingPreliminaryResultDetails> FindingSource { get; set; }
        public string MicroFlagSource { get; set; }
        public List<SourceDTO> SourcesSource { get; set; }
        public bool RemindMeLaterFlagSource { get; set; }
        public List<ProcedureAction> ProceduresSource { get; set; }
        public List<OrganismFinalResultDetails> OrganismSource { get; set; }
        public List<CollectionSiteDTO> CollectionSitesSource { get; set; }
        public string FinalResultCommentSource { get; set; }
        public string PreliminaryResultCommentSource { get; set; }
        public bool SlowGrowthSource { get; set; }
        public string ClinicalRangeComment{ get; set; }
        public bool PendingForMicroFlag
        {
            get
            {
                // True only when no flag is set and at least one organism or finding exists; this
                // needs both lists to be non-null.
                return (string.IsNullOrEmpty(MicroFlag) && (Organisms.Any() || Findings.Any()));
            }
        }

        public bool PendingForMicroFlagCalculation
        {
            get
            {
                // An empty flag with organisms or findings is pending unless the flag itself
                // differs from its snapshot, for example when the user cleared it.
                if (string.IsNullOrEmpty(MicroFlag) && (Organisms.Any() || Findings.Any()) && !HasFlagChange)
                {
                    return true;
                }
                // An empty flag with no organisms or findings, or one that was edited away, is not
                // pending.
                if (string.IsNullOrEmpty(MicroFlag))
                {
                    return false;
                }
                // Because && binds tighter than ||, this reads as (organisms present and changed)
                // or (findings present and changed). With flag "A" matching its snapshot and one
                // organism edited, the result is true; if the flag was also changed to "B", it is
                // false.
                if (Organisms.Any() && HasOrganismChange ||
                    Findings.Any() && HasFindingChange)
                {
                    return !HasFlagChange;
                }
                return false;
            }
        }

        public override bool HasChanges
        {
            get
            {
                return base.HasChanges || HasFlagChange || HasRemindMeLaterFlagChange || HasSlowGrowthChange || HasFinalCommentChange || HasPreliminaryCommentChange ||
                HasCollectionSitesChange || HasSourcesChange || HasProcedureChange || HasOrganismChange || HasFindingChange;
            }
        }

        public bool HasRemindMeLaterFlagChange
        {
            get
            {
                return RemindMeLaterFlag != RemindMeLaterFlagSource;
            }
        }

        public bool HasCollectionSitesChange
        {
            get
            {
                // Only Ids are compared, and order does not matter. A different count is always a
                // change; with equal counts, a change means some current Id is not in the
                // snapshot.
                if (CollectionSites.Count == CollectionSitesSource.Count)
                {
                    return (CollectionSites.Select(cs => cs.Id).Except(CollectionSitesSource.Select(cs => cs.Id))).Any();
                }
                return true;
            }
        }

        public bool HasFinalResultComments
        {
            get
            {
                return !string.IsNullOrEmpty(FinalResultComment);
            }
        }

        public bool HasPreliminaryResultComments
        {
            get
            {
                return !string.IsNullOrEmpty(PreliminaryResultComment);
            }
        }

        public bool HasFindingChange
        {
            get
            {
                // A different count is reported as a change before any pairing is done.
                if (Findings.Count != FindingSource.Count)
                {
                    return true;
                }
                // The inner join on Id pairs each current finding with its snapshot; a current Id
                // with no match leaves diff shorter than Findings.
                var diff = Findings.Join(FindingSource, s => s.Id, s => s.Id, (finding, findingSource) => new { finding, findingSource }).ToList();
                if (Findings.Count != diff.Count)
                {
                    return true;
                }
                // Matched pairs are compared with the finding type's own Equals, so what counts as
                // an edit depends on that type.
                return diff.Any(r => !r.finding.Equals(r.findingSource));
            }
        }
        public bool HasFlagChange
        {
            get
            {
                // Ordinal comparison treats null and an empty string as different values, so
                // changing null to "" counts as a change.
                return string.CompareOrdinal(MicroFlag, MicroFlagSource) != 0;
            }
        }
        public bool HasFinalCommentChange
        {
            get
            {
                return string.CompareOrdinal(FinalResultComment, FinalResultCommentSource) != 0;
            }
        }
        public bool HasPreliminaryCommentChange
        {
            get
            {
                return string.CompareOrdinal(PreliminaryResultComment, PreliminaryResultCommentSource) != 0;
            }
        }

        public bool HasOrganismChange
        {
            get
            {
                if (Organisms.Count != OrganismSource.Count)
                {
                    return true;
                }
                // Same count, join and Equals steps as HasFindingChange, applied to organisms.
                var diff = Organisms.Join(OrganismSource, s => s.Id, s => s.Id, (organism, organismSource) => new { organism, organismSource }).ToList();
                if (Organisms.Count != diff.Count)
                {
                    return true;
                }
                return diff.Any(r => !r.organism.Equals(r.organismSource));
            }
        }
        public bool HasProcedureChange
        {
            get
            {
                if (Procedures.Count != ProceduresSource.Count)
                {
                    return true;
                }
                // Same count, join and Equals steps as HasFindingChange, applied to procedure
                // actions.
                var diff = Procedures.Join(ProceduresSource, s => s.Id, s => s.Id, (procedure, procedureSource) => new { procedure, procedureSource }).ToList();
                if (Procedures.Count != diff.Count)
                {
                    return true;
                }
                return diff.Any(r => !r.procedure.Equals(r.procedureSource));
            }
        }

        public bool HasSourcesChange
        {
            get
            {
                if (Sources.Count == SourcesSource.Count)
                {
                    // Same one-way Id set check as HasCollectionSitesChange.
                    return (Sources.Select(cs => cs.Id).Except(SourcesSource.Select(cs => cs.Id))).Any();
                }
                return true;
            }
        }

        private string _MicroFlag;
        public string MicroFlag
        {
            get
            {
                return _MicroFlag;
            }
            set
            {
                _MicroFlag = value;
                // The notification is raised on every assignment, even when the value is
                // unchanged, including when RevertChanges runs.
                RaisePropertyChanged("MicroFlag");
            }
        }

        public bool HasSlowGrowthChange
        {
            get
            {
                return SlowGrowth != SlowGrowthSource;
            }
        }

        public bool IsUncommentedReleasedChanged
        { 
            get
            {
                if(Released)
                {

                    // Applies only to released results: it is true when a flag or organism change
                    // has no final comment, or when a finding change has no preliminary comment.
                    return (HasFlagChange || HasOrganismChange) && string.IsNullOrEmpty(FinalResultComment) ||
                         (HasFindingChange) && string.IsNullOrEmpty(PreliminaryResultComment);
                }
                return false;
            }
        }

        private bool _IsLoaded;
        public bool IsLoaded
        {
            get
            {
                return _IsLoaded;
            }
            set
            {
                _IsLoaded = value;
                RaisePropertyChanged("IsLoaded");
            }
        }
        internal override void RevertChanges()
        {
            MicroFlag = MicroFlagSource;
            RemindMeLaterFlag = RemindMeLaterFlagSource;
            // Sources and CollectionSites get new lists that share the same items, while
            // procedures, findings and organisms are cloned item by item. This way, editing a
            // restored entry does not alter the snapshot it came from.
            Sources = SourcesSource.ToList();
            // Cast requires Clone to return a ProcedureAction; any other type throws when the list
            // is built.
            Procedures = ProceduresSource.Select(p => p.Clone()).Cast<ProcedureAction>().ToList();
            CollectionSites = CollectionSitesSource.ToList();

            Findings = FindingSource.Select(f => f.Clone()).Cast<FindingPreliminaryResultDetails>().ToList();
            Organisms = OrganismSource.Select(o => o.Clone()).Cast<OrganismFinalResultDetails>().ToList();
            SlowGrowth = SlowGrowthSource;
            FinalResultComment = FinalResultCommentSource;
            PreliminaryResultComment = PreliminaryResultCommentSource;
            
            // DocumentIds gets a new list from the base class's SourceDocumentIds. The base revert
            // runs after all the microbiology fields have been restored.
            DocumentIds = SourceDocumentIds.ToList();

            base.RevertChanges();
        }

        public MicrobiologyResultModel()
        {
            // Every list starts empty so that the Count, Any and Join calls in the change checks
            // work on a new instance. OrderCollectionSites has no snapshot counterpart and is not
            // restored by RevertChanges.
            Sources = new List<SourceDTO>();
            Procedures = new List<ProcedureAction>();
            CollectionSites = new List<CollectionSiteDTO>();
            Findings = new List<FindingPreliminaryResultDetails>();
            Organisms = new List<OrganismFinalResultDetails>();
            OrderCollectionSites = new List<int>();
            SourcesSource = new List<SourceDTO>();
            ProceduresSource = new List<ProcedureAction>();
            CollectionSitesSource = new List<CollectionSiteDTO>();
            FindingSource = new List<FindingPreliminaryResultDetails>();
            OrganismSource = new List<OrganismFinalResultDetails>();
            
        }
    }
}
