/*
 * Tallies how often each organism appears in the final microbiology results of uncancelled tests,
 * per patient client, skipping organisms excluded from epidemiology. The constructor builds the
 * tally once; the query methods then filter it by client id.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Microbiology.Epidemiology
{
    public class BacterialOrganismRegion
    {
        private readonly IList<BacterialOrganismViewModel> _results;

        public BacterialOrganismRegion(IEnumerable<Order> items)
        {
            // Each organism entry adds one to its (client, organism id, name) group, so an
            // organism reported in two tests for one client gives OcurrencesByOrganism = 2.
            var ListOrderWithAntibiogram = items.SelectMany(x => x.Tests)
               .Where(x => !x.Cancelled && x.Test.Type == MIVITIX.Core.Shared.Enums.TestType.Microbiology && x.MicrobiologyFinalResult != null)
               .SelectMany(t => t.MicrobiologyFinalResult.Organisms, (t, o) => new { t, o })
               .Where(x => !x.o.Organism.ExcludeFromEpidemiology)
               .Select(x => new
               {
                   x.t.Order.PatientClientId,
                   x.o.OrganismId,
                   x.o.Organism.Name
               })
               .GroupBy(x => new { x.PatientClientId, x.OrganismId, x.Name })
               .Select(x => new BacterialOrganismViewModel()
               {
                   ClientId = x.Key.PatientClientId,
                   OrganismId = x.Key.OrganismId,
                   OrganismName = x.Key.Name,
                   OcurrencesByOrganism = x.Count()
               }).ToList();

            _results = ListOrderWithAntibiogram;
        }

        /// <summary>
        /// Same rows as GetResults, returned as a non-generic IList.
        /// </summary>
        public IList GetResultsByOrder(int ClientId)
        {
            return _results.Where(x => x.ClientId == ClientId).ToList();
        }
        public IList<BacterialOrganismViewModel> GetResults(int  ClientId)
        {
            return _results.Where(x => x.ClientId == ClientId).ToList();
        }

        /// <summary>
        /// Adds up the occurrences of every organism for the client, and gives 0 when the client
        /// has no rows.
        /// </summary>
        public int GetQuantityOrganism(int ClientId)
        {
            return _results.Where(x => x.ClientId == ClientId).Sum(x => x.OcurrencesByOrganism);
        }
    }
}
