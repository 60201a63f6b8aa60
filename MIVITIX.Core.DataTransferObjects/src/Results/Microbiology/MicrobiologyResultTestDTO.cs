/*
 * Holds one microbiology test result twice over: the working values (MicroFlag, SlowGrowth and the
 * Sources, Procedures, CollectionSites, Findings and Organisms collections) and a parallel set of
 * *Source members. Change flags are derived by comparing the two sets. The constructor starts all
 * ten collections empty, so the counting and joining in the getters do not meet null unless a
 * caller assigns it. HasResultFlagChange rolls up the flag, slow-growth, finding and organism
 * checks; the source, procedure and collection-site checks stand apart and must be read
 * separately.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    public class MicrobiologyResultTestDTO : ResultDTO
    {
        public MicrobiologyResultTestDTO()
        {
            Sources = new List<SourceDTO>();
            Procedures = new List<OrderTestProcedureDTO>();
            CollectionSites = new List<CollectionSiteDTO>();
            Findings = new List<FindingMicrobiologyPreliminaryResultsDTO>();
            Organisms = new List<OrganismMicrobiologyFinalResultDTO>();
            SourcesSource = new List<SourceDTO>();
            ProceduresSource = new List<OrderTestProcedureDTO>();
            CollectionSitesSource = new List<CollectionSiteDTO>();
            FindingSource = new List<FindingMicrobiologyPreliminaryResultsDTO>();
            OrganismSource = new List<OrganismMicrobiologyFinalResultDTO>();
        }

        public string OrderCode { get; set; }
        public int OrderTestId { get; set; }
        public string MicroFlag { get; set; }
        public int Level { get; set; }
        public bool HasFinalResultComment { get; set; }
        public string FinalResultComment { get; set; }
        public string PreliminaryResultComment { get; set; }
        public bool RemindMeLaterFlag { get; set; }
        public bool SlowGrowth { get; set; }
        public string ClinicalRangeComment { get; set; }
        public IEnumerable<SourceDTO> Sources { get; set; }
        public IEnumerable<OrderTestProcedureDTO> Procedures { get; set; }
        public IEnumerable<CollectionSiteDTO> CollectionSites { get; set; }
        public IEnumerable<FindingMicrobiologyPreliminaryResultsDTO> Findings { get; set; }
        public IEnumerable<OrganismMicrobiologyFinalResultDTO> Organisms { get; set; }

        public bool SlowGrowthSource { get; set; }
        public List<FindingMicrobiologyPreliminaryResultsDTO> FindingSource { get; set; }
        public string MicroFlagSource { get; set; }
        public List<SourceDTO> SourcesSource { get; set; }
        public List<OrderTestProcedureDTO> ProceduresSource { get; set; }
        public List<OrganismMicrobiologyFinalResultDTO> OrganismSource { get; set; }
        public List<CollectionSiteDTO> CollectionSitesSource { get; set; }

        /// <summary>
        /// Excludes HasSourcesChange, HasProcedureChange and HasCollectionSitesChange, so a change
        /// only to those collections leaves this false.
        /// </summary>
        public bool HasResultFlagChange => HasFlagChange || HasFindingChange || HasOrganismChange || HasSlowGrowthChange;
        
        /// <summary>
        /// Ordinal comparison treats two nulls as equal but treats null and an empty string as
        /// different, so MicroFlag null with MicroFlagSource "" reports a change.
        /// </summary>
        public bool HasFlagChange =>(string.CompareOrdinal(MicroFlag, MicroFlagSource) != 0);

        public bool HasSlowGrowthChange => SlowGrowth != SlowGrowthSource;

        public bool HasFindingChange
        {
            get
            {
                // Differing counts decide the answer without comparing items, e.g. 3 findings
                // against 2 in FindingSource returns true.
                if (Findings.Count() != FindingSource.Count)
                    return true;

                // The inner join on Id pairs each finding with its counterpart, and an Id missing
                // from either side drops that pair. For example, Findings Ids {1,2} and
                // FindingSource Ids {1,3} give one pair, and 2 != 1 returns true.
                var findingsDiff = Findings.Join(FindingSource, x => x.Id, x => x.Id, (finding, findingSource) => new { finding, findingSource }).ToList();
                if (Findings.Count() != findingsDiff.Count)
                    return true;

                foreach (var itemDiff in findingsDiff)
                {
                    // Matched pairs are compared with the finding type's Equals, so what counts as
                    // a changed finding is decided there.
                    if (!itemDiff.finding.Equals(itemDiff.findingSource))
                        return true;
                }

                return false;
            }
        }

        public bool HasCollectionSitesChange
        {
            get
            {
                if (CollectionSites.Count() != CollectionSitesSource.Count) return true;
                // Compares Ids only, not other fields; with equal counts, any Id in
                // CollectionSites absent from CollectionSitesSource means a change. Except is
                // set-based, so Ids {1,1} against {1,2} report no change.
                return CollectionSites.Select(x => x.Id).Except(CollectionSitesSource.Select(x => x.Id)).Any();
            }
        }

        public bool HasProcedureChange
        {
            get
            {
                if (Procedures.Count() != ProceduresSource.Count)
                    return true;

                // Uses the same count, Id-join and pairwise test as findings.
                // OrderTestProcedureDTO.Equals compares ActionDate, EmployeeId, Procedure.Id and
                // Comments, so each matched procedure needs a non-null Procedure.
                var proceduresDiff = Procedures.Join(ProceduresSource, x => x.Id, x => x.Id, (procedure, procedureSource) => new { procedure, procedureSource }).ToList();
                if (Procedures.Count() != proceduresDiff.Count)
                    return true;

                foreach (var itemDiff in proceduresDiff)
                {
                    if (!itemDiff.procedure.Equals(itemDiff.procedureSource))
                        return true;
                }

                return false;
            }
        }

        public bool HasOrganismChange
        {
            get
            {
                if (Organisms.Count() != OrganismSource.Count)
                    return true;

                // Same count, Id-join and pairwise Equals test as findings, applied to organisms.
                var organismsDiff = Organisms.Join(OrganismSource, x => x.Id, x => x.Id, (organism, organismSource) => new { organism, organismSource }).ToList();
                if (Organisms.Count() != organismsDiff.Count)
                    return true;

                foreach (var itemDiff in organismsDiff)
                {
                    if (!itemDiff.organism.Equals(itemDiff.organismSource))
                        return true;
                }

                return false;
            }
        }
        public bool HasSourcesChange
        {
            get
            {
                if (Sources.Count() != SourcesSource.Count) return true;
                // Like collection sites, sources are compared by Id alone after the count check.
                return Sources.Select(x => x.Id).Except(SourcesSource.Select(x => x.Id)).Any();
            }
        }

        public override string ToString()
        {
            // TestCode, TestName and Status come from ResultDTO.
            return $"{TestCode} {TestName} {MicroFlag} {Status}";
        }
    }
}
