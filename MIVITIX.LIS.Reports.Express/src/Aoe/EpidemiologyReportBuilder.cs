/*
 * Flattens orders into one row per organism found on each non-cancelled microbiology test that has
 * a final result, then serves those rows filtered by client. The constructor builds the whole list
 * once; both query methods only filter that stored list by ClientId and return a new list each
 * call, though the row objects inside are shared.
 */
namespace Aoe {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.Domain.Data.Entities.Common;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Reports.Express.DataExpress;
    using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology;

    internal class EpidemiologyReportBuilder {
        private readonly IList<BacterialPatientViewModel> patients;
        public EpidemiologyReportBuilder(IEnumerable<Order> orders) {
            // Organisms flagged ExcludeFromEpidemiology are dropped, so a test with two kept
            // organisms yields two rows sharing the same test, sources, date and patient info.
            patients = orders.SelectMany(order => order.Tests)
                                 .Where(test => !test.Cancelled)
                                 .Where(test => test.Test.Type == TestType.Microbiology &&
                                                test.MicrobiologyFinalResult != null)
                                 .SelectMany(test => test.MicrobiologyFinalResult.Organisms.Where(organism => !organism.Organism.ExcludeFromEpidemiology),
                                             (test, organism) => new {
                                                 t = test,
                                                 o = organism
                                             })
                                 .Select(pair => new BacterialPatientViewModel {
                                     ClientId = pair.t.Order.PatientClientId,
                                     OrganismId = pair.o.OrganismId,
                                     OrganismName = pair.o.Organism.Name,
                                     TestId = pair.t.TestId,
                                     TestName = pair.t.Test.ShortName,
                                     Sources = GetSourceNames(pair.t.M2MSourceM2MOrderTests),
                                     /* If we have a collection date use that or use the order entry date. */
                                     CollectedDate = pair.t.Order.CollectionDate ??
                                                     pair.t.Order.OrderDate,
                                     Patient = PatientInfoManager.Get(pair.t.Order)
                                 })
                                 .ToList();
        }
        /// <summary>
        /// Joins source short names with ", " in collection order; a null or empty collection gives
        /// an empty string.
        /// </summary>
        private string GetSourceNames(ICollection<M2MSourceM2MOrderTest> sourceLinks) {
            if (sourceLinks == null || sourceLinks.Count == 0) {
                return string.Empty;
            }

            // Each name gets a trailing ", ", so sources "A" and "B" build "A, B, " before
            // trimming.
            string sourceNames = sourceLinks.Aggregate(String.Empty, (names, link) => names + link.Source.ShortName + ", ");
            // A non-empty list always leaves at least ", " here; cutting the last two characters
            // turns "U, " into "U" and "A, B, " into "A, B".
            if (sourceNames.Length > 1) {
                sourceNames = sourceNames.Substring(0, sourceNames.Length - 2);
            }

            return sourceNames;
        }
        /// <summary>
        /// Returns the same rows as GetPatientListForClient, typed as a non-generic IList.
        /// </summary>
        public IList GetPatientsForClient(int clientId) {
            return patients.Where(patient => patient.ClientId == clientId)
                                 .ToList();
        }
        public IList<BacterialPatientViewModel> GetPatientListForClient(int clientId) {
            return patients.Where(patient => patient.ClientId == clientId)
                                 .ToList();
        }
    }
}
