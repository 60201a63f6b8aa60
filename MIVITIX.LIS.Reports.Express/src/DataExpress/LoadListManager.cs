/*
 * Builds one load-list row per order from the client, patient and order info helpers, plus a
 * comma-joined list of its tests, and hands the rows back as a non-generic list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.LIS.Reports.Express.ViewModels;


namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public class LoadListManager
    {
        private readonly IList<LoadListViewModel> _loadLists;

        public LoadListManager(IEnumerable<Order> items)
        {
            _loadLists = items.Select(i => new LoadListViewModel
            {
                Client = ClientInfoManager.Get(i),
                Patient = PatientInfoManager.Get(i),
                Order = OrderInfoManager.Get(i),
                Tests = GetTestOrders(i.Tests)
            }).ToList();
        }

        private string GetTestOrders(IEnumerable<M2MOrderTest> testOrders)
        {
            // Materializes the sequence once so that Any and the filter below do not enumerate it
            // twice.
            var m2MOrderTests = testOrders as M2MOrderTest[] ?? testOrders.ToArray();
            if (m2MOrderTests.Any())
            {
                // Only active top-level tests are listed, by short name when present and by full
                // name otherwise, e.g. "CBC, Glucose".
                return string.Join(", ", m2MOrderTests.Where(c => c.Active && c.Level == 0).Select(c =>
                    string.IsNullOrEmpty(c.Test.ShortName) ? c.Test.Name : c.Test.ShortName));

            }

            return string.Empty;
        }

        public IList ToList()
        {
            return (IList)_loadLists;
        }
    }
}
