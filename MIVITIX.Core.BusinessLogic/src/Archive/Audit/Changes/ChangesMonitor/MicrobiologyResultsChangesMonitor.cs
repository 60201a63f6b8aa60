/*
 * Tracks audit changes to the microbiology parts of an order by turning each order into five flat
 * lists: sample sources, final-result organisms, antibiotic sensitivities, reviewed tests and
 * released tests. Each list is built only from tests whose type is Microbiology, so other test
 * types never appear in these entries. The constructor registers every list with the base monitor
 * along with a label, a predicate that decides when two entries are the same item, and a formatter
 * that renders one entry as text. GetNewActionLog supplies the log type the base class fills.
 */
using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor
{
    [Obsolete("This wont be used anymore.")]
    public class MicrobiologyResultsChangesMonitor : ObjectChangesMonitor<Order>
    {
        /// <summary>
        /// All five registrations run here, once per instance, so a monitor is fully configured as
        /// soon as it is constructed; each add method reads the Microbiology test type itself and
        /// captures it in its lambdas.
        /// </summary>
        public MicrobiologyResultsChangesMonitor()
        {
            AddSourcesMonitor();
            AddOrganismMonitor();
            AddSensitivitiesMonitor();
            AddReviewedResultsMonitor();
            AddReleasedResultsMonitor();
        }

        /// <summary>
        /// Overrides the base factory so that logs created for this monitor are
        /// MicrobiologyResultsActionLog instances.
        /// </summary>
        protected override ActionLog GetNewActionLog()
        {
            return new MicrobiologyResultsActionLog();
        }

        private void AddSourcesMonitor()
        {
            var microType = Shared.Enums.TestType.Microbiology;
            // Produces one entry per source link of each microbiology test that has at least one
            // link; the anonymous record keeps both ids for matching and both names for display.
            // Entries match only when test id and source id both agree, so the same source on two
            // tests counts as two items, and a null entry never matches anything.
            AddListPropertyChangeMonitor(
                order => order.Tests.Where(t => t.Test.Type == microType && t.M2MSourceM2MOrderTests != null && t.M2MSourceM2MOrderTests.Any())
                        .SelectMany(t => t.M2MSourceM2MOrderTests.Select(source => new
                        {
                            source?.SourceId,
                            SourceName = source?.Source.Name,
                            source?.M2MOrderTest?.TestId,
                            TestName = source?.M2MOrderTest?.Test?.ShortName
                        })).ToList()
                ,
                "SOURCES",
                (r1, r2) => r1 != null && r2 != null && r1.TestId == r2.TestId && r1.SourceId == r2.SourceId,
                r => "Source: '" + r?.SourceName + "' for Test: '" + r?.TestName + "'"
            );
        }
        
        private void AddOrganismMonitor()
        {
            var microType = Shared.Enums.TestType.Microbiology;
            // Flattens the organisms of each microbiology test's final result, after filtering out
            // tests with no final result or an empty organism list. The test id is read back
            // through the organism's own result and its parent rather than from the outer test.
            AddListPropertyChangeMonitor(
                order => order.Tests.Where(
                        t => t.Test.Type == microType &&
                             t.MicrobiologyFinalResult != null &&
                             t.MicrobiologyFinalResult.Organisms != null &&
                             t.MicrobiologyFinalResult.Organisms.Any()
                    )
                    .SelectMany(t => t.MicrobiologyFinalResult.Organisms
                        .Select(organism => new
                        {
                            organism?.OrganismId,
                            OrganismName = organism?.Organism.Name,
                            organism?.MicrobiologyFinalResult?.Parent?.TestId,
                            TestName = organism?.MicrobiologyFinalResult?.Parent?.Test?.ShortName
                        }) ?? Enumerable.Empty<dynamic>()
                    )
                    .ToList(),
                "ORGANISMS",
                (r1, r2) => r1 != null && r2 != null &&
                            r1.TestId == r2.TestId &&
                            r1.OrganismId == r2.OrganismId,
                r => $"Organism: '{r?.OrganismName}' for Test: '{r?.TestName}'"
            );
        }

        /// <summary>
        /// Keeps only sensitivities whose interpretation is not NoResultCall, and skips organisms
        /// whose sensitivities are all NoResultCall, so an antibiotic row without a call is never
        /// logged.
        /// </summary>
        private void AddSensitivitiesMonitor()
        {
            var microType = Shared.Enums.TestType.Microbiology;
            // Unlike the other lists, the match also compares Value, so a changed interpretation
            // counts as a different item: antibiotic 5 on organism 3 for test 7 moving from one
            // interpretation to another gives two records that do not match.
            AddListPropertyChangeMonitor(
                order => order.Tests.Where(
                        t => t.Test.Type == microType &&
                             t.MicrobiologyFinalResult != null &&
                             t.MicrobiologyFinalResult.Organisms != null &&
                             t.MicrobiologyFinalResult.Organisms.Any()
                    )
                    .SelectMany(t => t.MicrobiologyFinalResult.Organisms
                        .Where(o => o.M2MAntibioticM2MOrganismMicrobiologyFinalResults != null &&
                                    o.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Any() &&
                                    o.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Any(
                                        s => s.InterpretationType !=
                                             Shared.Enums.MicrobiologyInterpretationTypeEnum.NoResultCall)
                        )
                        .SelectMany(o => o.M2MAntibioticM2MOrganismMicrobiologyFinalResults
                            .Where(s => s.InterpretationType !=
                                        Shared.Enums.MicrobiologyInterpretationTypeEnum.NoResultCall)
                            .Select(s => new
                            {
                                s.AntibioticId,
                                AntibioticName = s.Antibiotic?.Name,
                                s.M2MOrganismMicrobiologyFinalResult?.OrganismId,
                                OrganismName = s.M2MOrganismMicrobiologyFinalResult?.Organism?.Name,
                                s.M2MOrganismMicrobiologyFinalResult?.MicrobiologyFinalResult?.Parent?.TestId,
                                TestName = s.M2MOrganismMicrobiologyFinalResult?.MicrobiologyFinalResult?.Parent
                                    ?.Test?.ShortName,
                                Value = s.InterpretationType
                            })
                        ) ?? Enumerable.Empty<dynamic>()
                    )
                    .ToList()
                ,
                "SENSITIVITIES",
                (r1, r2) => r1 != null && r2 != null && r1.TestId == r2.TestId &&
                            r1.OrganismId == r2.OrganismId && r1.AntibioticId == r2.AntibioticId &&
                            r1.Value == r2.Value,
                r =>
                    $"Antibiotic: '{r?.AntibioticName}' with Interpretation: '{r?.Value}' for Organism: '{r?.OrganismName}' for Test: '{r?.TestName}'"
            );
        }

        /// <summary>
        /// Lists the microbiology tests currently flagged Reviewed, matched by test id alone and
        /// shown by short name; a test enters this list only once its flag is true.
        /// </summary>
        private void AddReviewedResultsMonitor()
        {
            var microType = Shared.Enums.TestType.Microbiology;
            AddListPropertyChangeMonitor(
                order => order.Tests.Where(
                        t => t.Test.Type == microType &&
                             t.Reviewed
                    )
                    .Select(t => new
                    {
                        t?.TestId,
                        Test = t?.Test.ShortName
                    })
                    .ToList(),
                "REVIEWED RESULTS",
                (r1, r2) => r1 != null && r2 != null && r1.TestId == r2.TestId,
                r => $"{r?.Test}"
            );
        }

        /// <summary>
        /// Same shape as the reviewed list but driven by the Released flag, so reviewing and
        /// releasing a test are tracked under separate labels.
        /// </summary>
        private void AddReleasedResultsMonitor()
        {
            var microType = Shared.Enums.TestType.Microbiology;
            AddListPropertyChangeMonitor(
                order => order.Tests.Where(
                        t => t.Test.Type == microType &&
                             t.Released
                    )
                    .Select(t => new
                    {
                        t?.TestId,
                        Test = t?.Test.ShortName
                    })
                    .ToList(),
                "RELEASED RESULTS",
                (r1, r2) => r1 != null && r2 != null && r1.TestId == r2.TestId,
                r => $"{r?.Test}"
            );
        }
    }
}
