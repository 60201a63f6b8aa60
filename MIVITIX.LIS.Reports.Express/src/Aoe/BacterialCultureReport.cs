/*
 * Counts, per client, the multidrug-resistant organisms found in the final results of culture
 * tests across a set of orders, and returns those counts filtered by client id. The constructor
 * computes everything once and stores it, and the two getters only filter that stored list, so
 * later changes to the orders are not reflected.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aoe
{
    internal class BacterialCultureReport
    {
        /// <summary>
        /// Holds one row per distinct combination of client, organism and test, filled only in the
        /// constructor.
        /// </summary>
        private readonly IList<BacterialCultureTypeViewModel> orderBackCultureTypes;
        public BacterialCultureReport(IEnumerable<Order> results)
        {            
            // Cancelled tests, non-culture tests and tests without a final result are dropped, as
            // are organisms excluded from epidemiology or not multidrug-resistant. Each remaining
            // organism on a test counts once, so two tests of one type for a client that both
            // report the same organism give OcurrencesByTest 2.
            var groupedData  = results.SelectMany(o => o.Tests)
                                                .Where(t => !t.Cancelled)
                                                .Where(t => t.Test.Type == MIVITIX.Core.Shared.Enums.TestType.Culture && t.MicrobiologyFinalResult != null)
                                                .SelectMany(t => t.MicrobiologyFinalResult.Organisms.Where(c => !c.Organism.ExcludeFromEpidemiology && c.Organism.MultiDrugResistant), (t, o) => new { t, o })
                                                .GroupBy(x => new
                                                {
                                                    x.t.Order.PatientClientId,
                                                    x.o.OrganismId,
                                                    x.o.Organism.Name,
                                                    x.t.TestId,
                                                    x.t.Test.ShortName
                                                })
                                                .Select(o => new BacterialCultureTypeViewModel()
                                                {
                                                    ClientId = o.Key.PatientClientId,
                                                    OrganismId = o.Key.OrganismId,
                                                    OrganismName = o.Key.Name,
                                                    TestId = o.Key.TestId,
                                                    TestName = o.Key.ShortName,
                                                    OcurrencesByTest = o.Count()
                                                })
                                                .ToList();
                                                
           orderBackCultureTypes =  groupedData;
        }

        /// <summary>
        /// Returns the same rows as GetClientCultureTypes, but as a non-generic list; an unknown
        /// client id yields an empty list.
        /// </summary>
        public IList GetClientCultures(int clientId)
        {
            return orderBackCultureTypes.Where(o => o.ClientId == clientId).ToList();
        }

        /// <summary>
        /// Each call builds a new list, so adding or removing items leaves the stored rows
        /// unchanged.
        /// </summary>
        public IList<BacterialCultureTypeViewModel> GetClientCultureTypes(int clientId)
        {
            return orderBackCultureTypes.Where(o => o.ClientId == clientId).ToList();
        }
    }
}
