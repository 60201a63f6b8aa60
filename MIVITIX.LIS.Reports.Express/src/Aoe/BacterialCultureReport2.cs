/*
 * Builds a per-client tally of organisms found in the final results of non-cancelled culture tests
 * once, at construction, then answers client lookups from that cached list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology;

namespace Aoe
{
    internal class BacterialCultureReport2
    {
        private readonly IList<BacterialCultureTypeViewModel> _items;

        public BacterialCultureReport2(IEnumerable<Order> orders)
        {
            // Organisms flagged ExcludeFromEpidemiology are dropped before grouping, and each row
            // counts findings sharing client, organism and test; for example, one client whose two
            // orders both grew the same organism on the same test gives a single row with
            // OcurrencesByTest = 2.
            _items = orders
                .SelectMany(c => c.Tests)
                .Where(c => !c.Cancelled)
                .Where(c => c.Test.Type == MIVITIX.Core.Shared.Enums.TestType.Cultivo && c.MicrobiologyFinalResult is not null)
                .SelectMany(t => t.MicrobiologyFinalResult.Organisms.Where(o => !o.Organism.ExcludeFromEpidemiology), (t, o) => new { t, o })
                .GroupBy(c => new { c.t.Order.PatientClientId, c.o.OrganismId, c.o.Organism.Name, c.t.TestId, c.t.Test.ShortName })
                .Select(c => new BacterialCultureTypeViewModel
                {
                    ClientId = c.Key.PatientClientId,
                    OrganismId = c.Key.OrganismId,
                    OrganismName = c.Key.Name,
                    TestId = c.Key.TestId,
                    TestName = c.Key.ShortName,
                    OcurrencesByTest = c.Count()
                }).ToList();
        }

        /// <summary>
        /// Returns a fresh non-generic list on every call, empty when the client has no rows.
        /// </summary>
        public IList GetClientCultures(int clientId)
        {
            return _items.Where(c => c.ClientId == clientId).ToList();
        }
        
        /// <summary>
        /// Same filter as GetClientCultures, typed as BacterialCultureTypeViewModel.
        /// </summary>
        public IList<BacterialCultureTypeViewModel> GetClientCultureList(int clientId)
        {
            return _items.Where(c => c.ClientId == clientId).ToList();
        }
    }
}
