/*
 * Builds, for each patient client, counts of how often each organism was reported Resistant or
 * ESBL against each antibiotic in microbiology final results. The constructor does all the work up
 * front, filling a private list from the given orders. The lookup methods then filter that list by
 * client id. A helper joins result source short names into a comma-separated string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology;

namespace Aoe
{
    internal class EpidemiologyReportBuilder2
    {
        /// <summary>
        /// One row per client, organism, antibiotic and interpretation combination; it is filled
        /// only in the constructor and only read afterwards.
        /// </summary>
        private readonly List<OrganismsAntibioticsViewModel> OrganismsAntibioticsDataSource;

        public EpidemiologyReportBuilder2(IEnumerable<Order> orders)
        {
            OrganismsAntibioticsDataSource = new List<OrganismsAntibioticsViewModel>();

            // Each distinct client id is processed separately, so every row carries the id its
            // orders were filtered by.
            orders
                .Select(o => o.PatientClientId)
                .Distinct()
                .ToList()
                .ForEach(cid =>
                {
                    // Keeps non-cancelled microbiology tests that have a final result, then pairs
                    // each organism with each of its antibiotic results whose interpretation is
                    // Resistant or ExtendedSpectrumBetaLactamase; other interpretations produce no
                    // rows.
                    var finalresults = orders
                        .Where(order => order.PatientClientId == cid)
                        .SelectMany(order => order.Tests)
                        .Where(test => !test.Cancelled)
                        .Where(test => test.Test.Type == TestType.Microbiology)
                        .Where(test => test.MicrobiologyFinalResult != null)
                        .SelectMany(test => test.MicrobiologyFinalResult.Organisms)
                        .SelectMany(organism => organism.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Where(antibiotic => antibiotic.InterpretationType != MicrobiologyInterpretationTypeEnum.Intermediate && (antibiotic.InterpretationType == MicrobiologyInterpretationTypeEnum.Resistant || antibiotic.InterpretationType == MicrobiologyInterpretationTypeEnum.ExtendedSpectrumBetaLactamase)), (organism, antibiotic) => new
                        {
                            organism,
                            antibiotic
                        })
                        .Select(e => new
                        {
                            organismId = e.organism.OrganismId,
                            organismName = e.organism.Organism.Name,
                            antibioticId = e.antibiotic.AntibioticId,
                            antibioticName = e.antibiotic.Antibiotic.Name,
                            interpretation = e.antibiotic.InterpretationType
                        });

                    // Grouping on all five fields yields one row per distinct combination, and the
                    // count is how many matching organism-antibiotic pairs share it; for example
                    // organism 5 resistant to antibiotic 9 in two tests gives OcurrencesByOrganism
                    // 2.
                    finalresults
                        .GroupBy(result => new
                        {
                            result.organismId,
                            result.organismName,
                            result.antibioticId,
                            result.antibioticName,
                            result.interpretation
                        })
                        .Select(finalResult => new OrganismsAntibioticsViewModel
                                               {
                                                   ClientId          = cid,
                                                   OrganismId        = finalResult.Key.organismId,
                                                   OrganismName      = finalResult.Key.organismName,
                                                   AntibioticId      = finalResult.Key.antibioticId,
                                                   AntibioticName    = finalResult.Key.antibioticName,
                                                   Interpretation    = finalResult.Key.interpretation,
                                                   OcurrencesByOrganism = finalResult.Count()
                                               })
                        .ToList()
                        .ForEach(result => OrganismsAntibioticsDataSource.Add(result));
                });
        }

        /// <summary>
        /// Null or empty input gives an empty string rather than an exception.
        /// </summary>
        private string ShortenSources(ICollection<M2MSourceM2MOrderTest> microbiologyResultSources)
        {
            if (microbiologyResultSources == null || microbiologyResultSources.Count == 0)
            {
                return string.Empty;
            }

            // Every name is followed by ", ", so names "A" and "B" build "A, B, ".
            var sources = microbiologyResultSources.Aggregate("", (c, s) => c + s.Source.ShortName + ", ");

            // The collection is non-empty here, so at least one ", " was appended and removing the
            // last two characters drops only that trailing separator, turning "A, B, " into "A,
            // B".
            if (sources.Length > 1)
            {
                sources = sources.Substring(0 , sources.Length - 2);
            }

            return sources;
        }

        /// <summary>
        /// Returns a new non-generic list of the matching rows, so changes to it do not touch the
        /// stored data.
        /// </summary>
        public IList GetClientResults(int clientId)
        {
            return OrganismsAntibioticsDataSource
               .Where(e => e.ClientId == clientId)
               .ToList();
        }
        
        /// <summary>
        /// Same rows as GetClientResults but typed, again as a new list.
        /// </summary>
        public IList<OrganismsAntibioticsViewModel> GetClientResultList(int clientId)
        {
            return OrganismsAntibioticsDataSource
                          .Where(o => o.ClientId == clientId)
                          .ToList();
        }
    }
}
